/*
 * Main menu buttons. Play shows an ad if one is loaded, plays the click and loads build-index
 * scene 2. The other buttons play the click and open an external page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;

public class MainMenu : MonoBehaviour {

	public AudioSource click;
	void Start () {
		// A previous scene may have left timeScale at 0, so it is set back to 1.
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	}



	public void ShowAd()
	{
		if (Appodeal.isLoaded (1)) {
			Appodeal.show (1);
		}
	}


	
	public void LoadLevel()
	{
		SceneManager.LoadScene(2);
	}
	
	public void OnClickPlay()
	{
		ShowAd ();
		click.Play ();
		Time.timeScale = 1;
		LoadLevel ();
	}


	public void More()
	{
		click.Play ();
		
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}


	public void Rate()
	{
		click.Play ();
	
		Application.OpenURL ("http://www.studio.example/privacy-policy/");
	}

}
