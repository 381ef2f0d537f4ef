/*
 * Splash scene. Awake sets up Appodeal and shows an ad, and Start loads build-index scene 1 after
 * loadTime seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;


public class Splash : MonoBehaviour {

	public float loadTime;
	void Awake(){
	
		// confirm is called before Ads runs initialize.
		Appodeal.confirm (2);
		Ads ();
		Appodeal.show (16);
		
	}
	
	
	void Ads()
	{
		string appKey = "YOUR_APPODEAL_APP_KEY";
		Appodeal.disableNetwork ("startapp");
		Appodeal.disableLocationPermissionCheck ();
		Appodeal.setTesting (false); 
		Appodeal.initialize (appKey, 147);
	}

	// Use this for initialization
	void Start () {
		Invoke ("LoadNextScene", loadTime);
	}
	
	public void LoadNextScene()
	{
		SceneManager.LoadScene (1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
