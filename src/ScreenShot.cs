using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Usage: Press "C" to take a screenshot, this is saved into the root folder of your Unity project.
/// Quality: the amount the image is scaled up
/// </summary>
public class ScreenShot : MonoBehaviour
{
	/// <summary>
	/// Starts at 0 on every load, so file names begin again at ScreenShot_1.png.
	/// </summary>
	private int count;
	public int quality = 2;
	GameObject Canvas;
	Image[] canvasImages;
	Text[] canvasTexts;
	void Start()
	{

	}
	void Update() {
		if (Input.GetKeyDown (KeyCode.C)) {
			count++;
			Debug.Log ("ScreenShot" + count + "created");
			string fileName = "ScreenShot_" + count + ".png";
			Application.CaptureScreenshot (fileName, quality);
		}
	}
	
}
