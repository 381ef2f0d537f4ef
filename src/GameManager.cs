/*
 * Runs one level session. Start freezes time until the info panel's OK button is pressed. Update
 * then counts down a 150-second limit and fills a parking gauge while the ending flag is set. The
 * panel methods switch between the in-game, pause, game-over and win screens. Each end state sets
 * timeScale to 0 and turns off the AudioListener, and the resume paths turn both back on. Coins,
 * diamonds and unlocked levels are kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AppodealAds.Unity.Api;


public class GameManager : MonoBehaviour {

	public Text distanceCovered;
	public Text finalscore;
	public Text coinCounter;
	public Text diamondText;
	public Text diamondInfoText;
	public GameObject gameOverPanel;
	public GameObject inGame_UI;
	public GameObject pauseMenu;
	public GameObject winPanel;
	public GameObject infoPanel;
	private float distance;
	private float timer;
	private float countDownTimer;
	private float minutes;
	private float seconds;
	private AudioScript mAudioScript;
	private AudioListener audioListener;
	
	public static GameManager instance { get; set;}
	public static bool race = false,brack=false,getDiamond;
	public int cCount,diamondCounter,dCount;
	public Sprite crashImg,timeupImg;
	public Image parked;
	
	// Use this for initialization
	void Start () 
	{
		// Time stays frozen until OKButton runs, so the countdown and physics don't start behind
		// the info panel.
		Time.timeScale = 0;
		int levelReached = PlayerPrefs.GetInt ("Level");
		diamondText.text = "Level: "+ levelReached.ToString();
		countDownTimer = 150.0f;
		// The AudioScript and the AudioListener are both looked up on an object named "Main
		// Camera".
		mAudioScript = GameObject.Find ("Main Camera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
		instance = this;
		timer = 0.5f;
		cCount = 0;
		audioListener = GameObject.Find ("Main Camera").GetComponent<AudioListener> ();
		infoPanel.SetActive (true);
	}
	public void OKButton()
	{
		inGame_UI.SetActive (true);
		infoPanel.SetActive (false);
		Time.timeScale = 1;
	}
	
	public void DiamondsPoints(int index)
	{
		diamondCounter += index;
		PlayerPrefs.SetInt ("diamondPref", PlayerPrefs.GetInt ("diamondPref") + index);
	}
	
	// Update is called once per frame
	void Update () 
	{
	

		countDownTimer -= Time.deltaTime;
		distanceCovered.text = string.Format ("{0:0}:{1:00}",minutes,seconds);
		// For example, countDownTimer 125.4 gives minutes 2 and seconds 5.4, which the {1:00}
		// format prints as 05.
		minutes = Mathf.Floor (countDownTimer/60.0f);
		seconds = countDownTimer%60;

		// A remainder such as 59.7 would print as 60 with the 00 format, so it is capped at 59.
		if (seconds > 59) {
						seconds = 59;
				}
		if (minutes < 0) {
						minutes = 0;
						seconds = 0;
				}
				// Update keeps running at timeScale 0, so HB is only called while play runs.
				if (countDownTimer <= 0 && Time.timeScale != 0) {
		
						HB ();
				}
		coinCounter.text = string.Empty + PlayerPrefs.GetInt("Coins");
		if (StaticVariables.instance.ending == true) {
						// At 0.002 per frame, an empty gauge fills in 500 frames. fillAmount is
						// clamped to 0–1, so it reaches exactly 1, and the timeScale check stops
						// WinPanel from running again once it has paused the game.
						parked.fillAmount = parked.fillAmount + 0.002f;
		if(parked.fillAmount == 1 && Time.timeScale != 0)
		{
			WinPanel();
		}
				} else {
						parked.fillAmount = parked.fillAmount - 0.002f;
				}

		
	}
	
	public void CoinsPoints(int index)
	{
		cCount += index;
		coinCounter.text = cCount.ToString();
		PlayerPrefs.SetInt("Coins" ,PlayerPrefs.GetInt("Coins")+1);
	}
	
	
	public void Restart2()
	{
		// Continuing costs one stored diamond; with none, nothing happens and the game-over panel
		// stays up.
		dCount = PlayerPrefs.GetInt ("diamondPref");
		if (dCount >= 1) {
			Time.timeScale = 1;
			// A continue after the time ran out starts the countdown again.
			if (countDownTimer <= 0) {
				countDownTimer = 150.0f;
			}
			audioListener.enabled = true;
			gameOverPanel.SetActive (false);
			inGame_UI.SetActive (true);
			PlayerPrefs.SetInt ("diamondPref", dCount-1);
		}
	}
	
	
	public void Restart() 
	{
		Time.timeScale = 1;
		gameOverPanel.GetComponent<Image>().sprite = null;
		Application.LoadLevel (Application.loadedLevel);
		audioListener.enabled = true;
		gameOverPanel.SetActive (false);
		inGame_UI.SetActive (true);
		mAudioScript.playButtonClickSound();
	}
	
	public void WinPanel()
	{
		// The ad is shown only when Appodeal reports it as loaded; otherwise the panel appears
		// without one.
		if(Appodeal.isLoaded(2))
		{
			Appodeal.show (2);
		}
		// Winning a level unlocks the next one.
		if (PlayerPrefs.GetInt ("LevelS") < PlayerPrefs.GetInt ("Level") + 1) {
			// For example, finishing level 3 with LevelS at 3 raises LevelS to 4; replaying an
			// earlier level never lowers it.
			PlayerPrefs.SetInt ("LevelS", PlayerPrefs.GetInt ("Level") + 1);
		}
		inGame_UI.SetActive (false);
		gameOverPanel.SetActive (false);
		winPanel.SetActive (true);
		mAudioScript.PlayBoostSound();
		audioListener.enabled = false;
		Time.timeScale = 0;
	}
	
	public void OnNext()
	{
		mAudioScript.playButtonClickSound();
		SceneManager.LoadScene ("LevelSelection");
	}
	public void ActiveGameOver()
	{
		// The half-second delay counts scaled time, so it passes only while the game is running.
		Invoke("H",0.5f);
		
	}
	
	
	
	/// <summary>
	/// H and HB differ only in the game-over sprite: crashImg after a crash, timeupImg when the
	/// countdown runs out.
	/// </summary>
	public void H()
	{
		if(Appodeal.isLoaded(128))
		{
			Appodeal.show (128);
		}
		gameOverPanel.GetComponent<Image>().sprite = crashImg;
		inGame_UI.SetActive (false);
		gameOverPanel.SetActive (true);
		audioListener.enabled = false;
		Time.timeScale = 0;
	}
	
	public void HB()
	{
		if(Appodeal.isLoaded(128))
		{
			Appodeal.show (128);
		}
		gameOverPanel.GetComponent<Image>().sprite = timeupImg;
		inGame_UI.SetActive (false);
		gameOverPanel.SetActive (true);
		audioListener.enabled = false;
		Time.timeScale = 0;
	}
	
	
	
	public void MainMenu()
	{
		mAudioScript.playButtonClickSound();
		SceneManager.LoadScene (1);
	}
	public void RateUs()
	{
		mAudioScript.playButtonClickSound();
		Application.OpenURL ("http://www.studio.example/privacy-policy/");
	}
	public void OnClickPause()
	{
		if (Appodeal.isLoaded(1)) {
			Appodeal.show (1);
		}
		mAudioScript.playButtonClickSound();
		pauseMenu.SetActive (true);
		inGame_UI.SetActive (false);
		audioListener.enabled = false;
		Time.timeScale = 0;	
	}
	
	public void OnClickResume()
	{
		Time.timeScale = 1;
		audioListener.enabled = true;
		mAudioScript.playButtonClickSound();
		pauseMenu.SetActive (false);
		inGame_UI.SetActive (true);
	}
	
	public void OnClickExit()
	{
		mAudioScript.playButtonClickSound();
		if(Appodeal.isLoaded(128))
		{
			Appodeal.show (128);
		}
		Application.Quit ();
	}
}
