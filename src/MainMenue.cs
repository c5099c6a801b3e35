using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MainMenue : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Time scale survives scene loads; without this reset, a game paused before returning here
		// would leave the menu frozen.
		Time.timeScale = 1;
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		// Counts menu visits for the rating prompt in UiManager. The first visit stores 2 and the
		// ninth stores 10.
		PlayerPrefs.SetInt ("ratevalue",PlayerPrefs.GetInt("ratevalue",1)+1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnButtonClick(string name){
		switch(name){
		case "play":
			// Kept through the load so the ad below still shows; ShowAdWhenReady destroys it after.
			DontDestroyOnLoad(gameObject);
			SceneManager.LoadScene ("LevelSelection");
			StartCoroutine(ShowAdWhenReady());
			break;
		case "rate":
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.flyingdog");
			break;
		case "more":
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
			break;
		}
		
	}
	IEnumerator ShowAdWhenReady() {
		yield return new WaitForSeconds(1);
		while (!Advertisement.IsReady())
			yield return null;
		Advertisement.Show();
		Destroy(gameObject);
	}

}
