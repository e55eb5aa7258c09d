// One test a job of ../shared/jobs.md, then the rules they rest on, all through the scene that the
// start builds and the engine stand-in's frames.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static game loop, so tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {

	// The scene after its first frame, so Start has run.
	static MenuScene Open(){
		MenuScene scene = new MenuScene();
		scene.Play(1f / 60);
		return scene;
	}

	/// <summary>
	/// Swaps the console writer so that whatever the action writes is captured. The finally block
	/// puts the old writer back even when the action throws, so later tests still write to the real
	/// console.
	/// </summary>
	static string Output(Action action){
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>
	/// QuitPopup is left out of these checks because MenuOpensBare expects it to keep whatever
	/// state it had before the first frame.
	/// </summary>
	static void AssertBare(NewMenuButtonActions menu){
		Assert.False(menu.Levels.activeSelf);
		Assert.False(menu.LvlSelArrows.activeSelf);
		Assert.False(menu.SettingsCanvasObj.activeSelf);
		Assert.False(menu.MoreCanvasObj.activeSelf);
		Assert.False(menu.StoreCanvasObj.activeSelf);
		Assert.False(menu.RightPopup.activeSelf);
	}

	// Presses an arrow and waits out its slide.
	static void Turn(MenuScene scene, string arrow){
		scene.Press(arrow);
		// 0.6 seconds is Math.Round(36) = 36 frames, which is more than the 33 frames within which
		// a slide is seen to end in NextArrowSlidesOnePageWithOvershoot.
		scene.Play(0.6f);
	}

	static float X(MenuScene scene){
		return scene.Buttons.Levels.transform.localPosition.x;
	}

	[Fact]
	public void MenuOpensBare(){
		// This test builds the scene without Open, so QuitPopup can be shown before Start runs on
		// the first frame.
		MenuScene scene = new MenuScene();
		scene.Buttons.QuitPopup.SetActive(true);
		scene.Play(1f / 60);
		AssertBare(scene.Buttons);
		Assert.True(scene.Buttons.QuitPopup.activeSelf);
	}

	[Fact]
	public void MenuPlayOpensLevelSelection(){
		MenuScene scene = Open();
		scene.Press("SettingsButton");
		Assert.True(scene.Press("MenuPlay"));
		Assert.True(scene.Buttons.Levels.activeSelf);
		Assert.True(scene.Buttons.LvlSelArrows.activeSelf);
		Assert.False(scene.Buttons.RightPopup.activeSelf);
		Assert.False(scene.Buttons.SettingsCanvasObj.activeSelf);
	}

	[Fact]
	public void NextArrowSlidesOnePageWithOvershoot(){
		MenuScene scene = Open();
		scene.Press("MenuPlay");
		// The press is expected to write a line containing x=0, the position before the slide
		// begins.
		Assert.Contains("x=0", Output(() => scene.Press("LvlSelNextArrow")));
		float lowest = 0;
		// The easeOutBack slide passes the target before settling, so the lowest x seen should
		// fall below -1000. It still ends exactly on -1000, because iTween sets the end value
		// itself, and that makes Assert.Equal on a float hold.
		for (int frame = 0; frame < 33; frame++) {
			scene.Play(1f / 60);
			lowest = Math.Min(lowest, X(scene));
		}
		Assert.True(lowest < -1000);
		Assert.Equal(-1000, X(scene));
		Assert.False(scene.Level(1).activeSelf);
		Assert.True(scene.Level(2).activeSelf);
		Turn(scene, "LvlSelNextArrow");
		Assert.Equal(-2000, X(scene));
		Assert.False(scene.Level(2).activeSelf);
		Assert.True(scene.Level(3).activeSelf);
	}

	[Fact]
	public void PrevArrowSlidesBackOnePage(){
		MenuScene scene = Open();
		scene.Press("MenuPlay");
		Turn(scene, "LvlSelNextArrow");
		Turn(scene, "LvlSelNextArrow");
		Turn(scene, "LvlSelPrevArrow");
		Assert.Equal(-1000, X(scene));
		// Going back a page shows Level1 again while Level2 stays shown.
		Assert.True(scene.Level(1).activeSelf);
		Assert.True(scene.Level(2).activeSelf);
		Turn(scene, "LvlSelPrevArrow");
		Assert.Equal(0, X(scene));
	}

	[Fact]
	public void EachPanelOpensAloneInTheRightPopup(){
		MenuScene scene = Open();
		// Every panel after every other one, and each after level selection.
		foreach (string button in new[] { "MenuPlay", "SettingsButton", "MoreButton", "StoreButton", "SettingsButton", "StoreButton", "MoreButton", "SettingsButton", "MenuPlay", "MoreButton", "MenuPlay", "StoreButton" }) {
			scene.Press(button);
			// Level selection does not open in the right popup, so its checks are in
			// MenuPlayOpensLevelSelection instead.
			if (button == "MenuPlay") {
				continue;
			}
			NewMenuButtonActions menu = scene.Buttons;
			Assert.True(menu.RightPopup.activeSelf);
			Assert.Equal(button == "SettingsButton", menu.SettingsCanvasObj.activeSelf);
			Assert.Equal(button == "MoreButton", menu.MoreCanvasObj.activeSelf);
			Assert.Equal(button == "StoreButton", menu.StoreCanvasObj.activeSelf);
			Assert.False(menu.Levels.activeSelf);
			Assert.False(menu.LvlSelArrows.activeSelf);
		}
	}

	[Fact]
	public void RightCloseButtonReturnsToTheBareMenu(){
		MenuScene scene = Open();
		foreach (string button in new[] { "MenuPlay", "SettingsButton", "MoreButton", "StoreButton" }) {
			scene.Press(button);
			scene.Press("RightCloseButton");
			AssertBare(scene.Buttons);
		}
	}

	[Fact]
	public void MenuCloseButtonShowsTheQuitPopup(){
		MenuScene scene = Open();
		scene.Press("MenuCloseButton");
		Assert.True(scene.Buttons.QuitPopup.activeSelf);
	}

	[Fact]
	public void GameLinksAskTheEngineToOpenTheStorePages(){
		MenuScene scene = Open();
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.trainsimulator", Output(() => scene.Press("Game1Link")));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.airportbusparking", Output(() => scene.Press("Game2Link")));
	}

	[Fact]
	public void ControlsAreSavedAndCloseTheSettings(){
		MenuScene scene = Open();
		scene.Press("SettingsButton");
		scene.Press("SteeringControls");
		// The default of -1 tells an unset key apart from the saved values: 1 for steering and 0
		// for arrows.
		Assert.Equal(1, PlayerPrefs.GetInt("Controll", -1));
		Assert.False(scene.Buttons.SettingsCanvasObj.activeSelf);
		Assert.False(scene.Buttons.RightPopup.activeSelf);
		scene.Press("SettingsButton");
		scene.Press("ArrowControls");
		Assert.Equal(0, PlayerPrefs.GetInt("Controll", -1));
		Assert.False(scene.Buttons.SettingsCanvasObj.activeSelf);
		Assert.False(scene.Buttons.RightPopup.activeSelf);
	}

	[Fact]
	public void BackgroundSwaysAndTurns(){
		MenuScene scene = Open();
		scene.Play(1);
		NumbersBgAnim background = scene.Background;
		// After Open plus one second, at about 61/60 s, the background has swayed and turned by
		// these ranges.
		Assert.InRange(background.NumbersBg.transform.localPosition.x, 18, 20);
		Assert.InRange(background.TextPatch.transform.localPosition.y, -5, -4.5f);
		Assert.InRange(background.icon1.transform.localEulerAngles.y, 65, 72);
		Assert.InRange(background.icon2.transform.localEulerAngles.y, -108, -98);
	}

	// The rules the jobs rest on.

	[Fact]
	public void ArrowsDoNothingDuringTheSlide(){
		MenuScene scene = Open();
		scene.Press("MenuPlay");
		// The second press falls inside the first slide and is ignored. So are the two presses
		// made 0.2 s into it, which leaves one page moved in all.
		scene.Press("LvlSelNextArrow");
		scene.Press("LvlSelNextArrow");
		scene.Play(0.2f);
		scene.Press("LvlSelNextArrow");
		scene.Press("LvlSelPrevArrow");
		scene.Play(1);
		Assert.Equal(-1000, X(scene));
		Assert.False(scene.Level(1).activeSelf);
		Assert.True(scene.Level(2).activeSelf);
	}

	[Fact]
	public void ArrowsStopAtTheFirstAndLastPage(){
		MenuScene scene = Open();
		scene.Press("MenuPlay");
		Turn(scene, "LvlSelPrevArrow");
		Assert.Equal(0, X(scene));
		Assert.True(scene.Level(1).activeSelf);
		// Starting from page 1 there are only 14 pages left, so the fifteenth press does nothing:
		// 14 × -1000 = -14000.
		for (int page = 0; page < 15; page++) {
			Turn(scene, "LvlSelNextArrow");
		}
		Assert.Equal(-14000, X(scene));
		Assert.False(scene.Level(14).activeSelf);
		Assert.True(scene.Level(15).activeSelf);
	}

	[Fact]
	public void MenuPlayReopensOnThePageLastShown(){
		MenuScene scene = Open();
		scene.Press("MenuPlay");
		Turn(scene, "LvlSelNextArrow");
		scene.Press("RightCloseButton");
		scene.Press("StoreButton");
		// MenuPlay shows the page last reached, not page 1.
		scene.Press("MenuPlay");
		Assert.Equal(-1000, X(scene));
		Assert.False(scene.Level(1).activeSelf);
	}

	[Fact]
	public void SwayTurnsEachTimeMoveRightFlips(){
		MenuScene scene = Open();
		NumbersBgAnim background = scene.Background;
		// At about 5 s, x has grown to 95–100, roughly 19 a second. During the next second x falls
		// by 15–20 and the text and icons turn the other way. After five more seconds it rises
		// again.
		scene.Play(5);
		float x5 = background.NumbersBg.transform.localPosition.x, y5 = background.TextPatch.transform.localPosition.y;
		float icon15 = background.icon1.transform.localEulerAngles.y, icon25 = background.icon2.transform.localEulerAngles.y;
		Assert.InRange(x5, 95, 100);
		scene.Play(1);
		Assert.InRange(x5 - background.NumbersBg.transform.localPosition.x, 15, 20);
		Assert.True(background.TextPatch.transform.localPosition.y > y5);
		Assert.True(background.icon1.transform.localEulerAngles.y < icon15);
		Assert.True(background.icon2.transform.localEulerAngles.y > icon25);
		scene.Play(4);
		float x10 = background.NumbersBg.transform.localPosition.x;
		scene.Play(1);
		Assert.InRange(background.NumbersBg.transform.localPosition.x - x10, 15, 20);
	}

	[Fact]
	public void PointHidesForOneSecondThenBlinksEveryHalfSecond(){
		MenuScene scene = Open();
		GameObject point = scene.Background.Point;
		// Each 0.45 s step is 27 frames, so after Open's first frame the checks fall at about
		// 0.47, 0.92, 1.37, 1.82 and 2.27 s. Hidden before 1 s, then shown in [1, 1.5), hidden in
		// [1.5, 2) and shown in [2, 2.5).
		foreach (bool shown in new[] { false, false, true, false, true }) {
			scene.Play(0.45f);
			Assert.Equal(shown, point.activeSelf);
		}
	}
}
