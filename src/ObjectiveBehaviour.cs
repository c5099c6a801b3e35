/*
 * Types the current level's objective onto a label, then swaps the hint image for the radar. Start
 * reads the level from the "Level" preference and picks the matching sentence. PlayText then
 * appends one character every 0.125 seconds with a typing sound, and DisableText waits a second
 * before hiding Hintimg, showing Radar and playing the AudioSource's own clip.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ObjectiveBehaviour : MonoBehaviour {
	private string story;
	private int levelNum;
	public  Text ObjectiveLabel;
	public AudioClip sound_Type;
	public GameObject Hintimg;
	public GameObject Radar;

	// Use this for initialization
	void Start () {
		// The default of 1 covers a scene started with no level saved.
		levelNum = PlayerPrefs.GetInt ("Level", 1);
		SetLevelObjectives ();
			
	}
	
	void Update(){

	}
	public void SetLevelObjectives(){
		
		switch(levelNum){
		case 1:
			story = " Fly and Collect 5 Rings of Crows";
			break;
		case 2:
			story = "Fly and Collect 7 Rings of  Rooster ";
			break;
		case 3:
			story = "Fly and Collect 8 Rings of  Bread ";
			break;
		case 4:
			story = "Fly and Collect 9 Rings of  Hummingbird";
			break;
		case 5:
			story = "Fly and Collect 10 Rings of  Meat ";
			break;
		case 6:
			story = "Fly and Collect 10 Cups of  Nut";
				break;
		case 7:
			story = "Fly and Collect 10 Rings of Food Can";
				break;
		case 8:
			story = "Fly and Collect 10 Rings of  Bird ";
				break;
		case 9:
			story = "Fly and Collect 11 Rings of  Rabbit ";
				break;
		case 10:
			story = "Fly and Collect 12 Rings of  Duck ";
				break;
				
		}
		StartCoroutine(PlayText ());
		
	}
IEnumerator PlayText(){    
	foreach(char letter in story.ToCharArray())
	{
		ObjectiveLabel.text += letter;
		GetComponent<AudioSource>().PlayOneShot(sound_Type);
		// At this rate a 40-character sentence takes 40 × 0.125 = 5 seconds to type.
		yield return new WaitForSeconds (0.125f);
	}
	StartCoroutine(DisableText());

}

	IEnumerator DisableText(){
		Debug.Log ("i m in Diabled text");

		yield return new WaitForSeconds (1f);
		Hintimg.SetActive(false);
		Radar.SetActive (true);
		GetComponent<AudioSource>().Play ();
		
	}
}
