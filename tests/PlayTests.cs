// The jobs, played through the example's scenes with its commands. The engine stand-in's state
// is static, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class PlayTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so every test sets the builder before its own
	/// Engine.Load.
	/// </summary>
	public PlayTests () {
		Engine.builder = Host.Build;
	}

	/// <summary>
	/// A name not in the scene makes Find give null, and reading its renderer then throws.
	/// </summary>
	static bool Shown (string name) {
		return GameObject.Find (name).renderer.enabled;
	}

	/// <summary>
	/// The saved picks are static and outlive a test, so all five keys are written each time.
	/// </summary>
	static void Prefs (string puppy, string cap = "", string optic = "", string ribbon = "", string toy = "") {
		PlayerPrefs.SetString ("puppy", puppy);
		PlayerPrefs.SetString ("Cap", cap);
		PlayerPrefs.SetString ("Optic", optic);
		PlayerPrefs.SetString ("Ribbon", ribbon);
		PlayerPrefs.SetString ("Toy", toy);
	}

	/// <summary>
	/// Do's printed lines are dropped; the tests check state directly.
	/// </summary>
	static void Play (params string[] commands) {
		foreach (string c in commands) {
			Host.Do (c);
		}
	}

	[Fact]
	public void TitleShowsTheAdOnceAndPlayLeadsToSelection () {
		StringWriter output = new StringWriter ();
		TextWriter stdout = Console.Out;
		// Console output is captured to count ad lines and restored before the asserts, so a
		// failing assert can't leave it redirected.
		Console.SetOut (output);
		Engine.Load ("main");
		Play ("wait 1", "tap btnPlay");
		Console.SetOut (stdout);
		Assert.Equal ("puppySelection", Engine.level);
		// Exactly one ad line over the whole second of waiting and the tap.
		Assert.Single (output.ToString ().Split ('\n'), l => l.Trim () == "ad shown");
	}

	[Fact]
	public void PuppyChoiceShowsItsTickAndNext () {
		Prefs ("");
		Engine.Load ("puppySelection");
		// With no puppy saved, btnNext starts hidden with no box, so this tap changes nothing.
		Play ("tap btnNext");
		Assert.Equal ("puppySelection", Engine.level);
		Assert.False (Shown ("btnNext"));
		Play ("tap btnPuppy2");
		Assert.Equal ("2", PlayerPrefs.GetString ("puppy"));
		Assert.True (Shown ("tickPuppy2") && Shown ("btnNext"));
		Assert.False (Shown ("tickPuppy1"));
		Play ("tap btnPre");
		Assert.Equal ("main", Engine.level);
	}

	[Fact]
	public void WashingGoesFromShampooToSpongeToShower () {
		Engine.Load ("puppySelection");
		// The first two taps reach puppyWash; there btnSpongAnim and btnNext start hidden and the
		// wash controller ignores hidden buttons, so no sponge appears and the level stays.
		Play ("tap btnPuppy2", "tap btnNext", "tap btnSpongAnim", "tap btnNext");
		Assert.Equal ("puppyWash", Engine.level);
		Assert.False (GameObject.Find ("sponge(Clone)"));
		// The pointer rests on shampoo-pos for 3 s: 1 s from the move and 2 s of waiting.
		Play ("move shampoo-pos", "wait 2");
		Assert.Equal (10, Engine.scene.Count (o => o.name == "bubble(Clone)"));
		Assert.False (GameObject.Find ("shampoo"));
		Assert.True (Shown ("btnSpongAnim"));
		Play ("tap btnSpongAnim");
		// Nine round trips of the sponge from the foam to showerAnim; the asserts expect them to
		// raise the foam to Jhag-10.
		for (int i = 0; i < 9; i++) {
			Play ("move Jhag-1", "move showerAnim");
		}
		Assert.True (Shown ("Jhag-10"));
		Assert.False (Shown ("Jhag-9") || Shown ("Jhag-1") || Shown ("showerAnim"));
		Play ("move Jhag-1");
		Assert.False (GameObject.Find ("sponge(Clone)"));
		Assert.True (Shown ("showerAnim"));
		// Each drop that touches Jhag-1 takes the foam back one frame (Drop.cs); the asserts
		// expect Jhag-1 back within the 0.5 s after the tap.
		Play ("tap showerAnim");
		Assert.False (GameObject.Find ("shower(Clone)"));
		Assert.True (Shown ("Jhag-1") && Shown ("puppy2b") && Shown ("btnNext"));
		Assert.False (Shown ("Jhag-10") || Shown ("Jhag-2") || Shown ("puppy1b"));
		Play ("tap btnNext");
		Assert.Equal ("puppyDrayer", Engine.level);
	}

	[Fact]
	public void PuppyBlinksFromThreeToThreeAndAHalfSecondsUnlessADropIsOut () {
		Prefs ("2");
		Engine.Load ("puppyWash");
		// A bare object named like a drop clone, with no box or script, counts as a drop in the
		// scene; 3.2 s is 160 steps.
		Engine.scene.Add (new GameObject ("droper(Clone)"));
		Host.Run (3.2f);
		Assert.False (Shown ("eye-lid2"));
		// Destroy removes the object at the end of the next step; five steps later eye-lid2 is
		// shown.
		UnityEngine.Object.Destroy (GameObject.Find ("droper(Clone)"));
		Host.Run (0.1f);
		Assert.True (Shown ("eye-lid2"));
		Assert.False (Shown ("eye-lid1"));
		Host.Run (0.3f);
		Assert.False (Shown ("eye-lid2"));
	}

	[Fact]
	public void DryingTakesTwentyRubsWithThePressedDryer () {
		Prefs ("2");
		Engine.Load ("puppyDrayer");
		// Tapping the button takes it away; twenty rubs before the dryer is tapped count for
		// nothing.
		Play ("tap btnDrayer");
		Assert.False (GameObject.Find ("btnDrayer"));
		for (int i = 0; i < 20; i++) {
			Play ("move Puppy", "move drayer_pos");
		}
		Assert.False (Shown ("btnNext"));
		// After the dryer clone is tapped, 19 rubs leave Next hidden, and the 20th move onto Puppy
		// finishes the drying.
		Play ("tap drayer(Clone)");
		for (int i = 0; i < 19; i++) {
			Play ("move Puppy", "move drayer_pos");
		}
		Assert.False (Shown ("btnNext"));
		Play ("move Puppy");
		Assert.False (GameObject.Find ("drayer(Clone)"));
		Assert.True (Shown ("btnNext") && Shown ("puppy2b"));
		Assert.False (Shown ("puppy1b"));
		Play ("wait 1");
		Assert.True (GameObject.Find ("firework(Clone)"));
		Play ("tap btnNext");
		Assert.Equal ("puppyCap", Engine.level);
	}

	[Fact]
	public void DryerStaysOnScreenWithThePointerAtACorner () {
		Prefs ("1");
		Engine.Load ("puppyDrayer");
		Play ("tap btnDrayer", "tap drayer(Clone)");
		// The top-right pixel (800, 480) is world (4, 2.4), so a dryer with extents 0.4 should
		// stop at (3.6, 2.0), inside the screen.
		Input.mousePosition = new Vector3 (Screen.width, Screen.height, 0f);
		Host.Run (1f);
		GameObject dryer = GameObject.Find ("drayer(Clone)");
		Assert.Equal (4f - dryer.renderer.bounds.extents.x, dryer.transform.position.x, 3);
		Assert.Equal (2.4f - dryer.renderer.bounds.extents.y, dryer.transform.position.y, 3);
	}

	[Fact]
	public void CapPickIsSavedShownAndReplaced () {
		Prefs ("1");
		Engine.Load ("puppyCap");
		// Next is still hidden, and the cap script ignores a hidden Next.
		Play ("tap btnNext");
		Assert.Equal ("puppyCap", Engine.level);
		// Only the last character of item2 is saved, as Caproom shows.
		Play ("tap item2");
		Assert.Equal ("2", PlayerPrefs.GetString ("Cap"));
		Assert.True (Shown ("cap2") && Shown ("message2") && Shown ("puppy2a") && Shown ("btnNext"));
		Play ("tap item6");
		Assert.Equal ("6", PlayerPrefs.GetString ("Cap"));
		Assert.True (Shown ("cap6") && Shown ("message6"));
		Assert.False (Shown ("cap2") || Shown ("message2"));
		Play ("tap btnNext");
		Assert.Equal ("puppyOptic", Engine.level);
	}

	[Fact]
	public void ToyPickIsSavedShownAndReplaced () {
		Prefs ("2", "1", "2", "3");
		Engine.Load ("puppyToy");
		// 0.1 s is five steps, enough for Start to show the saved cap, glasses and ribbon.
		Play ("wait 0.1");
		Assert.True (Shown ("cap1") && Shown ("optic2") && Shown ("ribbon3") && Shown ("puppy1b"));
		Play ("tap btnNext");
		Assert.Equal ("puppyToy", Engine.level);
		Play ("tap item4");
		Assert.Equal ("4", PlayerPrefs.GetString ("Toy"));
		Assert.True (Shown ("toy4") && Shown ("message4") && Shown ("puppy2b"));
		Play ("tap item1");
		Assert.Equal ("1", PlayerPrefs.GetString ("Toy"));
		Assert.True (Shown ("toy1") && Shown ("message1"));
		Assert.False (Shown ("toy4") || Shown ("message4"));
		Play ("tap btnNext");
		Assert.Equal ("gameOver", Engine.level);
		Assert.True (Shown ("toy1") && Shown ("ribbon3"));
	}

	[Fact]
	public void GlassesAndRibbonPicksAreSavedAndShown () {
		Prefs ("1", "3");
		Engine.Load ("puppyOptic");
		Play ("wait 0.1");
		Assert.True (Shown ("cap3"));
		Assert.False (Shown ("cap1"));
		Play ("tap btnNext");
		Assert.Equal ("puppyOptic", Engine.level);
		// Tapping the hidden Next leaves Optic unsaved.
		Assert.Equal ("", PlayerPrefs.GetString ("Optic"));
		Play ("tap item5");
		Assert.Equal ("5", PlayerPrefs.GetString ("Optic"));
		Assert.True (Shown ("optic5") && Shown ("message5") && Shown ("puppy2a") && Shown ("btnNext"));
		Assert.False (Shown ("optic1") || Shown ("message1") || Shown ("puppy1a"));
		Play ("tap btnNext");
		Assert.Equal ("puppyRibbon", Engine.level);
		Assert.True (Shown ("cap3") && Shown ("optic5"));
		// Next starts hidden again in the new scene.
		Play ("tap btnNext");
		Assert.Equal ("puppyRibbon", Engine.level);
		Play ("tap item2");
		Assert.Equal ("2", PlayerPrefs.GetString ("Ribbon"));
		Assert.True (Shown ("ribbon2") && Shown ("message2"));
		Assert.False (Shown ("ribbon5"));
		Play ("tap btnNext");
		Assert.Equal ("puppyToy", Engine.level);
	}

	[Fact]
	public void GameOverShowsTheDressedPuppyAndLeadsBack () {
		Prefs ("2", "1", "2", "3", "4");
		Engine.Load ("gameOver");
		Play ("wait 0.1");
		Assert.True (Shown ("puppy2b") && Shown ("cap1") && Shown ("optic2") && Shown ("ribbon3") && Shown ("toy4"));
		Assert.False (Shown ("puppy2a") || Shown ("cap2") || Shown ("optic1") || Shown ("toy3"));
		// Home leads to puppySelection and Restart to puppyWash; gameOver is reloaded between them
		// so the second tap starts from a fresh scene.
		Play ("tap btnHome");
		Assert.Equal ("puppySelection", Engine.level);
		Engine.Load ("gameOver");
		Play ("tap btnRestart");
		Assert.Equal ("puppyWash", Engine.level);
	}
}
