// One test a job of the game, through the example's scene, then the rules that the
// jobs rest on. The computer's gaps and blocks are random: a test holds whatever they roll.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Tests share the static scene, PlayerPrefs and Input, which is why the assembly runs them one at
/// a time.
/// </summary>
public class JobTests {

	/// <summary>
	/// A new temporary prefs path drops the in-memory settings, because the path setter clears
	/// them, so each test starts with no keys. One frame then runs every Start.
	/// </summary>
	static Scene Fresh () {
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".prefs");
		Scene s = new Scene ();
		s.Frame ();
		return s;
	}

	/// <summary>
	/// The heroes' x positions as Scene lays them out, used as click points.
	/// </summary>
	static float X (string hero) {
		return hero == "iron" ? 0.86f : -0.88f;
	}

	/// <summary>
	/// The hero picked on the menu, and the loading countdown over.
	/// </summary>
	static Scene Fight (string hero) {
		// The click lands on the hero's menu button, then 4.1 s (246 frames) are waited.
		Scene s = Fresh ();
		s.Click (hero == "iron" ? 0.5f : -0.5f, 2);
		s.Wait (4.1f);
		return s;
	}

	static int Count (string name) {
		return GameObject.scene.Count (g => g.name == name + "(Clone)");
	}

	static int Punches () {
		return Count ("iron punch") + Count ("spider punch");
	}

	/// <summary>
	/// Debug.Log writes to Console, so output is captured here. The finally block restores the
	/// console even when an assertion inside act throws.
	/// </summary>
	static string Log (Action act) {
		StringWriter log = new StringWriter ();
		TextWriter screen = Console.Out;
		Console.SetOut (log);
		try {
			act ();
		}
		finally {
			Console.SetOut (screen);
		}
		return log.ToString ();
	}

	[Fact]
	public void MenuStartKeepsASavedLevelAboveOne () {
		Fresh ();
		string saved = PlayerPrefs.path;
		PlayerPrefs.SetInt ("level", 2);
		PlayerPrefs.SetInt ("new1", 1);
		PlayerPrefs.Save ();
		// Setting the same path drops memory, so the saved file is read back as on a restart.
		PlayerPrefs.path = saved;
		Scene s = new Scene ();
		s.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("new1"));
		s.Click (0.5f, 2);
		s.Wait (4.1f);
		Assert.Equal ("Level:2", Scene.Text (s.levelLabel));
		// Fight builds a fresh Scene with empty prefs, where the level starts at 1.
		Assert.Equal ("Level:1", Scene.Text (Fight ("iron").levelLabel));
	}

	static void Picks (string hero, string before, bool tap) {
		Scene s = Fresh ();
		PlayerPrefs.SetInt ("level", 3);
		PlayerPrefs.SetInt ("telos", 1);
		PlayerPrefs.SetString ("poios", before);
		if (tap)
			s.Tap (hero == "iron" ? 0.5f : -0.5f, 2);
		else
			s.Click (hero == "iron" ? 0.5f : -0.5f, 2);
		Assert.Equal (hero, PlayerPrefs.GetString ("poios"));
		Assert.Equal (1, PlayerPrefs.GetInt ("new1"));
		// The saved level survives only when the same hero is picked again.
		Assert.Equal ("Level:" + (before == hero ? 3 : 1), Scene.Text (s.levelLabel));
		Assert.Equal (hero == "iron" ? 1 : 0, PlayerPrefs.GetInt ("telos"));
		Assert.True (s.loading.activeSelf);
		Assert.False (s.menu.activeSelf);
	}

	/// <summary>
	/// Each hero is picked once by click and once by tap, once over the same earlier pick and once
	/// over the other.
	/// </summary>
	[Theory]
	[InlineData ("spider", false)]
	[InlineData ("iron", true)]
	public void PickTheIronHero (string before, bool tap) {
		Picks ("iron", before, tap);
	}

	[Theory]
	[InlineData ("iron", true)]
	[InlineData ("spider", false)]
	public void PickTheSpiderHero (string before, bool tap) {
		Picks ("spider", before, tap);
	}

	[Fact]
	public void LoadingCountsDownThenStartsTheFight () {
		Scene s = Fresh ();
		s.Click (0.5f, 2);
		string log = Log (() => {
			foreach (string dots in new[] { "", ".", "..", "..." }) {
				// The first wait is 0.5 s and each dot follows 1 s later. The 0.6 s below brings
				// the total to 4.1 s.
				s.Wait (dots == "" ? 0.5f : 1);
				Assert.Equal ("Loading" + dots, Scene.Text (s.loading));
			}
		});
		Assert.Single (Regex.Matches (log, "Interstitial ad shown"));
		Assert.Equal (0, PlayerPrefs.GetInt ("start"));
		s.Wait (0.6f);
		Assert.Equal (1, PlayerPrefs.GetInt ("start"));
		Assert.True (s.fight.activeSelf);
		Assert.False (s.loading.activeSelf);
		// Zero iron stamina during the fight sends the scene back to loading within 0.5 s.
		PlayerPrefs.SetFloat ("staminairon", 0);
		s.Wait (0.5f);
		Assert.True (s.loading.activeSelf);
		Assert.Equal ("Loading", Scene.Text (s.loading));
	}

	[Fact]
	public void TheRoundClockRunsOutAgainstTheLowerStamina () {
		Scene s = Fight ("iron");
		Assert.Equal ("0:59", Scene.Text (s.clock));
		Assert.Equal ("Level:1", Scene.Text (s.levelLabel));
		// No computer this round: both stamina stay at 0.1, a tie, which iron loses.
		PlayerPrefs.SetInt ("start", 0);
		// 50.5 s takes the clock from 0:59 to 0:09, and the 9.5 s after that ends the 60-second
		// round.
		s.Wait (50.5f);
		Assert.Equal ("0:09", Scene.Text (s.clock));
		s.Wait (9.5f);
		Assert.Equal (2, s.ironLives.Count (g => g.activeSelf));
		Assert.Equal (3, s.spiderLives.Count (g => g.activeSelf));
		Assert.Equal (0, PlayerPrefs.GetInt ("start"));
		Assert.True (s.loading.activeSelf);
		s.Wait (4.1f);
		PlayerPrefs.SetInt ("start", 0);
		// A lower spider stamina makes spider lose the second round. Both stamina values are back
		// at 0.1 afterwards.
		PlayerPrefs.SetFloat ("staminaspider", 0.05f);
		s.Wait (60);
		Assert.Equal (2, s.spiderLives.Count (g => g.activeSelf));
		Assert.Equal (2, s.ironLives.Count (g => g.activeSelf));
		Assert.Equal (0.1f, PlayerPrefs.GetFloat ("staminaspider"));
		Assert.Equal (0.1f, PlayerPrefs.GetFloat ("staminairon"));
	}

	[Fact]
	public void TheThirdKnockOutBringsTheLivesBackAndRaisesTheLevel () {
		Scene s = Fight ("iron");
		// Two knockouts take the lives to 2 and then 1, and the third restores all 3. The first
		// life stays active throughout.
		foreach (int lives in new[] { 2, 1, 3 }) {
			PlayerPrefs.SetFloat ("staminairon", 0);
			s.Frame ();
			Assert.Equal (lives, s.ironLives.Count (g => g.activeSelf));
			Assert.True (s.ironLives[0].activeSelf);
			Assert.Equal (0.1f, PlayerPrefs.GetFloat ("staminairon"));
		}
		Assert.Equal (2, PlayerPrefs.GetInt ("level"));
		string log = Log (() => {
			PlayerPrefs.SetFloat ("staminaspider", 0);
			s.Frame ();
		});
		Assert.Equal (2, s.spiderLives.Count (g => g.activeSelf));
		Assert.Contains ("Interstitial ad shown", log);
	}

	[Fact]
	public void APlayerPunchSwingsTheHandAndTakesStaminaWhereItLands () {
		Scene s = Fight ("iron");
		Vector3 rest = s.ironHand.transform.position;
		// The mouse is driven by hand so the hand's position can be checked between press and
		// release.
		Input.mousePosition = new Vector3 (X ("iron"), 0.69f, 0);
		Input.mouseDown = true;
		s.Frame ();
		Input.mouseDown = false;
		Assert.NotEqual (rest, s.ironHand.transform.position);
		Input.mouseUp = true;
		s.Frame ();
		Input.mouseUp = false;
		Assert.Equal (rest, s.ironHand.transform.position);
		Assert.Equal (1, Count ("iron punch"));
		// The computer may block a punch, and its shield stays up for 2 s.
		for (int i = 0; i < 1500 && PlayerPrefs.GetFloat ("staminaspider") == 0.1f; i++)
			if (Count ("iron punch") == 0)
				s.Click (X ("iron"), 0.69f);
			else
				s.Frame ();
		// One landed punch takes 0.1 down to 0.096.
		Assert.Equal (0.096f, PlayerPrefs.GetFloat ("staminaspider"), 5);
		Assert.Equal (1, PlayerPrefs.GetInt ("ironbounies"));
		Assert.Equal (1, PlayerPrefs.GetInt ("spiderhead"));
	}

	[Fact]
	public void SpiderPunchesLaunchOnTheSpidersOwnFlag () {
		Scene s = Fresh ();
		s.Click (-0.5f, 2);
		// Still loading: the computer does not block yet.
		s.Click (X ("spider"), 0.65f);
		Assert.Equal (1, Count ("spider punch"));
		s.Wait (1.5f);
		// After 1.5 s the punch has landed: iron's stamina is 0.096.
		Assert.Equal (0.096f, PlayerPrefs.GetFloat ("staminairon"), 5);
		s.Wait (3);
		// After that, 180 frames pass without a spider punch appearing while no click is made, and
		// spider's stamina still falls.
		for (int i = 0; i < 180; i++) {
			s.Frame ();
			Assert.Equal (0, Count ("spider punch"));
		}
		Assert.True (PlayerPrefs.GetFloat ("staminaspider") < 0.1f);
	}

	[Fact]
	public void APlayerShieldAbsorbsTheComputersPunches () {
		Scene s = Fight ("spider");
		// Four double taps 1.5 s apart cover 6 s, and no punch gets through.
		for (int i = 0; i < 4; i++) {
			s.Tap2 ();
			Assert.True (Count ("amyna spiderman") > 0);
			s.Wait (1.5f);
		}
		Assert.Equal (0.1f, PlayerPrefs.GetFloat ("staminaspider"));
		s.Wait (3);
		Assert.True (PlayerPrefs.GetFloat ("staminaspider") < 0.1f);
		// Two fingers held for a second raise one shield, not one a frame.
		foreach (string hero in new[] { "iron", "spider" }) {
			s = Fight (hero);
			Touch held = new Touch ();
			// One frame with both fingers Began, then 60 frames Stationary.
			Input.touches = new Touch[] { held, held };
			s.Frame ();
			held.phase = TouchPhase.Stationary;
			Input.touches = new Touch[] { held, held };
			s.Wait (1);
			Input.touches = new Touch[0];
			Assert.Equal (1, Count (hero == "iron" ? "amyna iron man" : "amyna spiderman"));
		}
	}

	[Theory]
	[InlineData ("iron", "amyna spiderman")]
	[InlineData ("spider", "amyna iron man")]
	public void TheComputerPunchesOnceTheFightStartsAndMayBlock (string hero, string shield) {
		Scene s = Fresh ();
		s.Click (hero == "iron" ? 0.5f : -0.5f, 2);
		// At 3.9 s there are still no punches. The 3 s after that let one land on the player.
		s.Wait (3.9f);
		Assert.Equal (0, Punches ());
		s.Wait (3);
		Assert.True (PlayerPrefs.GetFloat ("stamina" + hero) < 0.1f);
		// Punches up to 200 times, 0.1 s apart, until a shield copy of the computer's appears.
		for (int i = 0; i < 200 && Count (shield) == 0; i++) {
			s.Click (X (hero), 0.66f);
			s.Wait (0.1f);
		}
		Assert.True (Count (shield) > 0);
	}

	[Fact]
	public void AHitHeadRecoilsBackToItsRestPoseUnlessTheStreakIsLong () {
		Scene s = Fresh ();
		// Each entry holds the head, its hit flag, the streak key and the streak value at which
		// the head stays still.
		var heads = new[] { (s.ironHead, "ironhead", "spiderbounies", 8), (s.spiderHead, "spiderhead", "ironbounies", 6) };
		foreach (var (head, flag, streak, limit) in heads) {
			Vector3 position = head.transform.position;
			Quaternion rotation = head.transform.rotation;
			PlayerPrefs.SetInt (flag, 1);
			// After 0.2 s the head is displaced; by 0.55 s it is back and its flag is 0.
			s.Wait (0.2f);
			Assert.NotEqual (position, head.transform.position);
			s.Wait (0.35f);
			Assert.Equal (position, head.transform.position);
			Assert.Equal (rotation, head.transform.rotation);
			Assert.Equal (0, PlayerPrefs.GetInt (flag));
			PlayerPrefs.SetInt (streak, limit);
			PlayerPrefs.SetInt (flag, 1);
			s.Wait (0.2f);
			Assert.Equal (position, head.transform.position);
		}
	}

	[Fact]
	public void ShieldsAndMissedPunchesExpire () {
		Scene s = Fresh ();
		s.Tap2 ();
		Assert.Equal (1, Count ("amyna iron man"));
		// Tap2's own frame plus 1.9 s is still inside 2 s, and 0.2 s more passes it.
		s.Wait (1.9f);
		Assert.Equal (1, Count ("amyna iron man"));
		s.Wait (0.2f);
		Assert.Equal (0, Count ("amyna iron man"));
		// With iron's box inactive, Active leaves it out, so the spider punch meets nothing and
		// lasts just past 5 s.
		s.iron.SetActive (false);
		s.Click (X ("spider"), 0.65f);
		s.Wait (4.9f);
		Assert.Equal (1, Count ("spider punch"));
		s.Wait (0.2f);
		Assert.Equal (0, Count ("spider punch"));
	}

	[Fact]
	public void EachBarIsAsWideAsItsHerosStamina () {
		Scene s = Fresh ();
		PlayerPrefs.SetFloat ("staminairon", 0.05f);
		PlayerPrefs.SetFloat ("staminaspider", 0.07f);
		s.Frame ();
		// Each bar's x scale equals its hero's stamina.
		Assert.Equal (0.05f, s.ironBar.transform.localScale.x);
		Assert.Equal (0.07f, s.spiderBar.transform.localScale.x);
	}

	[Fact]
	public void TheHintGoesFourSecondsIntoTheFight () {
		Scene s = Fight ("iron");
		Assert.Equal ("Double Tap for Defence\nSingle Tap for Attack", Scene.Text (s.hint));
		// Fight has already waited 4.1 s, so 3.8 s more keeps the hint and 4.1 s removes it. The
		// bool is false once it has been destroyed.
		s.Wait (3.8f);
		Assert.True (s.hint);
		s.Wait (0.3f);
		Assert.False (s.hint);
	}

	[Fact]
	public void TheBackdropFollowsTheLevelAndTheLevelWrapsAfterFive () {
		Scene s = Fresh ();
		SpriteRenderer art = (SpriteRenderer)s.backdrop.GetComponent (typeof(SpriteRenderer));
		for (int level = 1; level <= 5; level++) {
			PlayerPrefs.SetInt ("level", level);
			s.Frame ();
			Assert.Equal ("backdrop " + level, art.sprite.name);
			Assert.Equal (level, PlayerPrefs.GetInt ("level"));
		}
		// A level of 0 or 6 is set back to 1.
		foreach (int level in new[] { 0, 6 }) {
			PlayerPrefs.SetInt ("level", level);
			s.Frame ();
			Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		}
	}

	[Fact]
	public void EachRaiseShowsAnInterstitialAndRequestsTheNext () {
		Scene s = Fresh ();
		string log = Log (() => {
			s.Frame ();
			// Each time new3 is set, one interstitial is shown.
			PlayerPrefs.SetInt ("new3", 1);
			s.Wait (0.1f);
			PlayerPrefs.SetInt ("new3", 1);
			s.Frame ();
		});
		Assert.Equal (2, Regex.Matches (log, "Interstitial ad shown").Count);
	}

	[Fact]
	public void CachedAdsGoThroughTheActivityUntilTheBackdropIsDisabled () {
		Scene s = Fresh ();
		sprite backdrop = (sprite)s.backdrop.GetComponent (typeof(sprite));
		// The private ads field is read by reflection. A first play leaves it set, and a second
		// clears it.
		FieldInfo ads = typeof(sprite).GetField ("ads", BindingFlags.Instance | BindingFlags.NonPublic);
		string log = Log (() => {
			s.Do ("send backdrop cache");
			Assert.True ((bool)ads.GetValue (backdrop));
			s.Do ("send backdrop play");
			Assert.True ((bool)ads.GetValue (backdrop));
			s.Do ("send backdrop play");
			Assert.False ((bool)ads.GetValue (backdrop));
			s.backdrop.SetActive (false);
			// Once the backdrop is inactive, cache leaves the field cleared.
			s.backdrop.SendMessage ("cache");
			Assert.False ((bool)ads.GetValue (backdrop));
		});
		Assert.Contains ("interstitial displayed", log);
		Assert.Contains ("no interstitial cached", log);
	}

	[Fact]
	public void EveryScreenKeepsAwakeAndEscapeDoesNothing () {
		// sleepTimeout is reset before each screen so that every screen is seen setting NeverSleep
		// again.
		Screen.sleepTimeout = 0;
		Scene s = Fresh ();
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		string before = s.Show ();
		Input.keyDown = KeyCode.Escape;
		s.Frame ();
		Input.keyDown = KeyCode.None;
		Assert.Equal (before, s.Show ());
		Screen.sleepTimeout = 0;
		s.Click (0.5f, 2);
		s.Frame ();
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Screen.sleepTimeout = 0;
		s.Wait (4.1f);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
	}

	[Fact]
	public void TheMenuHandMovesOnlyWhileTheMenuShows () {
		Scene s = Fresh ();
		float x = s.menuHand.transform.position.x;
		s.Wait (0.5f);
		// 30 frames move the menu hand 0.3 in x.
		Assert.Equal (x + 0.3f, s.menuHand.transform.position.x, 4);
		s.Click (0.5f, 2);
		x = s.menuHand.transform.position.x;
		s.Wait (0.5f);
		Assert.Equal (x, s.menuHand.transform.position.x);
	}

	[Fact]
	public void StreaksCountInThreeSecondWindows () {
		Scene s = Fresh ();
		PlayerPrefs.SetInt ("ironbounies", 5);
		PlayerPrefs.SetInt ("spiderbounies", 5);
		// A streak of 5 stays at 2.5 s and is cleared by 3.1 s.
		s.Wait (2.5f);
		Assert.Equal (5, PlayerPrefs.GetInt ("ironbounies"));
		Assert.Equal (5, PlayerPrefs.GetInt ("spiderbounies"));
		s.Wait (0.6f);
		Assert.Equal (0, PlayerPrefs.GetInt ("ironbounies"));
		Assert.Equal (0, PlayerPrefs.GetInt ("spiderbounies"));
	}
}
