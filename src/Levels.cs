/*
 * Sets up the current level from the "Level" value saved by LevelSelection. Awake places the
 * Player at that level's start position and facing. Start then activates the matching level object
 * and sets the info text. All even levels share one start pose, while each odd level has its own.
 * A value outside 1 to 10 leaves the player where the scene put it, activates no level object and
 * leaves the info text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class Levels : MonoBehaviour {

	public GameObject lvl1, lvl2,lvl3,lvl4,lvl5,lvl6,lvl7,lvl8,lvl9,lvl10;
	public GameObject[] vehicles;
	[HideInInspector] public GameObject Vehicle;
	private int levelCounter;
	public GameObject Player;
	public Text info;
	string pickupInfo,deliveryInfo;

	/// <summary>
	/// This runs in Awake, so the pose is already set before any script's Start runs.
	/// </summary>
	void Awake () {
		pickupInfo = "Go to Chicken Farm in the Town, to pickup chickens";
		deliveryInfo = "Wait for the person to load Chickens into mini truck, when loaded Go into City, and Deliever Chickens to Destination";

			// levelCounter is kept for Start, which relies on Awake having run first.
			levelCounter = PlayerPrefs.GetInt ("Level");
		
		// A rotation of 180 about Y faces the player toward negative Z; -90 faces it toward
		// negative X.
		if (levelCounter == 1) {			
			Player.transform.position = new Vector3 (-16.47f, 0.99f, 261.66f);
			Player.transform.rotation = Quaternion.Euler (0, 180, 0);

		} else if (levelCounter == 2) {
			
			// Levels 2, 4, 6, 8 and 10 all start at this same position and facing.
			Player.transform.position = new Vector3 (74.87955f, 0.99f, 29.29f);
			Player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			
		}  else if (levelCounter == 3) {
			Player.transform.position = new Vector3 (-16.47f, 0.99f, 334.9f);
			Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			
		}  else if (levelCounter == 4) {
			Player.transform.position = new Vector3 (74.87955f, 0.99f, 29.29f);
			Player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			
		} else if (levelCounter == 5) {
			Player.transform.position = new Vector3 (23.5f, 0.99f, 334.9f);
			Player.transform.rotation = Quaternion.Euler (0, 180, 0);
			
		}  else if (levelCounter == 6) {
			Player.transform.position = new Vector3 (74.87955f, 0.99f, 29.29f);
			Player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			
		} else if (levelCounter == 7) {
			Player.transform.position = new Vector3 (32.0f, 0.99f, 253.37f);
			Player.transform.rotation = Quaternion.Euler (0, 0, 0);
			
		} else if (levelCounter == 8) {
			Player.transform.position = new Vector3 (74.87955f, 0.99f, 29.29f);
			Player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			
		} else if (levelCounter == 9) {
			Player.transform.position = new Vector3 (80.5f, 0.99f, 246.6f);
			Player.transform.rotation = Quaternion.Euler (0f, -90f, 0);
			
		}  else if (levelCounter == 10) {
			Player.transform.position = new Vector3 (74.87955f, 0.99f, 29.29f);
			Player.transform.rotation = Quaternion.Euler (0f, -90f, 0);

		}
	

	}

	/// <summary>
	/// Odd levels show pickupInfo and even levels show deliveryInfo.
	/// </summary>
	void Start () {
		// Each branch logs the level number and activates only that level's object; the other
		// level objects keep their scene state.
		if (levelCounter == 1) {
			Debug.Log (levelCounter);
			lvl1.SetActive (true);
			info.text = pickupInfo;
		} else if (levelCounter == 2) {
			Debug.Log (levelCounter);
			lvl2.SetActive (true);
			info.text = deliveryInfo;
		} else if (levelCounter == 3) {
			Debug.Log (levelCounter);
			lvl3.SetActive (true);
			info.text = pickupInfo;
		}  else if (levelCounter == 4) {
			Debug.Log (levelCounter);
			lvl4.SetActive (true);
			info.text = deliveryInfo;
		}  else if (levelCounter == 5) {
			Debug.Log (levelCounter);
			lvl5.SetActive (true);
			info.text = pickupInfo;
		} else if (levelCounter == 6) {
			Debug.Log (levelCounter);
			lvl6.SetActive (true);
			info.text = deliveryInfo;
		} else if (levelCounter == 7) {
			Debug.Log (levelCounter);
			lvl7.SetActive (true);
			info.text = pickupInfo;
		} else if (levelCounter == 8) {
			Debug.Log (levelCounter);
			lvl8.SetActive (true);
			info.text = deliveryInfo;
		} else if (levelCounter == 9) {
			Debug.Log (levelCounter);
			lvl9.SetActive (true);
			info.text = pickupInfo;
		} else if (levelCounter == 10) {
			Debug.Log (levelCounter);
			lvl10.SetActive (true);
			info.text = deliveryInfo;
		}
	}
}
