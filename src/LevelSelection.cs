/*
 * Level select screen. Start reads the highest unlocked level from "LevelS" and hides the scene
 * objects named "2" to "10" for each level already unlocked. Each L_n handler plays a click and
 * sets timeScale to 1. If level n is unlocked, it then stores n in "Level" and loads GamePlay,
 * where Levels reads it. Level 1 needs no unlock.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;// required for Lists
using AppodealAds.Unity.Api;


public class LevelSelection : MonoBehaviour {

	public AudioSource click;
	/// <summary>
	/// Read once in Start. A missing key reads as 0, which leaves only level 1 open.
	/// </summary>
	int lvl;

	public Button B1,B2,B3,B4,B5,B6,B7,B8,B9,B10;
	
	// Use this for initialization
	void Start () {
	
		lvl = PlayerPrefs.GetInt ("LevelS");
		
		// The checks add up rather than chaining as else-if. For example, LevelS 4 hides "2", "3"
		// and "4", while "5" onward stay visible.
		if (lvl >= 2) {
			GameObject.Find ("2").gameObject.SetActive (false);
							}
		if (lvl >= 3) {
			GameObject.Find ("3").gameObject.SetActive (false);
		}
		if (lvl >= 4) {
			GameObject.Find ("4").gameObject.SetActive (false);
		}
		if (lvl >= 5) {
			GameObject.Find ("5").gameObject.SetActive (false);
		}
		if (lvl >= 6) {
			GameObject.Find ("6").gameObject.SetActive (false);
		}
		if (lvl >= 7) {
			GameObject.Find ("7").gameObject.SetActive (false);
		}
		if (lvl >= 8) {
			GameObject.Find ("8").gameObject.SetActive (false);
		}
		if (lvl >= 9) {
			GameObject.Find ("9").gameObject.SetActive (false);
		}
		if (lvl >= 10) {
			GameObject.Find ("10").gameObject.SetActive (false);
		}
	}
	public void ShowAd()
	{
		if(Appodeal.isLoaded(1))
		{
			Appodeal.show (1);
		}
	}
	public void LoadLevel()
	{
		// Loads the scene by name with Application.LoadLevel, while MainMenu loads by build index.
		Application.LoadLevel ("GamePlay");
	}
	
	public void L_1(){
		click.Play ();
		ShowAd ();
		// WinPanel leaves timeScale at 0 before OnNext returns here, so each handler resets it.
		Time.timeScale = 1;
		// Level 1 skips the unlock check and shows the ad before the scene loads.
		PlayerPrefs.SetInt ("Level", 1);
		LoadLevel ();
	}
	public void L_2(){
		click.Play ();
		Time.timeScale = 1;

		if (lvl >= 2) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 2);
			LoadLevel ();
			Debug.Log ("I'm in PlayerPref level 2");
		} else {
			// If the level is locked, the button's Image stops catching pointer raycasts for
			// further taps.
			B2.GetComponent<Image>().raycastTarget = false;

			Debug.Log ("I'm not in PlayerPref level 2 :" + PlayerPrefs.GetInt("Level").ToString());
		}
	}
	public void L_3(){
		click.Play ();
		Time.timeScale = 1;
		
		if (lvl >= 3) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 3);
			LoadLevel ();
		} else {
			B3.GetComponent<Image>().raycastTarget = false;
		
		}
	}
	public void L_4(){
		click.Play ();
		Time.timeScale = 1;
		
		if (lvl >= 4) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 4);
			LoadLevel ();
		} else {
			B4.GetComponent<Image>().raycastTarget = false;
		}
	}
	public void L_5(){
		click.Play ();
		Time.timeScale = 1;
		
		if (lvl >= 5) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 5);
			LoadLevel ();
		} else {
			B5.GetComponent<Image>().raycastTarget = false;
		}
	}
	public void L_6(){
		click.Play ();
		Time.timeScale = 1;
		
		if (lvl >= 6) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 6);
			LoadLevel ();
		} else {
			B6.GetComponent<Image>().raycastTarget = false;
		}
	}
	public void L_7(){
		click.Play ();
		Time.timeScale = 1;
		
		if (lvl >= 7) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 7);
			LoadLevel ();
		} else {
			B7.GetComponent<Image>().raycastTarget = false;
		}
	}
	public void L_8(){
		click.Play ();
		Time.timeScale = 1;
		
		if (lvl >= 8) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 8);
			LoadLevel ();
		} else {
			B8.GetComponent<Image>().raycastTarget = false;
		}
	}
	public void L_9(){
		click.Play ();
		Time.timeScale = 1;
		
		if (lvl >= 9) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 9);
			LoadLevel ();
		} else {
			B9.GetComponent<Image>().raycastTarget = false;
		}
	}
	public void L_10(){
		click.Play ();
		Time.timeScale = 1;
		
		if (lvl >= 10) {
			ShowAd();
			PlayerPrefs.SetInt ("Level", 10);
			LoadLevel ();
		} else {
			B10.GetComponent<Image>().raycastTarget = false;
		}
	}


	// Update is called once per frame
	void Update () {
	
	}
}
