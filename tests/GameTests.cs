/*
 * Drives the whole game the way a player would, through Program.Start and Program.Run, and checks
 * the returned screen text, the lines printed to the console, PlayerPrefs and Time.timeScale.
 * xUnit makes a new instance for each test, so the constructor's output capture and boot give each
 * test a fresh run that starts in the main menu with empty prefs. Shows, Says and Printed read
 * that text by exact match, and OpenLevel gets past the lock so a test can enter any level.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Collects the ad lines and opened URLs. Debug.Log writes to the error stream and is not
	/// captured here.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	string screen;

	public GameTests()
	{
		Console.SetOut(output);
		screen = Program.Start(Program.Scenes);
	}

	void Run(params string[] commands)
	{
		foreach (string command in commands) screen = Program.Run(command);
	}

	bool Shows(string name) => screen.Split('\n')[1].Split(' ').Contains(name);
	bool Says(string line) => screen.Split('\n').Contains(line);
	bool Printed(string line) => output.ToString().Split('\n').Contains(line);

	void OpenLevel(int level)
	{
		// Set before entering the selection scene so the chosen level's button is not covered by
		// its lock.
		PlayerPrefs.SetInt("unlocklevel", level);
		Run("click play", "click " + level);
	}

	[Fact]
	public void MenuShowsAdsAndOpensTheStoreAndLevelSelection()
	{
		Assert.Equal(2, PlayerPrefs.GetInt("ratevalue"));
		Assert.True(Printed("ad: Heyzap interstitial") && Printed("ad: AdMob banner shown"));
		Assert.True(Heyzap.HZVideoAd.isAvailable());
		Run("click rate", "click more");
		Assert.True(Printed("https://play.google.com/store/apps/details?id=com.example.flyingdog"));
		Assert.True(Printed("https://play.google.com/store/apps/developer?id=Example+Studio"));
		Run("click play");
		Assert.True(Says("== LevelSelection") && !Shows("play"));
		// 1.1 s is 70 frames.
		Run("wait 1.1");
		Assert.True(Printed("ad: Unity ad") && !Shows("MainMenue"));
	}

	[Fact]
	public void LevelSelectionUnlocksAndOpensTheChosenLevel()
	{
		PlayerPrefs.SetInt("unlocklevel", 3);
		Run("click play");
		Assert.All(Enumerable.Range(1, 10), i => Assert.Equal(i > 3, Shows("lock" + i)));
		// Run directly so the refusal message is read without replacing screen.
		Assert.Equal("5 is covered", Program.Run("click 5"));
		Run("click back");
		Assert.True(Says("== MainMenue"));
		Run("click play", "click 3");
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
		Assert.True(Says("== Level") && Shows("Level3") && !Shows("Level1"));
		// Level 3 has eight carrots.
		Assert.True(Says("TargetLabel: 8") && Says("TimerLabel: 01:50:00"));
		Assert.False(GameObject.Find("AdmobBanner").GetComponent<AdmobBanner>().showing);
	}

	[Fact]
	public void TimerCountsDownAndObjectiveIsTyped()
	{
		OpenLevel(3);
		Run("wait 4.5");
		Assert.True(Says("TimerLabel: 01:45:05"));
		// Reboots mid-test, so prefs, objects and timeScale are reset before level 1 is opened.
		Program.Start(Program.Scenes);
		OpenLevel(1);
		Assert.True(Says("ObjectiveLabel:  "));
		// This is eight frames at 1/64 s.
		Run("wait 0.125");
		Assert.True(Says("ObjectiveLabel:  F"));
		Run("wait 4.5");
		Assert.True(Says("ObjectiveLabel:  Fly and Collect 5 Rings of Crows") && !Shows("Radar"));
		Run("wait 1");
		Assert.True(!Shows("Hintimg") && Shows("Radar"));
	}

	[Fact]
	public void TimeOutEndsTheGame()
	{
		OpenLevel(1);
		// 80 s is 5120 frames; the dialog appears only within the following second.
		Run("wait 80");
		Assert.False(Shows("GameOverDialog"));
		Run("wait 1");
		Assert.True(Shows("GameOverDialog") && !Shows("GamePlay"));
		Assert.True(GameObject.Find("Interstitial").GetComponent<Interstitial>().loaded);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseResumeRetryAndHome()
	{
		OpenLevel(2);
		Run("click pause");
		Assert.True(Shows("PauseDialog") && !Shows("GamePlay") && Printed("ad: Unity ad"));
		Assert.Equal(0, Time.timeScale);
		Run("click resume");
		Assert.True(!Shows("PauseDialog") && Shows("GamePlay"));
		Assert.Equal(1, Time.timeScale);
		Run("wait 3", "click pause", "click retry");
		Assert.True(Shows("Level2") && Says("TimerLabel: 01:40:00"));
		Run("click pause", "click home");
		Assert.True(Says("== MainMenue"));
	}

	[Fact]
	public void RateUsShowsUntilRated()
	{
		PlayerPrefs.SetInt("ratevalue", 10);
		OpenLevel(1);
		Assert.True(Shows("RateUsDialog"));
		Run("click no");
		Assert.False(Shows("RateUsDialog"));
		// Retry reloads the level, which shows the dialog again before yes is clicked.
		Run("click pause", "click retry", "click yes");
		Assert.True(Printed("https://play.google.com/store/apps/details?id=com.example.flyingdog"));
		Assert.Equal(2, PlayerPrefs.GetInt("israte"));
		Run("click pause", "click retry");
		Assert.False(Shows("RateUsDialog"));
	}

	[Fact]
	public void RotorTurnsWithTheThrottle()
	{
		OpenLevel(1);
		Run("throttle 2");
		float start = GameObject.Find("Rotor").transform.localEulerAngles.y;
		Run("wait 1");
		// The 64 frames at throttle 2 advance y by 550 degrees, read back wrapped into 0 to 360.
		Assert.Equal((start + 550) % 360, GameObject.Find("Rotor").transform.localEulerAngles.y);
		Run("throttle 1");
		var stood = GameObject.Find("Rotor").transform.localEulerAngles;
		Run("wait 1");
		Assert.Equal(stood, GameObject.Find("Rotor").transform.localEulerAngles);
	}

	[Fact]
	public void CollectingTheTargetsCompletesTheLevel()
	{
		OpenLevel(1);
		// The stone is tagged for another level and does not sit under the level holder, so
		// touching it counts nothing and it stays on screen.
		var stone = new GameObject("stone") { tag = "carrot" };
		stone.AddComponent<Collider>();
		Run("touch stone", "touch watermelon1", "touch watermelon2", "touch watermelon3", "touch watermelon4");
		Assert.True(Says("TargetLabel: 1") && Shows("stone") && !Shows("watermelon4"));
		Run("touch watermelon5");
		Assert.True(Shows("LevelCompleteDialog") && !Shows("GamePlay"));
		Assert.True(GameObject.Find("Interstitial").GetComponent<Interstitial>().loaded);
		Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
		Assert.Equal(0, Time.timeScale);
		Run("click retry");
		Run(Enumerable.Range(1, 5).Select(n => "touch watermelon" + n).ToArray());
		// Replaying level 1 does not raise the unlock past 2.
		Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
		Run("click next");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.True(Shows("Level2") && Says("TargetLabel: 7") && Says("TimerLabel: 01:40:00"));
		Run("click pause", "click home", "click play");
		Assert.False(Shows("lock2"));
		Program.Start(Program.Scenes);
		OpenLevel(10);
		Run(Enumerable.Range(1, 12).Select(n => "touch sunflower" + n).ToArray());
		Run("click next");
		// After the last level, next opens level 1 again.
		Assert.True(Shows("Level1") && Says("TargetLabel: 5"));
	}
}
