using UnityEngine;

/// <summary>
/// Cycles through the cameras and keeps exactly one of them enabled at a time.
/// </summary>
public class CameraController : MonoBehaviour
{

	public Camera[] cameras;		// Storing cameras in an array so it is easier to loop through them 
	/// <summary>
	/// This is the index of the one enabled camera. After the last camera it wraps back to 0.
	/// </summary>
	private int currentCameraIndex;	// Storing current camera index value

	// Use this for initialization
	void Start()
	{
		// Setting current camera index value to 0 so first camera in our array is chosen in the start.
		currentCameraIndex = 0;

		// Turning off all the cameras first, and then we will turn only the first one on. If you dont do it other cameras might also be enabled because of the assigment in the inspector.
		for (int i = 1; i < cameras.Length; i++)
		{
			// The loop starts at 1 because index 0 is enabled right below.
			cameras[i].gameObject.GetComponent<Camera>().enabled = false;
		}

		// If we have more than one camera set, we can turn on the first camera.
		if (cameras.Length > 0)
		{
			cameras[0].gameObject.GetComponent<Camera>().enabled = true;
			Debug.Log("Camera with name: " + cameras[0].GetComponent<Camera>().name + ", is now enabled");
		}
	}
	/// <summary>
	/// This is the UI button version of the C key logic in Update, and both must stay in step. It
	/// needs at least one camera: with an empty array the else branch reads cameras[0]. With 3
	/// cameras the index goes 0, 1, 2, 0.
	/// </summary>
	public void CameraSwitchButton()
	{
		// Increment current camera index by 1
		currentCameraIndex += 1;
		Debug.Log("C button has been pressed. Switching to the next camera");

		// Check if new value of currentCameraIndex is not greater than cameras array length. If it is not, we can safely
		// change the camera.
		if (currentCameraIndex < cameras.Length)
		{
			// Disabling current camera
			cameras[currentCameraIndex - 1].gameObject.GetComponent<Camera>().enabled = false;
			// Enabling new camera
			cameras[currentCameraIndex].gameObject.GetComponent<Camera>().enabled = true;
			// Just a debug message to see it in the console
			Debug.Log("Camera with name: " + cameras[currentCameraIndex].GetComponent<Camera>().name + ", is now enabled");
		}
		// If currentCameraIndex is greater than cameras array length, then we first disable the last camera from cameras array, set
		// currentCameraIndex to 0, and turn on the new current camera. We set currentCameraIndex to 0 because we dont have more cameras
		// available, so we start looping through them from the first one in the array.
		else
		{
			cameras[currentCameraIndex - 1].gameObject.GetComponent<Camera>().enabled = false;
			// Wrap back to the first camera after the last one is disabled.
			currentCameraIndex = 0;
			cameras[currentCameraIndex].gameObject.GetComponent<Camera>().enabled = true;
			Debug.Log("Camera with name: " + cameras[currentCameraIndex].GetComponent<Camera>().name + ", is now enabled");
		}
	}
	/// <summary>
	/// Same switching as CameraSwitchButton. ScreenShot also reads the C key, so if both scripts
	/// are in the scene, one press switches the camera and saves screenshots.
	/// </summary>
	void Update()
	{
		// If you press "C" key, then
		if (Input.GetKeyDown(KeyCode.C))
		{

			// Increment current camera index by 1
			currentCameraIndex += 1;
			Debug.Log("C button has been pressed. Switching to the next camera");

			// Check if new value of currentCameraIndex is not greater than cameras array length. If it is not, we can safely
			// change the camera.
			if (currentCameraIndex < cameras.Length)
			{
				// Disabling current camera
				cameras[currentCameraIndex - 1].gameObject.GetComponent<Camera>().enabled = false;
				// Enabling new camera
				cameras[currentCameraIndex].gameObject.GetComponent<Camera>().enabled = true;
				// Just a debug message to see it in the console
				Debug.Log("Camera with name: " + cameras[currentCameraIndex].GetComponent<Camera>().name + ", is now enabled");
			}
			// If currentCameraIndex is greater than cameras array length, then we first disable the last camera from cameras array, set
			// currentCameraIndex to 0, and turn on the new current camera. We set currentCameraIndex to 0 because we dont have more cameras
			// available, so we start looping through them from the first one in the array.
			else
			{
				cameras[currentCameraIndex - 1].gameObject.GetComponent<Camera>().enabled = false;
				currentCameraIndex = 0;
				cameras[currentCameraIndex].gameObject.GetComponent<Camera>().enabled = true;
				Debug.Log("Camera with name: " + cameras[currentCameraIndex].GetComponent<Camera>().name + ", is now enabled");
			}
		}
	}
}
