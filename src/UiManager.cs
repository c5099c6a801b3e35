using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class UiManager : MonoBehaviour {
	public GameObject GameOverDialog;
	public GameObject RateUsDialog;
	public  AudioClip soundclip;
	public AdsController ads;
	public GameObject LevelCompleteDialog;
	public GameObject PauseDialog, Loading;
	public GameObject GamePlay;
	public AudioSource audioSource;
	public AudioClip catSound;
	public Text TargetLabel, TimerLabel,CashLabel;
	public float minuts, seconds, tenths;
	public Slider slider;
	public int CashCount;
	int i = 0;
	// Use this for initialization
	void Start () {
		// A dialog that loads this scene left time at 0, so it is restored here.
		Time.timeScale = 1;
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		// Shows the prompt when ratevalue is a multiple of 10, for example 10 after nine menu
		// visits. Once yes stores israte as 2, it never shows again.
		if(PlayerPrefs.GetInt("ratevalue",1)%10==0){
			if (PlayerPrefs.GetInt ("israte",1) != 2) {
				RateUsDialog.SetActive (true);
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		CashLabel.text = CashCount.ToString ();
		StartCoroutine (Wait ());
	}
	
	//show game over dialog
	public void ShowGameOver(){
		ads.showAdmobInter();
		GamePlay.SetActive (false);
		GameOverDialog.SetActive (true);
		// Freezes scaled time, which also stalls WaitForSeconds coroutines, until resume or the
		// next scene's Start sets it back to 1.
		Time.timeScale = 0;


	}
	//Show Level complete dailog.
	public void ShowLevelComplete(){
		ads.showAdmobInter();
		GamePlay.SetActive (false);
		LevelCompleteDialog.SetActive (true);
		// Unlocks the level after this one; replays of earlier levels unlock nothing. LevelSelection
		// hides that many locks next time.
		PlayerPrefs.SetInt ("unlocklevel",Mathf.Max(PlayerPrefs.GetInt("unlocklevel",1),PlayerPrefs.GetInt("Level",1)+1));
		Time.timeScale = 0;

	}
	//Gameplay buttons
	public void OnGamePlayButtons(string name){
		switch(name){
			
		case "pause":
			GamePlay.SetActive (false);
			StartCoroutine(ShowAdWhenReady());
			PauseDialog.SetActive (true);
			Time.timeScale = 0;
			break;
		case "home":
			Loading.SetActive(true);
			Loading.GetComponent<LoadingScreen>().getScenName("MainMenue");
			break;
		case "retry":
			Loading.SetActive(true);
			// Keeps the Level key unchanged, so the same level replays.
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "next":
			Loading.SetActive(true);
			// Advances the stored level before loading, so the reloaded Level scene reads the next
			// number; after level 10 it starts again at level 1.
			PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level",1)%10+1);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "resume":
			Time.timeScale = 1;
			GamePlay.SetActive(true);
			PauseDialog.SetActive (false);
			break;
		 case "no":
			RateUsDialog.SetActive(false);
			break;
				
		 case "yes":
			RateUsDialog.SetActive(false);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flyingdog");
			PlayerPrefs.SetInt("israte",2);
			break;
				
		 case "rate":
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		}
		
	}
	IEnumerator ShowAdWhenReady() {
		while (!Advertisement.IsReady())
			yield return null;
		Advertisement.Show();
	}
	private void PlayCatSound(){
		if (i == 0) {
				
			i++;
		}
	}
	IEnumerator Wait(){
		yield return new WaitForSeconds(5);
		print ("check");
	}
}
