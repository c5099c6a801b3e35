/*
 * Hides lock overlays for as many levels as are unlocked, then turns level button clicks into a
 * scene load. OnLevelSelection writes the chosen number under the "Level" preference for the Level
 * scene to read, and passes the scene name to the LoadingScreen on the Loading object, which loads
 * it asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	public GameObject Loading;
	public GameObject[] Locks;
	
	// Use this for initialization
	void Start () {
		SetLevelLocks();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void SetLevelLocks(){
		// With nothing saved this defaults to 1, so a fresh install hides only Locks[0].
		int unlockLevel = PlayerPrefs.GetInt("unlocklevel",1);

		// Both bounds matter: with unlocklevel 3, Locks[0] to Locks[2] are hidden, and a saved
		// count above the array length stops at the last lock.
		for(int i = 0; i < unlockLevel && i < Locks.Length; i++){
			Locks[i].SetActive(false);
		}
	}
	
	//Load selected Level
	public void OnLevelSelection(string name){
		// Any name other than the ten level numbers and "back" matches no case and does nothing.
		switch(name){
		case "1":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",1);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "2":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",2);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "3":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",3);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "4":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",4);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "5":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",5);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "6":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",6);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "7":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",7);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "8":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",8);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "9":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",9);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;
		case "10":
			Loading.SetActive(true);
			PlayerPrefs.SetInt("Level",10);
			Loading.GetComponent<LoadingScreen>().getScenName("Level");
			break;


			
		// Leaves the stored level unchanged and returns to the main menu scene.
		case "back":
			Loading.SetActive(true);
			Loading.GetComponent<LoadingScreen>().getScenName("MainMenue");
			break;
		}
	}
}
