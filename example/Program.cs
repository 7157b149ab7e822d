// The host's part on the engine stand-in: it plays the engine's player. It loads MainScene first,
// sets up each scene asked for as its scene file would (the script, the main menu's buttons, the
// tags), and plays the commands read from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	const string Usage = "commands: tap X Y | drag X1 Y1 X2 Y2 [SECONDS] | wait SECONDS | back | button play|rate|moreFun|yes|no";

	// Build indices, as LoadingScene.SceneNumber uses them.
	static readonly string[] scenes = { "MainScene", "SelectionScene", "ReceptionScene", "BedroomScene", "BathroomScene", "KitchenScene", "GardenCleanUpScene", "DishWashingScene", "LoadingScene" };
	static ExitPopUp menu;
	static bool popupShown;

	static void Main ()
	{
		// Set before the first load, because a load only happens at the end of a frame, and that
		// frame then calls SetUp.
		Host.SceneSetup = SetUp;
		SceneManager.LoadScene (0);
		// This frame carries out the load of MainScene, so its menu exists before the first
		// command is read.
		Host.Frame ();
		string line;
		while (!Host.QuitAsked && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// A button can leave MainScene and replace or clear menu; comparing with this copy
			// keeps the new scene from being reported as a popup change.
			ExitPopUp before = menu;
			try {
				Play (words);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine (Usage);
			}
			// Only the back key and the buttons open or close the popup.
			if (menu != null && menu == before && (words [0] == "back" || words [0] == "button") && menu.ExitPopBg.activeSelf != popupShown) {
				popupShown = !popupShown;
				Console.WriteLine (popupShown ? "popup: open" : "popup: closed");
			}
		}
	}

	static void Play (string[] words)
	{
		// Invariant culture, so "1.5" reads the same under any locale; a bad or missing number
		// throws and the usage is printed.
		Func<int, float> n = i => float.Parse (words [i], CultureInfo.InvariantCulture);
		switch (words [0]) {
		case "tap":
			Host.Tap (n (1), n (2));
			break;
		case "drag":
			// With no sixth word the drag takes 1 second, which is 60 frames.
			Host.Drag (n (1), n (2), n (3), n (4), words.Length > 5 ? n (5) : 1);
			break;
		case "wait":
			Host.Run (n (1));
			break;
		case "back":
			Host.Back ();
			break;
		case "button":
			Click (words [1]);
			// The button method runs outside a frame; this frame lets a scene load it asked for
			// take place.
			Host.Frame ();
			break;
		default:
			Console.WriteLine (Usage);
			break;
		}
	}

	static void Click (string button)
	{
		if (menu == null) {
			Console.WriteLine ("the main menu's buttons are in MainScene only");
			return;
		}
		switch (button) {
		case "play":
			menu.playButton ();
			break;
		case "rate":
			menu.rateButton ();
			break;
		case "moreFun":
			menu.moreFunButton ();
			break;
		case "yes":
			menu.YesButton ();
			break;
		case "no":
			menu.NoButton ();
			break;
		default:
			Console.WriteLine (Usage);
			break;
		}
	}

	static void SetUp (string name, int index)
	{
		// A load by build index gives a null name; the index picks the name from scenes.
		name = name ?? scenes [index];
		Console.WriteLine ("scene: " + name);
		GameObject holder = new GameObject (name);
		// Only MainScene sets menu again, so Click refuses in every other scene.
		menu = null;
		switch (name) {
		case "MainScene":
			menu = holder.AddComponent<ExitPopUp> ();
			menu.ExitPopBg = GameObject.Find ("ExitPopBg");
			menu.playOfMainPage = GameObject.Find ("playOfMainPage");
			menu.rateOfMainPage = GameObject.Find ("rateOfMainPage");
			menu.moreFunOfMainPage = GameObject.Find ("moreFunOfMainPage");
			popupShown = false;
			break;
		case "SelectionScene":
			holder.AddComponent<SelectionScene> ();
			break;
		case "LoadingScene":
			holder.AddComponent<LoadingScene> ();
			break;
		case "ReceptionScene":
			Tag ("ITT", 6, "itemToTrash");
			Tag ("PI", 12, "placingItem");
			holder.AddComponent<ReceptionScene> ();
			break;
		case "BedroomScene":
			Tag ("ITT", 3, "itemToTrash");
			Tag ("PI", 13, "placingItem");
			holder.AddComponent<BedroomScene> ();
			break;
		case "KitchenScene":
			Tag ("ITT", 8, "itemToTrash");
			Tag ("PI", 10, "placingItem");
			holder.AddComponent<KitchenScene> ();
			break;
		case "BathroomScene":
			Tag ("PI", 10, "placingItem");
			holder.AddComponent<BathroomScene> ();
			break;
		case "GardenCleanUpScene":
			Tag ("ITT", 8, "itemToTrash");
			Tag ("FencePart", 11, "placingItem");
			holder.AddComponent<GardenCleanUpScene> ();
			break;
		case "DishWashingScene":
			Tag ("item", 6, "itemToTrash");
			holder.AddComponent<DishWashingScene> ();
			break;
		}
	}

	static void Tag (string prefix, int count, string tag)
	{
		// Tags prefix1 to prefixcount; the scene was just emptied, so Find makes each name anew
		// and never gives null.
		for (int i = 1; i <= count; i++)
			GameObject.Find (prefix + i).tag = tag;
	}
}
