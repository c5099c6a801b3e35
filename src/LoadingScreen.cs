using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingScreen : MonoBehaviour {
	AsyncOperation asy;
	public Slider uiSlider ;
	bool isrun;
	public string SceneName;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		uiSlider.value = asy.progress;

	}

	/// <summary>
	/// Starts loading the named scene in the background. The scene switches by itself when loading
	/// finishes.
	/// </summary>
	public void getScenName(string name){
		asy = SceneManager.LoadSceneAsync (name);

	}
}
