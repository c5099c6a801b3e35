// The game's start. It does Unity's part and no more: builds the three scenes in code as the
// scenes would hold them, runs the frames, and turns typed commands into clicks, waits and touches.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// A UI button: a click calls one script handler with its string argument.
public class Button : Component { public Action onClick; }

public static class Program
{
	/// <summary>
	/// Build order: the index is the scene's number for Engine and Application.loadedLevel, and the
	/// names are what the scripts pass to SceneManager. Each builder runs again on every load of
	/// its scene.
	/// </summary>
	public static readonly (string, Action)[] Scenes =
		{ ("MainMenue", MainMenueScene), ("LevelSelection", LevelSelectionScene), ("Level", LevelScene) };

	/// <summary>
	/// Prints the first screen, then one screen per typed line until input ends and ReadLine gives
	/// null.
	/// </summary>
	static void Main()
	{
		Console.WriteLine(Start(Scenes));
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	// Boots the player on the scenes and shows scene 0 after its first frame.
	public static string Start(params (string, Action)[] scenes)
	{
		// Invariant culture means "wait 1.1" parses and slider values print with a point on any
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Boot(scenes);
		return Settle(0);
	}

	public static string Run(string command)
	{
		// The split is at the first space only, giving the command word and then the rest as the
		// name. A blank line leaves words[0] empty and falls through to the help text.
		string[] words = command.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1].Trim() : "";
		float value;
		switch (words[0])
		{
			case "click":
				var button = Shown<Button>(name);
				if (button == null) return "no button " + name + " on screen";
				// Only direct children count. A level button whose lock child is active cannot be
				// clicked, which gives "5 is covered".
				if (Engine.objects.Any(o => o.parent == button.gameObject && o.activeInHierarchy)) return name + " is covered";
				button.onClick();
				return Settle(0);
			case "wait":
				if (!float.TryParse(name, out value)) return "wait SECONDS";
				// Seconds become frames of Step (1/64 s): wait 1.1 is 70.4, rounded to 70 frames.
				// Wait 0 still runs one frame, because Settle always runs at least one.
				return Settle((int)MathF.Round(value / Engine.Step));
			case "throttle":
				var slider = Shown<Slider>("Throttle");
				if (slider == null || !float.TryParse(name, out value)) return "throttle VALUE, with the throttle on screen";
				slider.value = value;
				return Settle(0);
			case "touch":
				var target = Shown<Collider>(name);
				var helicopter = GameObject.Find("Helicopter");
				if (target == null || helicopter == null) return "no " + name + " for the helicopter to touch";
				// The contact is delivered only while Time.timeScale is above zero, so touches are
				// ignored while time is stopped.
				Engine.Touch(helicopter, target);
				return Settle(0);
		}
		return "commands: click NAME, wait SECONDS, throttle VALUE, touch NAME";
	}

	// Runs the frames, then on until one whole frame has run in the current scene.
	static string Settle(int frames)
	{
		// Runs at least one frame and keeps going after any frame that switched scenes, so the new
		// scene gets its first frame (Awake, Start, zero deltaTime) before the screen is read. For
		// example, Settle(0) after a click that loads a scene runs two frames.
		bool switched;
		do switched = Engine.Frame();
		while (--frames > 0 || switched);
		return Screen();
	}

	// The scene's name, its active objects, then each label's text, slider's value and rotor's angles.
	static string Screen()
	{
		var shown = Engine.objects.Where(o => o.activeInHierarchy).ToList();
		string screen = "== " + Engine.sceneName + "\n" + string.Join(" ", shown.Select(o => o.name));
		foreach (var o in shown)
		{
			if (o.GetComponent<Text>() is Text text) screen += "\n" + o.name + ": " + text.text;
			if (o.GetComponent<Slider>() is Slider slider) screen += "\n" + o.name + ": " + slider.value;
			if (o.GetComponent<RotorControl>() != null) screen += "\n" + o.name + ": " + o.transform.localEulerAngles;
		}
		return screen;
	}

	/// <summary>
	/// Returns the first active object of that name that carries a T. Same-named objects without
	/// one are skipped, and null means none was found.
	/// </summary>
	static T Shown<T>(string name) =>
		Engine.objects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		// The constructor registers the object in Engine.objects. Parent is only a field, and
		// activeInHierarchy walks up through it.
		var o = new GameObject(name) { parent = parent };
		o.SetActive(active);
		return o;
	}

	static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
		Obj(name, parent, active).AddComponent<T>();

	static GameObject Click(string name, GameObject parent, Action onClick)
	{
		var o = Obj(name, parent);
		o.AddComponent<Button>().onClick = onClick;
		return o;
	}

	/// <summary>
	/// Each of the three scenes builds its own ad objects. The AdsController is returned so the
	/// level scene can hand it to UiManager.
	/// </summary>
	static AdsController Ads()
	{
		Add<Interstitial>("Interstitial");
		Add<AdmobBanner>("AdmobBanner");
		return Add<AdsController>("AdsController");
	}

	static GameObject Loading(GameObject parent)
	{
		var loading = Obj("Loading", parent, false);
		// Loading starts hidden, and its LoadingScreen is given the LoadingBar child as its
		// slider.
		loading.AddComponent<LoadingScreen>().uiSlider = Add<Slider>("LoadingBar", loading);
		return loading;
	}

	static void MainMenueScene()
	{
		var menu = Add<MainMenue>("MainMenue");
		var buttons = Obj("Menu");
		foreach (string name in new[] { "play", "rate", "more" })
			Click(name, buttons, () => menu.OnButtonClick(name));
		Ads();
	}

	static void LevelSelectionScene()
	{
		var selection = Add<LevelSelection>("LevelSelection");
		selection.Loading = Loading(selection.gameObject);
		selection.Locks = new GameObject[10];
		for (int i = 1; i <= 10; i++)
		{
			string name = i.ToString();
			// Each lock is a child of its level button, which covers the button while the lock is
			// active. Locks[0] belongs to level 1.
			selection.Locks[i - 1] = Obj("lock" + name, Click(name, selection.gameObject, () => selection.OnLevelSelection(name)));
		}
		Click("back", selection.gameObject, () => selection.OnLevelSelection("back"));
		Ads();
	}

	// Each level's targets: GameManager's tag and count for that level.
	static readonly string[] Tags = { "watermelon", "cabbage", "carrot", "pumpkin", "carrot", "tree", "tire", "cylinder", "corn", "sunflower" };
	static readonly int[] Targets = { 5, 7, 8, 9, 10, 10, 10, 10, 11, 12 };

	static void LevelScene()
	{
		var ads = Ads();
		var manager = Add<GameManager>("GameManager");
		manager.Levels = new GameObject[Tags.Length];
		for (int i = 0; i < Tags.Length; i++)
		{
			// Every level holder starts hidden, so touch finds only the targets under a holder
			// that has been made active.
			manager.Levels[i] = Obj("Level" + (i + 1), manager.gameObject, false);
			for (int n = 1; n <= Targets[i]; n++)
				Add<Collider>(Tags[i] + n, manager.Levels[i]).gameObject.tag = Tags[i];
		}
		var ui = manager.uiManager = Add<UiManager>("UiManager");
		ui.ads = ads;
		ui.GameOverDialog = Dialog(ui, "GameOverDialog", "home", "retry");
		ui.RateUsDialog = Dialog(ui, "RateUsDialog", "yes", "no");
		ui.LevelCompleteDialog = Dialog(ui, "LevelCompleteDialog", "next", "home", "retry");
		ui.PauseDialog = Dialog(ui, "PauseDialog", "resume", "home", "retry", "rate");
		ui.GamePlay = Obj("GamePlay", ui.gameObject);
		ui.TargetLabel = Add<Text>("TargetLabel", ui.GamePlay);
		ui.TimerLabel = Add<Text>("TimerLabel", ui.GamePlay);
		ui.CashLabel = Add<Text>("CashLabel", ui.GamePlay);
		ui.slider = Add<Slider>("Throttle", ui.GamePlay);
		Click("pause", ui.GamePlay, () => ui.OnGamePlayButtons("pause"));
		ui.Loading = Loading(ui.gameObject);
		var objective = Add<ObjectiveBehaviour>("ObjectiveBehaviour");
		objective.gameObject.AddComponent<AudioSource>();
		objective.sound_Type = new AudioClip();
		objective.Hintimg = Obj("Hintimg", objective.gameObject);
		objective.ObjectiveLabel = Add<Text>("ObjectiveLabel", objective.Hintimg);
		objective.Radar = Obj("Radar", objective.gameObject, false);
		// The helicopter's TargetCollector receives the touch contacts. The transform of its Rotor
		// child is handed to the manager, and Screen prints its angles.
		var helicopter = Obj("Helicopter");
		helicopter.AddComponent<TargetCollector>();
		manager.rotor = Add<RotorControl>("Rotor", helicopter).transform;
	}

	/// <summary>
	/// Each button calls the same UiManager handler with its own name, so a name such as "retry"
	/// reaches the handler the same way from every dialog.
	/// </summary>
	static GameObject Dialog(UiManager ui, string name, params string[] buttons)
	{
		var dialog = Obj(name, ui.gameObject, false);
		foreach (string button in buttons)
			Click(button, dialog, () => ui.OnGamePlayButtons(button));
		return dialog;
	}
}
