/*
 * Plays the game through the host's text commands and checks what they print, what Show reports of
 * objects, and what the saved prefs hold. There is one class per level or feature. Each test
 * starts with Start and a number, then feeds commands through Play. A wait is rounded to frames of
 * 0.02 s, so "wait 0.4" runs 20 frames. Assertions read the printed lines, the load lines among
 * them, and Show's line, whose numbers the host prints with up to two decimals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MainMenuTests : Playing
{
	[Fact]
	public void PlayLoadsTheLevelSelectOnceAfterHalfASecond ()
	{
		Start (0);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		// The second tap must not start a second load. After 0.4 s the menu is still the only
		// level loaded. After 0.2 s more the level select has loaded once, with one select sound.
		Play ("tap Play", "tap Play", "wait 0.4");
		Assert.Equal (new[] { "level 0 loaded" }, Loads);
		Play ("wait 0.2");
		Assert.Equal (1, Count ("sound SelectSound"));
		Assert.Equal (new[] { "level 0 loaded", "level 1 loaded" }, Loads);
	}

	[Fact]
	public void MoreOpensThePrivacyPage ()
	{
		Start (0);
		Play ("tap More");
		Assert.Equal (new[] { "open URL http://www.studio.example/privacy-policy/", "sound SelectSound" }, Lines.TakeLast (2));
	}
}

public class LevelSelectTests : Playing
{
	[Fact]
	public void FirstLevelKeepsTheLaterStagesLocked ()
	{
		Start (1);
		Play ("tap Play", "wait 1", "tap Cooking", "tap BurgerDecoration", "wait 1");
		Assert.Equal (new[] { "level 0 loaded", "level 1 loaded" }, Loads);
		// The trailing space keeps "alpha 0 " from matching an alpha such as 0.5, which the host
		// prints as "0.5".
		Assert.DoesNotContain ("alpha 0 ", Show ("Lock1"));
		Assert.DoesNotContain ("alpha 0 ", Show ("Lock2"));
	}

	[Fact]
	public void ThirdLevelOpensBothStages ()
	{
		Start (3);
		Play ("tap Play", "wait 1");
		Assert.Contains ("alpha 0 ", Show ("Lock1"));
		Assert.Contains ("alpha 0 ", Show ("Lock2"));
		Play ("tap Cooking", "wait 1", "key Escape", "wait 1", "tap BurgerDecoration", "wait 1");
		// Skip passes over the menu and level select loads made on the way in.
		Assert.Equal (new[] { "level 4 loaded", "level 1 loaded", "level 6 loaded" }, Loads.Skip (2));
	}

	[Fact]
	public void HiddenObjectsLoadsWithAnInterstitialOnceTheStagesPulse ()
	{
		Start (1);
		Play ("tap Play", "wait 3");
		// Host objects start at scale 1 1 1, so any other scale shows a tween has changed the
		// stage's scale.
		Assert.DoesNotContain ("scale 1 1 1", Show ("HiddenObjects"));
		Assert.DoesNotContain ("scale 1 1 1", Show ("More"));
		Play ("tap HiddenObjects", "wait 1");
		Assert.Equal (new[] { "interstitial requested", "level 2 loaded" }, Lines.TakeLast (2));
	}

	[Fact]
	public void EscapeGoesBackToTheMenu ()
	{
		Start (1);
		Play ("tap Play", "wait 1", "key Escape");
		Assert.Equal ("level 0 loaded", Loads.Last ());
	}
}

public class HiddenObjectsTests : Playing
{
	// What to tap for each find, in the scripts' order, and the sprite that shows it found.
	static readonly string[][] Finds = {
		new[] { "StoveS", "StoveHidden", "stove-large" },
		new[] { "CupboardLeftClose PaneInCupboard", "PaneHidden", "pane-large" },
		new[] { "SpoonHanging", "SpoonHidden", "Spoon-large" },
		new[] { "CupboardClose KetchupInCupboard", "KetchupHidden", "ketup-large" },
		new[] { "MustardInCupboard", "MustardHidden", "mustard-large" },
		new[] { "BurgerS", "BurgerHidden", "burger-large" },
		new[] { "CupboardLeftClose SaltInCupboard", "SaltHidden", "black-pepper-large" },
		new[] { "CupboardLeftClose PepperInCupboard", "PepperHidden", "red-pepper-large" },
		new[] { "FridgeClosed SaladS", "SaladHidden", "salad-plate-large" },
		new[] { "FridgeClosed CheeseS", "CheeseHidden", "cheese-large" },
		new[] { "FridgeClosed PattyS", "PattyHidden", "patty-large" },
	};

	[Fact]
	public void ElevenFindsInTurnFinishTheLevel ()
	{
		Start (1);
		ToLevel ("HiddenObjects");
		Play ("tap Dailogue");
		foreach (string[] find in Finds) {
			Assert.DoesNotContain ("interstitial shown", Lines);
			// A row's first entry may hold several names, such as a cupboard to open before what
			// is in it. Each name becomes its own tap command.
			Play (find [0].Split (' ').Select (name => "tap " + name).ToArray ());
			// The trailing space stops a sprite name from matching a longer name that starts with
			// it.
			Assert.Contains ("sprite " + find [2] + " ", Show (find [1]));
		}
		Assert.Contains ("sound FinalSound", Lines);
		Assert.Contains ("interstitial shown", Lines);
		// After 0.9 s the last load is still level 2. Only after 0.2 s more has level 3 loaded.
		Play ("tap Next", "wait 0.9");
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("level 2 loaded", Loads.Last ());
		Play ("wait 0.2");
		Assert.Equal ("level 3 loaded", Loads.Last ());
	}

	[Fact]
	public void FindsOutOfTurnChangeNothing ()
	{
		Start (1);
		ToLevel ("HiddenObjects");
		Play ("tap StoveS", "tap Dailogue", "tap SpoonHanging", "tap BurgerS", "tap PattyS");
		// Taps made before the dialogue closes, or out of the Finds order, set none of these
		// sprites, so no Show line holds a "-large" name.
		Assert.DoesNotContain ("-large", Show ("StoveHidden") + Show ("SpoonHidden") + Show ("BurgerHidden") + Show ("PattyHidden"));
		Assert.DoesNotContain ("sound FindSound", Lines);
	}

	[Fact]
	public void NextKeepsAHigherSavedLevel ()
	{
		Start (3);
		ToLevel ("HiddenObjects");
		Play ("tap Next");
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void TheCountdownRunsOutToTheLossScreen ()
	{
		Start (1);
		ToLevel ("HiddenObjects");
		Play ("tap Dailogue", "wait 1");
		Assert.Contains ("text 29", Show ("Timer"));
		// Off screen, where the scene keeps it.
		GameObject.Find ("LossScreen").transform.position = new Vector3 (10f, 0f, 0f);
		// One second plus 27 makes 28 s, short of the countdown's end. The 3 s after that pass 30
		// s, and the loss screen moves to the origin.
		Play ("wait 27");
		Assert.Contains ("position 10 0 0", Show ("LossScreen"));
		Play ("wait 3");
		Assert.Contains ("position 0 0 0", Show ("LossScreen"));
		Assert.Contains ("text 0", Show ("Timer"));
		Play ("tap Replay", "tap Home");
		Assert.Equal (new[] { "level 2 loaded", "level 2 loaded", "level 0 loaded" }, Loads.TakeLast (3));
	}
}

public class CookingTests : Playing
{
	[Fact]
	public void EachStepOpensWhenTheLastOneEnds ()
	{
		Start (2);
		ToLevel ("Cooking");
		Play ("tap Stove");
		// The arrow's position marks which step is open. A step's tap moves it only after the step
		// before has ended.
		Assert.Contains ("position -4.54 -1.24 0", Show ("Arrow"));
		Play ("tap Patty");
		Assert.Contains ("position 3.47 -2.73 0", Show ("Arrow"));
		Play ("tap Salt", "wait 3.7", "tap Pepper");
		Assert.Contains ("position 4.12 -2.73 0", Show ("Arrow"));
		Play ("wait 0.1", "tap Pepper", "wait 1.2");
		Assert.Contains ("position 1.36 -2.94 0", Show ("Arrow"));
		Play ("wait 3", "tap Spoon");
		Assert.Contains ("position 9 -2.94 0", Show ("Arrow"));
		Play ("tap Next");
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		// Level 5 has no script here, so the host prints its empty-level line and then its load
		// line. That leaves the Chartboost line third from last.
		Assert.Equal ("Chartboost shown", Lines.TakeLast (3).First ());
		Assert.Equal ("level 5 loaded", Loads.Last ());
	}

	[Fact]
	public void TapsOutOfTurnDoNothing ()
	{
		Start (2);
		ToLevel ("Cooking");
		Play ("tap Patty", "tap Salt", "tap Spoon");
		// None of these out-of-turn taps moves the arrow from the origin or turns off Patty's
		// button.
		Assert.Contains ("position 0 0 0", Show ("Arrow"));
		Assert.Contains ("button on", Show ("Patty"));
		Play ("tap Stove", "tap Patty", "tap Pepper", "wait 5");
		Assert.Contains ("position 3.47 -2.73 0", Show ("Arrow"));
	}
}

public class DecorationTests : Playing
{
	static readonly string[] Toppings = {
		"IconGreenLeafBg", "IconTomattooBg", "IconCucumberBg", "IconCheeseBg", "IconOnionBg",
		"IconPattyBg", "IconMustardBg", "IconKetchupBg", "IconGreenLeafBg", "IconTomattooBg"
	};

	static Transform Burger {
		// Find makes a blank object when none is live, so before any topping this reads a
		// childless transform instead of failing.
		get { return GameObject.Find ("Clone").transform; }
	}

	[Fact]
	public void TheTenthToppingClosesTheBurger ()
	{
		Start (3);
		ToLevel ("BurgerDecoration");
		for (int i = 0; i < 9; i++) {
			Play ("tap " + Toppings [i]);
			Assert.Equal (i + 1, Burger.childCount);
		}
		Assert.Equal ("greenLeaf(Clone)", Burger.GetChild (0).gameObject.name);
		Play ("tap " + Toppings [9], "tap IconPattyBg");
		Assert.Equal (11, Burger.childCount);
		Assert.Equal ("BurgerTop(Clone)", Burger.GetChild (10).gameObject.name);
		// Tap prints this and runs no frame when the object is gone or has no button. Its being
		// last shows the icon takes no taps once the bun is on.
		Assert.Equal ("no button IconPattyBg", Lines.Last ());
	}

	[Fact]
	public void FinishClosesTheBurgerEarly ()
	{
		Start (3);
		ToLevel ("BurgerDecoration");
		Play ("tap IconCheeseBg", "tap BurgerButton", "tap IconKetchupBg");
		Assert.Equal (new[] { "cheese(Clone)", "BurgerTop(Clone)" }, Enumerable.Range (0, Burger.childCount).Select (i => Burger.GetChild (i).gameObject.name));
		Assert.Equal ("no button IconKetchupBg", Lines.Last ());
	}

	[Fact]
	public void FinishOnTheNinthLayerPlacesOneBun ()
	{
		Start (3);
		ToLevel ("BurgerDecoration");
		Play (Toppings.Take (9).Select (name => "tap " + name).ToArray ());
		Play ("tap BurgerButton", "wait 0.1");
		// Ten children are the nine toppings and one bun.
		Assert.Equal (10, Burger.childCount);
		Assert.Equal (1, Count ("Increment"));
	}

	[Fact]
	public void AfterAReplayANewBurgerTakesToppings ()
	{
		Start (3);
		ToLevel ("BurgerDecoration");
		Play (Toppings.Select (name => "tap " + name).ToArray ());
		Play ("tap EatButton", "tap Replay");
		Assert.Equal (new[] { "interstitial requested", "level 1 loaded" }, Lines.TakeLast (2));
		Play ("wait 1", "tap BurgerDecoration", "wait 1", "tap IconOnionBg");
		// One child shows the burger made after the reload starts empty instead of keeping the
		// earlier layers.
		Assert.Equal (1, Burger.childCount);
	}
}

public class EatingTests : Playing
{
	[Fact]
	public void EachClickOnTheBurgerBitesIt ()
	{
		Start (3);
		ToLevel ("BurgerDecoration");
		Play ("tap IconPattyBg", "tap BurgerButton", "tap EatButton");
		Transform burger = GameObject.Find ("Clone").transform;
		Assert.Equal (2, burger.childCount);
		for (int i = 0; i < burger.childCount; i++) {
			// GetComponent adds any engine part an object lacks unless that part was destroyed on
			// it. So null here shows both parts were destroyed on every layer.
			Assert.Null (burger.GetChild (i).GetComponent<Rigidbody2D> ());
			Assert.Null (burger.GetChild (i).GetComponent<BoxCollider2D> ());
		}
		Assert.Contains ("Unity Ads video shown", Lines);
		// Screen point 640 360 maps to world 0 0, which is where the bite mask should land.
		Play ("click 640 360");
		Assert.Equal (1, Count ("sound EatSound"));
		Assert.StartsWith ("DepthMask(Clone) position 0 0 0 ", Show ("DepthMask(Clone)"));
		// Screen point 100 360 maps to world x -7.5. The bite still sounds, but no second mask
		// appears.
		Play ("click 100 360");
		Assert.Equal (2, Count ("sound EatSound"));
		Assert.Single (Engine.objects, o => o.name == "DepthMask(Clone)");
		Play ("tap Rate");
		Assert.StartsWith ("open URL https://play.google.com/store/apps/details?id=", Lines.Last ());
		Play ("tap Home");
		Assert.Equal (new[] { "interstitial requested", "level 0 loaded" }, Lines.TakeLast (2));
	}
}

public class AdTimerTests : Playing
{
	[Fact]
	public void AMinuteOfPlayRequestsAnInterstitialThatMustBeShownBeforeTheNext ()
	{
		Start (1);
		// 59.9 s is 2995 frames, just short of a minute. The next 0.2 s crosses it. The 70 s after
		// that bring no second request while the first is still unshown.
		Play ("wait 59.9");
		Assert.Equal (0, Count ("interstitial requested"));
		Play ("wait 0.2", "wait 70");
		Assert.Equal (1, Count ("interstitial requested"));
		Assert.Equal (60f, GameManager.Instance.AdTimer);
		// The level select asks for one more on its way to the hidden objects, whose Next shows one.
		ToLevel ("HiddenObjects");
		Play ("tap Next", "wait 59.5");
		Assert.Equal (1, Count ("interstitial shown"));
		Assert.Equal (2, Count ("interstitial requested"));
		Play ("wait 1");
		Assert.Equal (3, Count ("interstitial requested"));
	}
}

public class DragTests : Playing
{
	[Fact]
	public void DraggingMovesTheObjectWithItsGrabOffset ()
	{
		Start (1);
		// Box is a blank object at the origin. Screen 640 360 is world 0 0 and 712 360 is world 1
		// 0, so a grab at its centre carries it one unit right.
		Play ("drag Box 640 360 712 360");
		Assert.Equal (new[] { "drag down", "drag move", "drag up" }, Lines.Where (l => l.StartsWith ("drag ")));
		Assert.StartsWith ("Box position 1 0 0 ", Show ("Box"));
		bool hiddenWhileMoving = false;
		// The handler runs during the move, so it records whether the cursor was hidden at that
		// point. The check after the drag shows the cursor came back.
		GameObject.Find ("Box").GetComponent<Drag> ().ActionMoveEvent += () => hiddenWhileMoving = !Cursor.visible;
		// Grabbed half a unit right of and above its centre.
		Play ("drag Box 748 396 820 432");
		// Screen 748 396 is world 1.5 0.5, half a unit from the box at 1 0 on each axis. Screen
		// 820 432 is world 2.5 1, and keeping that offset leaves the box at 2 0.5.
		Assert.StartsWith ("Box position 2 0.5 0 ", Show ("Box"));
		Assert.True (hiddenWhileMoving);
		Assert.True (Cursor.visible);
	}
}
