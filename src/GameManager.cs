/*
 * Loads the saved level number from PlayerPrefs (1 when none is stored), fills the ring tag,
 * countdown and target count from per-level tables, and activates the matching entry of Levels.
 * Each frame it counts the timer down to zero, shows the game-over screen once when time runs out,
 * and writes the target count and a minutes:seconds:tenths timer string to the UI manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public string ringTag;
    public GameObject Lightning;
    public GameObject[] Levels;
    public float Timer;
    public UiManager uiManager;
    public int TargetCount;
    public Transform rotor;
    /// <summary>
    /// Set once game over has been shown, so Update calls ShowGameOver only one time.
    /// </summary>
    bool isShow;
    void Start()
    {
        SetLevelTags();
        SetLevelTimer();
        SetTargetValues();
        // Level n turns on Levels[n-1], so the array must hold an entry for every saved level.
        Levels[PlayerPrefs.GetInt("Level",1)-1].SetActive(true);
    }
    void Update()
    {
        if (Timer >0)
        {
            // Stops at 0, so the labels never show a negative time.
            Timer = Mathf.Max(Timer - Time.deltaTime, 0);
        }else if(!isShow)
        {
            uiManager.ShowGameOver();
            isShow = true;
        }
        UpdateScoreValues();
    }
    public void SetLevelTags()
    {
        switch(PlayerPrefs.GetInt("Level",1))
        {
            case 1: ringTag = "watermelon"; break;
            case 2: ringTag = "cabbage"; break;
            case 3: ringTag = "carrot"; break;
            case 4: ringTag = "pumpkin"; break;
            case 5: ringTag = "carrot"; break;
            case 6: ringTag = "tree"; break;
            case 7: ringTag = "tire"; break;
            case 8: ringTag = "cylinder"; break;
            case 9: ringTag = "corn"; break;
            case 10: ringTag = "sunflower"; break;
            // Levels outside 1 to 10 keep the tag, timer and target set in the Inspector, since
            // all three tables fall through to their default case.
            default:break;
        }
    }
    public void SetLevelTimer()
    {
        switch(PlayerPrefs.GetInt("Level",1))
        {
            case 1: Timer = 80; break;
            case 2: Timer =  100; break;
            case 3: Timer =  110; break;
            case 4: Timer =  120; break;
            case 5: Timer =  130; break;
            case 6: Timer =  140; break;
            case 7: Timer =  145; break;
            case 8: Timer =  150; break;
            case 9: Timer =  155; break;
            case 10: Timer=  160; break;
            default: break;
        }
    }
    public void SetTargetValues()
    {
        switch (PlayerPrefs.GetInt("Level",1))
        {
            case 1: TargetCount = 5; break;
            case 2: TargetCount =  7; break;
            case 3: TargetCount =  8; break;
            case 4: TargetCount =  9; break;
            case 5: TargetCount =  10; break;
            case 6: TargetCount =  10; break;
            case 7: TargetCount =  10; break;
            case 8: TargetCount =  10; break;
            case 9: TargetCount =  11; break;
            case 10: TargetCount =  12; break;
            default: break;
        }
    }
    public void UpdateScoreValues()
    {
        uiManager.TargetLabel.text = TargetCount.ToString();
        uiManager.minuts = Mathf.Floor(Timer /60);
        uiManager.seconds = Mathf.Floor(Timer % 60);
        // Tenths come from the first decimal digit: Timer 75.36 gives 1 minute, 15 seconds and
        // floor(753.6 % 10) = 3, shown as 01:15:03.
        uiManager.tenths = Mathf.Floor((Timer*10) %10);
        uiManager.TimerLabel.text = string.Format("{0:00}:{1:00}:{2:00}", uiManager.minuts,uiManager.seconds,uiManager.tenths);
    }
}
