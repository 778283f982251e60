using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PelderixAdSdk;
using UnityEngine;
using Xunit;

// The stand-in engine is static state.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test loads the start's own scenes and drives them with its commands or the engine's frames.
public class GameTests
{
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		System.Console.SetOut (output);
		// This clears the prefs in memory only; values saved to the file by an earlier test are
		// dropped here.
		PlayerPrefs.DeleteAll ();
	}

	static void Start (int level, bool ads = false)
	{
		Program.Start (ads, level);
		Engine.Frame ();
	}

	static bool Shown (string name)
	{
		// GameObject.Find sees only active objects, so an object hidden with SetActive(false)
		// counts as not shown.
		return GameObject.Find (name) != null;
	}

	static bool DialogDrawn ()
	{
		// GUI.drawn holds only the last frame's draws, and the rate-us dialog draws a box, so this
		// checks the latest frame.
		return GUI.drawn.Any (d => d.Key.StartsWith ("box "));
	}

	[Fact]
	public void PlayLoadsTheLevelPickerUnlessTheDrivingStylePanelIsOpen ()
	{
		Start (0);
		Program.Command ("click Settings");
		// The open panel blocks Button clicks, so Play neither loads level 1 nor plays the touch
		// sound until Tilt closes the panel.
		Program.Command ("click PlayButton");
		Assert.Equal (0, Application.loadedLevel);
		Assert.DoesNotContain ("sound: sound_touch", output.ToString ());
		Program.Command ("click Tilt");
		Program.Command ("click PlayButton");
		Assert.Contains ("sound: sound_touch", output.ToString ());
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void DrivingStyleIsSavedFromThePanel ()
	{
		Start (0);
		Program.Command ("click Settings");
		Assert.True (Shown ("Tilt"));
		Program.Command ("click Tilt");
		Assert.Equal (1, PlayerPrefs.GetInt ("steering"));
		Assert.False (Shown ("Tilt"));
		Program.Command ("click Settings");
		Program.Command ("click Steering");
		Assert.Equal (0, PlayerPrefs.GetInt ("steering"));
	}

	[Fact]
	public void MusicButtonMutesAndBringsTheMusicBack ()
	{
		Start (0);
		Program.Command ("click MusicButton");
		Assert.Equal (0, GameObject.Find ("MainMenu").GetComponent<AudioSource> ().volume);
		Assert.Equal ("OnImage", GameObject.Find ("MusicButton").GetComponent<SpriteRenderer> ().sprite.name);
		Program.Command ("click MusicButton");
		Assert.Equal (1, GameObject.Find ("MainMenu").GetComponent<AudioSource> ().volume);
		Assert.Equal ("OffImage", GameObject.Find ("MusicButton").GetComponent<SpriteRenderer> ().sprite.name);
	}

	[Fact]
	public void RateUsShowsOnceAndSureOpensTheStore ()
	{
		// With rateus at 2 the dialog appears at start and the count is stored as 0.
		PlayerPrefs.SetInt ("rateus", 2);
		Start (0);
		Assert.True (DialogDrawn ());
		Assert.Equal (0, PlayerPrefs.GetInt ("rateus"));
		// 750,360 lies inside the Later rect (x 660 to 840, y 330 to 390), and 530,360 lies inside
		// the Sure rect (x 440 to 620). The y of 360 is the same whether it is counted from the
		// top or the bottom of the 720-high screen.
		Program.Command ("click 750 360");
		Assert.False (DialogDrawn ());
		Program.Command ("click PlayButton");
		Assert.Equal (1, Application.loadedLevel);

		PlayerPrefs.SetInt ("rateus", 2);
		Start (0);
		Program.Command ("click 530 360");
		// Sure stores -1, and the later Start draws no dialog.
		Assert.Equal (-1, PlayerPrefs.GetInt ("rateus"));
		Assert.Contains ("open URL: market://details?id=" + AdNetworkID_Android.PACKAGE_NAME, output.ToString ());
		Start (0);
		Assert.False (DialogDrawn ());
	}

	[Fact]
	public void LevelPickerKeepsLockedLevelsLockedAndLoadsTheChosenOne ()
	{
		Start (1);
		// With no progress stored, levels reads 1, so only the first level is unlocked.
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		Assert.False (Shown ("Lock1"));
		Assert.True (Shown ("Lock2"));
		Program.Command ("click Level6");
		Assert.True (Shown ("LevelLockedDialogue"));
		Assert.False (Shown ("Back"));
		Program.Command ("click CloseDialogue");
		Assert.False (Shown ("LevelLockedDialogue"));
		Assert.True (Shown ("Back"));
		Program.Command ("click VideoButton");
		Assert.Contains ("MelrovikAds: showVideoAd", output.ToString ());
		Program.Command ("click Level1");
		Assert.Equal (4, PlayerPrefs.GetInt ("level"));
		Assert.Contains ("shown: Loading", output.ToString ());
		Assert.Equal (2, Application.loadedLevel);

		Start (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("levels"));
		Program.Command ("click Back");
		Assert.Equal (0, Application.loadedLevel);
	}

	static float TimeBarWidth ()
	{
		return GUI.drawn.Single (d => d.Key == "texture timebar").Value.width;
	}

	[Fact]
	public void TimeBarEndsTheGameOnceAfterSixtySeconds ()
	{
		Start (2);
		// Assert.Single makes sure the game over is reported once, not again on every frame after
		// time runs out.
		float full = TimeBarWidth ();
		Engine.Run (59);
		Assert.DoesNotContain ("game over", output.ToString ());
		Assert.True (TimeBarWidth () < full);
		Engine.Run (2);
		Assert.Single (Regex.Matches (output.ToString (), "game over, crash 2"));
	}

	[Fact]
	public void TimerLeavesPausesOutStopsWhenResetAndTakesPenalties ()
	{
		Start (2);
		GameTimer timer = GameObject.Find ("GamePlay").GetComponent<GameTimer> ();
		Engine.Run (2);
		timer.Pause ();
		Engine.Run (5);
		timer.Resume ();
		Engine.Run (1);
		// The 2 s before the pause and the 1 s after it count, but the 5 paused seconds don't,
		// giving 3.
		Assert.Equal (3, timer.GetElapsedTime ());
		timer.Increment (100);
		Assert.Equal (0, timer.GetElapsedTime ());
		Engine.Run (61);
		Assert.DoesNotContain ("game over", output.ToString ());
		Start (2);
		timer = GameObject.Find ("GamePlay").GetComponent<GameTimer> ();
		Engine.Run (1);
		// After 1 s, Decrement(5) gives 6 s elapsed. Only 54 more seconds reach the 60-second
		// limit, so running 55 ends the game.
		timer.Decrement (5);
		Assert.Equal (6, timer.GetElapsedTime ());
		Engine.Run (55);
		Assert.Contains ("game over, crash 2", output.ToString ());
	}

	[Fact]
	public void LightFadesInAndStopsAtNineTenths ()
	{
		Start (2);
		Light light = GameObject.Find ("Light").GetComponent<Light> ();
		// The intensity is 0.001 after one frame and 0.002 after two. At that rate, 20 more
		// seconds (1200 frames) would pass 1.2, so the range check proves it stops at 0.9.
		Assert.Equal (0.001f, light.intensity, 5);
		Engine.Frame ();
		Assert.Equal (0.002f, light.intensity, 5);
		Engine.Run (20);
		Assert.InRange (light.intensity, 0.9f, 0.901f);
	}

	[Fact]
	public void CarsDriveStopWhenBlockedAndGoAtDestroyOrTrigger ()
	{
		Start (2);
		Taffic taffic = GameObject.Find ("Main Camera").GetComponent<Taffic> ();
		Assert.True (taffic.condition);
		Assert.True (GameObject.Find ("CarClear").transform.position.z > 0);
		Engine.Run (4);
		float stop = GameObject.Find ("CarBlocked").transform.position.z;
		Engine.Run (1);
		// An unchanged z over a further second shows that CarBlocked has stopped.
		Assert.Equal (stop, GameObject.Find ("CarBlocked").transform.position.z);
		Assert.True (stop < 19);
		Assert.False (taffic.condition);
		Assert.False (Shown ("CarToDestroy"));
		Assert.False (Shown ("CarThroughTrigger"));
		Assert.True (Shown ("CarClear"));
	}

	[Fact]
	public void AdsMenuFallsBackToTheSdkInterstitialAndTellsItOfExitAndQuit ()
	{
		// The SDK stub's flag is static, so an earlier test may already have set it.
		MelrovikAds.melrovikAdsSdk_initialized = false;
		PlayerPrefs.SetInt ("ChartBoastPart", 1);
		Start (0, true);
		Assert.Contains ("MelrovikAds: getInterestitial MainMenu", output.ToString ());
		Assert.Equal (0, PlayerPrefs.GetInt ("ChartBoastPart"));
		Assert.True (MelrovikAds.melrovikAdsSdk_initialized);
		Program.Command ("key Escape");
		Assert.Contains ("MelrovikAds: getExitAd MainMenu", output.ToString ());
		// Engine.Send calls OnApplicationQuit on every started script of the active objects.
		Engine.Send ("OnApplicationQuit");
		Assert.Contains ("MelrovikAds: onApplicationQuit", output.ToString ());
	}

	[Fact]
	public void MoreOpensThePublishersOtherApps ()
	{
		Start (0);
		Program.Command ("click MoreButton");
		Assert.Contains ("open URL: " + AdNetworkID_Android.MORE_APPS_URL, output.ToString ());
	}

	[Fact]
	public void AdsMenuShowsRateUsAndPlayLoadsTheLevelPicker ()
	{
		PlayerPrefs.SetInt ("rateus", 2);
		Start (0, true);
		Assert.True (DialogDrawn ());
		Program.Command ("click 530 360");
		Assert.Equal (-1, PlayerPrefs.GetInt ("rateus"));
		Program.Command ("click PlayButton");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void PauseReachesTheAdSdk ()
	{
		Start (0, true);
		Program.Command ("pause");
		Assert.Contains ("MelrovikAds: onApplicationPause True", output.ToString ());
	}
}
