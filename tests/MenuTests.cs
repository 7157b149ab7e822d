/*
 * Checks the menu flow: the loading screen opens the scene number set before it, the main menu's
 * exit popup hides and restores the three main buttons, and the room selection locks rooms above
 * the reached level. Each test starts from World.Reset, so static level and scene number don't
 * carry over from another test.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	public MenuTests ()
	{
		World.Reset ();
	}

	[Fact]
	public void LoadingScreenOpensTheSceneNumberAfterItsFirstFrame ()
	{
		LoadingScene.SceneNumber = 5;
		new GameObject ("LoadingScene").AddComponent<LoadingScene> ();
		Host.Frame ();

		Assert.Equal (5, Host.AskedIndex);
	}

	[Fact]
	public void MainMenuPopupRateMoreGamesQuitAndPlay ()
	{
		ExitPopUp menu = new GameObject ("MainScene").AddComponent<ExitPopUp> ();
		// The popup's fields are wired by hand from scene objects found by name, as the scene file
		// would.
		menu.ExitPopBg = GameObject.Find ("ExitPopBg");
		menu.playOfMainPage = GameObject.Find ("playOfMainPage");
		menu.rateOfMainPage = GameObject.Find ("rateOfMainPage");
		menu.moreFunOfMainPage = GameObject.Find ("moreFunOfMainPage");
		Host.Frame ();
		Assert.False (menu.ExitPopBg.activeSelf);

		Host.Back ();
		Assert.True (menu.ExitPopBg.activeSelf);
		Assert.False (menu.playOfMainPage.activeSelf || menu.rateOfMainPage.activeSelf || menu.moreFunOfMainPage.activeSelf);

		// The click sound is read from console output through World.Printed.
		Assert.Contains ("sound: ButtonClick", World.Printed (menu.NoButton));
		Assert.False (menu.ExitPopBg.activeSelf);
		Assert.True (menu.playOfMainPage.activeSelf && menu.rateOfMainPage.activeSelf && menu.moreFunOfMainPage.activeSelf);

		Assert.Contains ("open url: https://play.google.com/store/apps/details?id=", World.Printed (menu.rateButton));
		Assert.Contains ("open url: https://play.google.com/store/apps/developer?id=", World.Printed (menu.moreFunButton));
		// Rate and more games only open store links and ask for no scene load.
		Assert.Null (Host.AskedScene);

		menu.YesButton ();
		Assert.True (Host.QuitAsked);

		// Play goes through the loading screen and leaves scene number 1 for it.
		menu.playButton ();
		Assert.Equal ("LoadingScene", Host.AskedScene);
		Assert.Equal (1, LoadingScene.SceneNumber);
	}

	[Fact]
	public void SelectionUnlocksUpToLevelAndOpensOnlyUnlockedRooms ()
	{
		// Level 3 unlocks rooms 1 to 3, so only locks 4 to 6 stay shown.
		SelectionScene.level = 3;
		new GameObject ("SelectionScene").AddComponent<SelectionScene> ();
		Host.Run (4);
		for (int i = 1; i <= 6; i++)
			Assert.Equal (i > 3, World.Shown ("lock (" + i + ")"));

		// A tap on a locked room loads nothing, while a tap on an unlocked one goes through the
		// loading screen with that room's scene number, 5 here.
		Host.Tap (1.72f, -0.07f);
		Assert.Null (Host.AskedScene);

		Host.Tap (-1.36f, -0.14f);
		Assert.Equal ("LoadingScene", Host.AskedScene);
		Assert.Equal (5, LoadingScene.SceneNumber);

		// A fresh selection scene is used so that Back is checked from its first frame.
		new GameObject ("SelectionScene").AddComponent<SelectionScene> ();
		Host.Frame ();
		Host.Back ();
		Assert.Equal ("MainScene", Host.AskedScene);
	}
}
