/*
 * Drives the game from start to finish as a player would. The constructor boots the game, and the
 * helpers write saved prefs straight into PlayerPrefs and load scenes. Each test then feeds text
 * commands to Program.Do one at a time and checks scene objects, PlayerPrefs, Time.timeScale and
 * the Play Games stub. Console output goes into one StringWriter that Play returns whole. Scenes,
 * prefs and the platform stub are shared static state, so the tests run one after another.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// The engine stand-in is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, driven through the start as a player would, then the rules that the jobs rest on.
public class JobTests
{
	/// <summary>
	/// xUnit builds a new JobTests for each test, so each test gets its own writer that starts
	/// empty.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public JobTests()
	{
		// Console is redirected before Boot so that whatever the boot prints is caught as well.
		Console.SetOut(output);
		Program.Boot(null);
	}

	string Play(params string[] commands)
	{
		foreach (string command in commands)
			Program.Do(command);
		// The whole buffer is returned, not just what these commands printed. Play() with no
		// commands therefore yields everything printed since boot, including output from scene
		// loads.
		return output.ToString();
	}

	// Saved prefs, then the scene loads as the game would load it.
	static void Load(string scene, params (string key, object value)[] prefs)
	{
		// The prefs are written before the scene loads, so the scene's start-up code reads them.
		foreach (var p in prefs)
			PlayerPrefs.values[p.key] = p.value;
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	// Level 1: truck at (1005, 0, -1100), trailer 30 ahead, park spot at (970, 0, -1121), 70 s.
	static void StartLevel(int level, params (string, object)[] prefs) =>
		Load("Game", prefs.Append(("Level", level)).Append(("SelectedTruckName", "Scania")).ToArray());

	static GameObject Find(string path) => Engine.Find(path, false);
	static T Get<T>(string path) => Find(path).GetComponent<T>();
	static string Label(string path) => Get<UILabel>(path).text;
	static bool Shown(string path) => Engine.Find(path, true) != null;

	[Fact]
	public void WelcomeAppliesSavedSettings()
	{
		Load("Welcome", ("Volume", 0.3f), ("Ads", 0), ("Signed", 1), ("SelectedTruckName", "Mack"), ("MackColor", "0:1:0"));
		Assert.Equal(0.3f, AudioListener.volume);
		Assert.Null(Find("AdmobMIRETRAObject"));
		Assert.Equal("Achievements", Label("UI Root/SignIn/Label"));
		Assert.Equal("Buy Coins", Label("UI Root/RemoveAds/Label"));
		Assert.True(PlayGamesPlatform.Instance.authenticated);
		Assert.False(Get<BoxCollider>("Mack").enabled);
		Assert.Equal(1, ((Material)Resources.Load("TirMaterial/Mack", typeof(Material))).color.g);
		Assert.Equal(0.003743544f, Find("Plane").transform.position.z);
	}

	[Fact]
	public void SignInFailsThenSucceedsThenShowsAchievements()
	{
		// The stub fails the first click; the second succeeds and saves Signed=1; the third, now
		// signed in, prints the achievements.
		PlayGamesPlatform.SignInFails = true;
		Play("click UI Root/SignIn");
		Assert.Equal("Authentication failed", Label("UI Root/Message"));
		PlayGamesPlatform.SignInFails = false;
		Play("click UI Root/SignIn");
		Assert.Equal("Achievements", Label("UI Root/SignIn/Label"));
		Assert.Equal(1, PlayerPrefs.GetInt("Signed"));
		Assert.Contains("[play games] achievements:", Play("click UI Root/SignIn"));
	}

	[Fact]
	public void LeaderboardSignsInAndShows() =>
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID", Play("click UI Root/Leaderboard"));

	[Fact]
	public void VolumeSliderSaves()
	{
		Play("slide UI Root/Volume 0.25");
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Volume"));
	}

	[Fact]
	public void QuitEndsTheGame() => Assert.Contains("[quit]", Play("click UI Root/Quit"));

	[Fact]
	public void SceneButtonsLoadAndSaveTheTruck()
	{
		Play("click UI Root/Play");
		Assert.Equal("TruckSelect", Application.loadedLevelName);
		// Reloading with truck index 1 already bought enables the select button, so the click goes
		// through and saves Mack as both the index and the name.
		Load("TruckSelect", ("SelectedTruck", 1), ("BuyMack", "true"));
		Play("click UI Root/selectButton/select");
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedTruck"));
		Assert.Equal("Mack", PlayerPrefs.GetString("SelectedTruckName"));
		StartLevel(1);
		Play("click UI Root/Buttons/Pause", "click UI Root/Menus/Pause/Buttons/Menu");
		Assert.Equal("StageSelect", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ShowroomShowsTheSavedTruck()
	{
		// The showroom order is 0 Scania, 1 Mack, 2 MackYeni, 3 DayCab. Index 3 is the last truck:
		// it is unbought (select faded to 0.5 and disabled) and Next is dimmed to 80/255.
		Load("TruckSelect", ("SelectedTruck", 3));
		Assert.True(Find("Tirlar/DayCab").activeSelf);
		Assert.False(Find("Tirlar/Scania").activeSelf);
		Assert.Equal("3500", Label("UI Root/BuyMenu/BuyButton/Coin/Label"));
		Assert.Equal(0.5f, Get<UISprite>("UI Root/selectButton").color.a);
		Assert.False(Get<BoxCollider>("UI Root/selectButton/select").enabled);
		Assert.Equal(80 / 255f, Get<UISprite>("UI Root/buttonNext").color.a);
		Assert.Equal(1, Get<UISprite>("UI Root/buttonBack").color.a);
		// No Coins pref is given, so the 1000 shown is the starting amount, and it is saved too.
		Assert.Equal("1000", Label("UI Root/Coins/Label"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void BrowsingStopsAtTheEnds()
	{
		Play("click UI Root/Play", "click UI Root/buttonBack");
		Assert.True(Find("Tirlar/Scania").activeSelf);
		// Four presses from index 0 would reach 4, but the index stays at 3.
		Play("click UI Root/buttonNext", "click UI Root/buttonNext", "click UI Root/buttonNext", "click UI Root/buttonNext");
		Assert.True(Find("Tirlar/DayCab").activeSelf);
		Assert.Equal(3, Get<Secim>("Tirlar").currentIndex);
		Play("click UI Root/buttonBack");
		Assert.True(Find("Tirlar/MackYeni").activeSelf);
		Assert.Equal("2500", Label("UI Root/BuyMenu/BuyButton/Coin/Label"));
		Assert.Equal(1, Get<UISprite>("UI Root/buttonNext").color.a);
	}

	[Fact]
	public void BuyingNeedsEnoughCoins()
	{
		// Scania costs 500, so the starting 1000 drops to 500 and the buy menu closes.
		Play("click UI Root/Play", "click UI Root/BuyMenu/BuyButton");
		Assert.Equal("true", PlayerPrefs.GetString("BuyScania"));
		Assert.Equal("500", Label("UI Root/Coins/Label"));
		Assert.False(Shown("UI Root/BuyMenu"));
		Assert.True(Get<BoxCollider>("UI Root/selectButton/select").enabled);
		// The remaining 500 do not cover Mack, so nothing is bought and the not-enough-coins popup
		// opens.
		Play("click UI Root/buttonNext", "click UI Root/BuyMenu/BuyButton");
		Assert.Equal("false", PlayerPrefs.GetString("BuyMack", "false"));
		Assert.True(Shown("UI Root/NotEnoughCoins"));
	}

	[Fact]
	public void BuyingTheLastTruckReportsTheAchievement()
	{
		// With the other three trucks stored as bought, buying Scania completes the set and
		// reports the achievement once, marked by unlockTruckAch.
		Load("Welcome", ("Signed", 1), ("Coins", 5000), ("BuyMack", "true"), ("BuyMackYeni", "true"), ("BuyDayCab", "true"));
		Play("click UI Root/Play", "click UI Root/BuyMenu/BuyButton");
		Assert.Equal(200, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID"]);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockTruckAch"));
	}

	[Fact]
	public void NotEnoughCoinsPopup()
	{
		// The starting 1000 coins are not enough for Mack, so the popup opens; Cancel closes it
		// and Buy goes to the BuyCoins scene.
		Play("click UI Root/Play", "click UI Root/buttonNext", "click UI Root/BuyMenu/BuyButton", "click UI Root/NotEnoughCoins/Cancel");
		Assert.False(Shown("UI Root/NotEnoughCoins"));
		Play("click UI Root/BuyMenu/BuyButton", "click UI Root/NotEnoughCoins/Buy");
		Assert.Equal("BuyCoins", Application.loadedLevelName);
	}

	[Fact]
	public void PaintingTheTruck()
	{
		Play("click UI Root/Play", "click UI Root/Colors/Blue");
		Assert.Equal(0.9f, ((Material)Resources.Load("TirMaterial/Scania", typeof(Material))).color.b);
		Assert.Equal("0:0.3:0.9", PlayerPrefs.GetString("ScaniaColor"));
	}

	[Fact]
	public void OrbitingFollowsTouchOnThePhoneAndTheMouseElsewhere()
	{
		Play("click UI Root/Play", "touch began 100 100", "touch moved 110 100");
		// A 10-pixel horizontal touch drag turns the orbit camera to a yaw of 24 degrees, checked
		// to two decimals.
		Assert.Equal(24, Find("Main Camera").transform.eulerAngles.y, 2);
		// A wall in the way brings the camera up to it, and it goes back out once the wall is gone.
		new GameObject("Wall").AddComponent<BoxCollider>().transform.position = new Vector3(-1.22f, 0, -2.74f);
		Play("touch moved 110 100", "touch moved 110 100");
		// With the wall in the way, the camera comes in to z -2.24. Once the wall is moved 30
		// units off, it returns to -4.57.
		Assert.Equal(-2.24f, Find("Main Camera").transform.position.z, 2);
		Play("move Wall 0 0 30", "touch moved 110 100");
		Assert.Equal(-4.57f, Find("Main Camera").transform.position.z, 2);
		// On a desktop platform the touch path is not used, and a mouse drag of 0.5 turns the
		// camera to 78 degrees.
		Play("platform WindowsPlayer", "drag 0.5 0");
		Assert.Equal(78, Find("Main Camera").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void BackKey()
	{
		// Escape steps back one scene from TruckSelect and from StageSelect, and pauses a running
		// level.
		Play("click UI Root/Play", "key Escape");
		Assert.Equal("Welcome", Application.loadedLevelName);
		Load("StageSelect");
		Play("key Escape");
		Assert.Equal("TruckSelect", Application.loadedLevelName);
		StartLevel(1);
		Play("key Escape");
		Assert.True(Shown("UI Root/Menus/Pause"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void StageSelectStarsAndLocks()
	{
		// Levels 1 and 2 and level 10 have stars. The open cells are therefore 1, 2, 3 and the
		// first of Stage2, which follows level 10. Stage3's first level follows level 20, which
		// has none.
		Load("StageSelect", ("Level1Star", 3), ("Level2Star", 1), ("Level10Star", 2));
		Assert.Contains("[ad] banner shown", Play());
		Assert.Equal("7", Label("UI Root/Stage1/Table/7/Label"));
		Assert.Equal("star3", Get<UISprite>("UI Root/Stage1/Table/1/star").spriteName);
		Assert.Equal("star1", Get<UISprite>("UI Root/Stage1/Table/2/star").spriteName);
		// The first unplayed level after a starred one opens; the next stays locked.
		Assert.Null(Find("UI Root/Stage1/Table/3/lock"));
		Assert.NotNull(Get<LoadLevelOnClick>("UI Root/Stage1/Table/3"));
		Assert.NotNull(Find("UI Root/Stage1/Table/4/lock"));
		Assert.Null(Get<LoadLevelOnClick>("UI Root/Stage1/Table/4"));
		// A stage's first level opens once the level before it has stars.
		Assert.Null(Find("UI Root/Stage2/Table/1/lock"));
		Assert.NotNull(Find("UI Root/Stage3/Table/1/lock"));
	}

	[Fact]
	public void FirstLevelIsOpenAndLockedLevelsDoNothing()
	{
		Load("StageSelect");
		Assert.Null(Find("UI Root/Stage1/Table/1/lock"));
		Assert.NotNull(Find("UI Root/Stage1/Table/2/lock"));
		// Level 2 is locked with no stars saved, so its click leaves the scene unchanged.
		Play("click UI Root/Stages/Stage1", "click UI Root/Stage1/Table/2");
		Assert.Equal("StageSelect", Application.loadedLevelName);
	}

	[Fact]
	public void StagePanels()
	{
		Load("StageSelect");
		Play("click UI Root/Stages/Stage2");
		Assert.True(Shown("UI Root/Stage2"));
		Assert.False(Shown("UI Root/Stages"));
		Play("click UI Root/Stage2/Back");
		Assert.False(Shown("UI Root/Stage2"));
		Assert.True(Shown("UI Root/Stages"));
	}

	[Fact]
	public void StartingALevelAndTheTutorial()
	{
		Load("StageSelect");
		Play("click UI Root/Stages/Stage1", "click UI Root/Stage1/Table/1");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Load("StageSelect");
		Play("click UI Root/Stages/Tutorial");
		// The tutorial saves level -1 and loads the city scene (Sehir).
		Assert.Equal(-1, PlayerPrefs.GetInt("Level"));
		Assert.NotNull(Find("Sehir"));
	}

	[Fact]
	public void LevelSetUp()
	{
		// Level 3 puts the truck at x 1015 with the trailer 30 ahead and places a barrier that
		// CrashingStopsPlay drives into. Camera mode 1 gives a field of view of 75.
		Load("Game", ("Level", 3), ("SelectedTruckName", "Mack"), ("Camera", 1));
		Assert.NotNull(Find("Training"));
		Assert.Equal(new Vector3(1015, 0, -1100), Find("Mack").transform.position);
		Assert.Equal(new Vector3(1015, 0, -1070), Find("Trailer").transform.position);
		Assert.Equal(new Vector3(970, 0, -1123), Find("ParkSpot").transform.position);
		Assert.Equal(new Vector3(990, 0, -1090), Find("Barrier(Clone)").transform.position);
		Assert.Equal("Mack", Get<CarCameras>("Main Camera").target.name);
		Assert.NotNull(Get<CarDynamics>("Mack").skidmarks);
		Assert.Equal("Mack", WaypointSystem.Instance.Player.name);
		Assert.Equal(1, Get<CarCamerasController>("Main Camera").i);
		Assert.Equal(75, Get<Camera>("Main Camera").fieldOfView);
		Assert.Contains("[ad] banner hidden", Play());
	}

	[Fact]
	public void SteeringWheelGearAndPause()
	{
		StartLevel(1);
		// The wheel's centre is at (153, 153); the gear button and the pause button are at the right.
		Play("touch began 153 250", "touch moved 250 153");
		Assert.True(Get<MobileCarController>("Scania").SSteer > 0);
		Play("touch ended 250 153", "touch began 1200 250");
		Assert.True(Get<MobileCarController>("Scania").reverseDirection);
		Assert.Equal("gearReverse", Get<GUITexture>("Controllers/ChangeDirection").texture.name);
		Play("touch began 1200 650");
		Assert.True(Shown("UIMenus/PauseMenu"));
		Assert.True(Get<TweenRotation>("UIMenus/Camera").enabled);
		// Shift binds tighter than &, so this tests bit 1 << 8 = 256 of the mask; the pause hides
		// that layer from the main camera.
		Assert.Equal(0, Get<Camera>("Main Camera").cullingMask & 1 << 8);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void InPlayButtons()
	{
		StartLevel(1);
		Play("click UI Root/Buttons/Pause");
		Assert.True(Shown("UI Root/Menus/Pause"));
		Assert.True(Get<AudioSource>("Main Camera").mute);
		// 1 << 5 = 32, so layer 5 is hidden while paused.
		Assert.Equal(0, Get<Camera>("Main Camera").cullingMask & 1 << 5);
		Play("click UI Root/Menus/Pause/Buttons/Continue");
		Assert.False(Shown("UI Root/Menus/Pause"));
		Assert.True(Shown("UI Root/Buttons"));
		Assert.Equal(1, Time.timeScale);
		Play("click UI Root/Buttons/Camera");
		Assert.Equal(1, PlayerPrefs.GetInt("Camera"));
		Assert.Equal(75, Get<Camera>("Main Camera").fieldOfView);
		// Restart puts the truck back at its level start (1005, 0, -1100) from the origin and
		// resumes time.
		Play("move Scania 0 0 0", "click UI Root/Buttons/Pause", "click UI Root/Menus/Pause/Buttons/Restart");
		Assert.Equal(new Vector3(1005, 0, -1100), Find("Scania").transform.position);
		Assert.Equal(1, Time.timeScale);
		// Hitching, parking the trailer and holding for more than 2 seconds wins level 1; Next
		// loads level 2, whose truck starts at x 1010.
		Play("move Scania 1005 0 -1060.5", "move Trailer 970 0 -1121", "wait 2.1", "click UI Root/Menus/Success/Buttons/Next");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(new Vector3(1010, 0, -1100), Find("Scania").transform.position);
	}

	[Fact]
	public void TimeRunsOut()
	{
		StartLevel(1);
		Assert.Equal("70", Label("UI Root/Timer"));
		// The 70-second limit is passed at 71, which ends play, shows an interstitial and mutes
		// the sound.
		Assert.Contains("[ad] interstitial shown", Play("wait 71"));
		Assert.True(Shown("UI Root/Menus/TimeUp"));
		Assert.False(Shown("UI Root/Timer"));
		Assert.True(Get<AudioSource>("Main Camera").mute);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void HitchingTheTrailer()
	{
		StartLevel(1);
		// Reaching the trailer at z -1060.5 hitches it and snaps the truck to -1061. The trailer's
		// own marker goes away, the park spot's marker shows, and the camera pulls back from 10 to
		// 22.
		Play("move Scania 1005 0 -1060.5");
		Assert.Equal("Trailer", Get<CharacterJoint>("Scania").connectedBody.name);
		Assert.Equal(-1061, Find("Scania").transform.position.z);
		Assert.False(Get<Rigidbody>("Trailer").isKinematic);
		Assert.Null(Find("Trailer/Waypoint"));
		Assert.Equal(Waypoint.Display.Normal, Get<Waypoint>("ParkSpot/Waypoint").DisplayStyle);
		Assert.Equal(22, Get<CarCameras>("Main Camera").distance);
	}

	[Fact]
	public void ParkingShowsProgressThenSucceeds()
	{
		StartLevel(1, ("Signed", 1), ("Coins", 100));
		// A trailer in the spot without the truck hitched gives a warning, not progress.
		Play("move Trailer 970 0 -1121", "wait 0.04");
		Assert.True(Shown("UI Root/ParkWarning"));
		// With the trailer 3 units short of the spot centre (z -1118 against -1121), progress
		// reads 91 percent.
		Play("move Trailer 1005 0 -1070", "move Scania 1005 0 -1060.5", "move Trailer 970 0 -1118", "wait 0.04");
		Assert.Equal("% 91", Label("UI Root/ParkPercentage/Label"));
		Assert.Equal(0.91f, Get<UIProgressBar>("UI Root/ParkPercentage/Progress").value);
		// Leaving the spot, or its centre, within the two seconds loses the park.
		Play("move Trailer 970 0 -1121", "wait 0.04", "move Trailer 990 0 -1160", "wait 2.1");
		Assert.False(Shown("UI Root/Menus/Success"));
		Play("move Trailer 970 0 -1121", "wait 0.04", "move Trailer 972 0 -1121", "wait 2.1");
		Assert.False(Shown("UI Root/Menus/Success"));
		// A hold of 1.9 seconds is not enough; another 0.2 brings it to 2.1, past 2 seconds, and
		// the level succeeds.
		Play("move Trailer 970 0 -1121", "wait 1.9");
		Assert.False(Shown("UI Root/Menus/Success"));
		Play("wait 0.2");
		Assert.True(Shown("UI Root/Menus/Success"));
		Assert.Equal("star3", Get<UISprite>("UI Root/Menus/Success/Buttons/star").spriteName);
		// The stored 100 coins become 1100 after a three-star park.
		Assert.Equal(1100, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(3, PlayerPrefs.GetInt("Level1Star"));
		Assert.Equal(PlayerPrefs.GetInt("Score"), PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_SCORE"]);
		Assert.Equal(100, PlayGamesPlatform.Instance.achievements["YOUR_ACHIEVEMENT_ID_GET_3_STARS"]);
	}

	// Level 1 gives 70 s: half or more left gives three stars, a quarter two, less one; a stored
	// higher star count stays.
	[Theory]
	[InlineData(0, 0, "star3", 3)]
	[InlineData(35, 0, "star2", 2)]
	[InlineData(55, 0, "star1", 1)]
	[InlineData(55, 3, "star1", 3)]
	public void StarsFollowTheTimeLeft(int secondsFirst, int storedStar, string sprite, int star)
	{
		StartLevel(1, ("Level1Star", storedStar));
		// The 2.1-second hold counts against the clock. Waiting 35 first leaves 70 - 37.1 = 32.9
		// seconds, under half, so two stars. Waiting 55 leaves 12.9, under a quarter (17.5), so
		// one star.
		Play("wait " + secondsFirst, "move Scania 1005 0 -1060.5", "move Trailer 970 0 -1121", "wait 2.1");
		Assert.Equal(sprite, Get<UISprite>("UI Root/Menus/Success/Buttons/star").spriteName);
		Assert.Equal(star, PlayerPrefs.GetInt("Level1Star"));
	}

	[Fact]
	public void LastLevelOfTheCityHasNoNext()
	{
		// On level 20 there is no next level, so the Success menu has no Next button.
		StartLevel(20);
		Play("move Scania -260 0 -860.5", "move Trailer -290 0 -940", "wait 2.1");
		Assert.True(Shown("UI Root/Menus/Success"));
		Assert.Null(Find("UI Root/Menus/Success/Buttons/Next"));
	}

	[Fact]
	public void CrashingStopsPlay()
	{
		StartLevel(3);
		// The truck is moved onto the level 3 barrier at (990, 0, -1090).
		Assert.Contains("[ad] interstitial shown", Play("move Scania 990 0 -1090"));
		Assert.True(Shown("UI Root/Menus/Crash"));
		Assert.False(Shown("UI Root/Buttons"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TutorialHasNoTimerNorParkSpot()
	{
		// Level -1 is the tutorial, with no timer label, no park spot and no trailer marker.
		StartLevel(-1);
		Play("wait 1");
		Assert.Null(Get<UILabel>("UI Root/Timer"));
		Assert.Null(Find("ParkSpot"));
		Assert.Null(Find("Trailer/Waypoint"));
	}

	[Fact]
	public void WaypointMarkers()
	{
		StartLevel(1);
		Play("wait 0.06");
		Assert.True(Get<OnScreenWidget>("Trailer/Waypoint/OnScreen").Shown);
		Assert.False(Get<OffScreenWidget>("Trailer/Waypoint/OffScreen").Shown);
		// Before the hitch the park spot's marker is hidden, so its off-screen widget is inactive.
		Assert.False(Find("ParkSpot/Waypoint/OffScreen").activeSelf);
		Play("move Scania 1005 0 -1060.5", "wait 0.06");
		Assert.True(Get<OffScreenWidget>("ParkSpot/Waypoint/OffScreen").Shown);
		Assert.True(Find("ParkSpot/Waypoint/OffScreen/Arrow").activeSelf);
		// After the hitch the park spot is off screen, so its arrow shows, turned to a negative
		// rotation.
		Assert.True(Get<RotatableGUITexture>("ParkSpot/Waypoint/OffScreen/Arrow").Rotation < 0);
	}
}
