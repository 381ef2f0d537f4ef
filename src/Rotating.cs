using UnityEngine;

/// <summary>
/// Spins around Y at 5 degrees per second, independent of frame rate.
/// </summary>
public class Rotating : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(0, 5 * Time.deltaTime, 0);
	}
}
