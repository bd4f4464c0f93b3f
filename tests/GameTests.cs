/*
 * Drives the game scene, build index 1, through Play's helpers. Each test starts from cleared
 * PlayerPrefs and loads the scene, then types commands for Program.Run. It then checks the active
 * hierarchy, texts, PlayerPrefs and singleton fields. Wait commands let timed behaviour run, and
 * GMenu.Replay with a short wait checks what is kept across a replay.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests : Play {
	[Fact]
	public void TheCameraFitsTheScreenAspect () {
		// The 4:3 screen set here overrides Play's 1280x720, and size 120 is expected. Widening to
		// 1280 gives 1280x768, a 5:3 aspect, for which 90 is expected after a replay.
		Screen.width = 1024;
		Screen.height = 768;
		Load (1);
		Assert.Equal (120, Get<Camera> ("Camera").orthographicSize);
		Screen.width = 1280;
		Run ("GMenu.Replay", "wait 0.05");
		Assert.Equal (90, Get<Camera> ("Camera").orthographicSize);
	}

	[Fact]
	public void PauseStopsTimeAndThePauseFlagOutlastsTheResumeByAFifthOfASecond () {
		Load (1);
		Run ("GMenu.Pause", "wait 1");
		Assert.True (Shown ("GMenu/Pause") && Time.timeScale == 0);
		// After 0.1 s the panel is hidden and time runs, yet the flag still holds; 0.15 s later,
		// 0.25 s in all, it has cleared.
		Run ("GMenu.PauseOff", "wait 0.1");
		Assert.True (!Shown ("GMenu/Pause") && Time.timeScale == 1 && GMenu.Instance.pause);
		Run ("wait 0.15");
		Assert.False (GMenu.Instance.pause);
	}

	[Fact]
	public void RestartGoesStraightIntoPlayOnce () {
		Load (1);
		Run ("GMenu.Restart", "wait 0.05");
		Assert.True (Shown ("UI/Field") && !Shown ("UI/Hub"));
		Run ("GMenu.Replay", "wait 0.05");
		Assert.True (!Shown ("UI/Field") && Shown ("UI/Hub"));
	}

	[Fact]
	public void TheCoinsCheatPaysAndEraseSaveStartsAfresh () {
		Load (1);
		// The cheat turns the starting 100 into 9100, and DropSave with a wait brings back 100.
		Run ("GMenu.GetMOney");
		Assert.Equal ("9100", Text ("UI/Money"));
		Run ("GMenu.DropSave", "wait 0.05");
		Assert.Equal ("100", Text ("UI/Money"));
	}

	[Fact]
	public void TheWalletStartsAtAHundredAndKeepsEveryChange () {
		Load (1);
		Assert.Equal ("100", Text ("UI/Money"));
		Run ("Shop.ChangeMoney -30");
		Assert.Equal ("70", Text ("UI/Money"));
		Run ("GMenu.Replay", "wait 0.05");
		Assert.Equal ("70", Text ("UI/Money"));
	}

	[Fact]
	public void TheShopOpensChangesTabAndClosesBackToTheRocketsFromTheCraft () {
		Load (1);
		// The parts panel is chosen before the shop opens, so the rockets panel and game mode seen
		// after ShopOff come from leaving the shop.
		Run ("UI/Craft GameObject.SetActive true", "Inventory.ChangePanel 1", "Shop.ShopOn");
		Assert.True (Shown ("ShopUI") && !Shown ("UI"));
		Run ("Shop.ChangePanel 1");
		Assert.True (Shown ("ShopUI/Bodies") && !Shown ("ShopUI/Heads"));
		Assert.Equal (1f, Get<Image> ("ShopUI/Tab1").color.a);
		Assert.Equal (150 / 255f, Get<Image> ("ShopUI/Tab0").color.r, 3);
		Run ("Shop.ShopOff");
		Assert.True (Shown ("UI/Bag/Rockets") && !Shown ("UI/Bag/Parts") && Inventory.Instance.game);
		Run ("Shop.Play");
		Assert.True (Shown ("UI/Field") && !Shown ("UI/Hub"));
	}

	[Fact]
	public void APartIsBoughtOnlyWithMoreThanItsPriceAndShownInShopAndInventory () {
		PlayerPrefs.SetInt ("money", 10);
		Load (1);
		var log = new StringWriter ();
		Console.SetOut (log);
		// With 10 coins the first head is refused. After adding 21, the 31 coins buy the head and
		// body 4 and leave 1, so the two cost 30 together.
		Run ("Shop.ShopOn", "Shop.BuyElement ShopUI/Heads/List/0");
		Assert.Equal ("0", Text ("ShopUI/Heads/List/0/Count"));
		Run ("Shop.ChangeMoney 21", "Shop.BuyElement ShopUI/Heads/List/0", "Shop.ChangePanel 1", "Shop.BuyElementBody ShopUI/Bodies/List/4");
		Assert.Equal ("1", Text ("UI/Money"));
		Assert.Equal ("11", Text ("ShopUI/Heads/List/0/Count") + Text ("UI/Bag/Parts/Heads/0/Count"));
		Assert.Equal ("11", Text ("ShopUI/Bodies/List/4/Count") + Text ("UI/Bag/Parts/Bodies/4/Count"));
		Assert.Equal (1, PlayerPrefs.GetInt ("body4"));
		// The stub ad and analytics classes write through Debug.Log, and the test reads those
		// lines from the captured console.
		Assert.Contains ("Ad \"upgrade\"", log.ToString ());
		Assert.Contains ("Event: Buy Body = 4", log.ToString ());
		Console.SetOut (new StreamWriter (Console.OpenStandardOutput ()) { AutoFlush = true });
	}

	[Fact]
	public void ABackgroundIsBoughtForGoodWithItsPriceAndTheChoiceIsSaved () {
		PlayerPrefs.SetInt ("money", 150);
		Load (1);
		// All 150 coins go on the Fon1 lock. After the replay the lock child is gone and sky1 and
		// ground1 are in use.
		Run ("Shop.ShopOn", "ShopUI/Fons/Fon1/Lock bayElement.Bay", "Shop.ChangeFon 1", "GMenu.Replay", "wait 0.05", "Shop.ShopOn");
		Assert.Equal ("0", Text ("UI/Money"));
		Assert.Equal (0, Program.Find ("ShopUI/Fons/Fon1").transform.childCount);
		Assert.Equal ("sky1", Get<SpriteRenderer> ("Fon/Sky").sprite.name);
		Assert.Equal ("ground1", Get<SpriteRenderer> ("Fon/Ground").sprite.name);
	}

	[Fact]
	public void OwnedPartsAreShownAndTheTabsSetGameMode () {
		PlayerPrefs.SetInt ("up3", 2);
		PlayerPrefs.SetInt ("body27", 5);
		Load (1);
		Run ("Inventory.ChangePanel 1");
		Assert.True (Shown ("UI/Bag/Parts") && !Shown ("UI/Bag/Rockets") && !Inventory.Instance.game);
		Assert.Equal ("2", Text ("UI/Bag/Parts/Heads/3/Count"));
		Assert.Equal ("5", Text ("UI/Bag/Parts/Bodies/27/Count"));
		Run ("Inventory.ChangePanel 0");
		Assert.True (Inventory.Instance.game);
	}

	[Fact]
	public void TheTutorialAdvancesClosesAndOpensInTheShopAndTheCraftUntilDone () {
		Load (1);
		// Two presses reach step 2 and a third hides the tutorial; the shop and then the parts
		// panel bring the later steps.
		Run ("Tutorial.PressButton", "Tutorial.PressButton");
		Assert.True (Shown ("Tutorial/Step2"));
		Run ("Tutorial.PressButton");
		Assert.False (Shown ("Tutorial/Step2") || Shown ("Tutorial/Step3"));
		Run ("Shop.ShopOn", "Tutorial.PressButton", "Tutorial.PressButton", "Tutorial.PressButton");
		Assert.True (Shown ("Tutorial/Step6"));
		Run ("Tutorial.PressButton", "Inventory.ChangePanel 1");
		Assert.True (Shown ("Tutorial/Step7"));
		Run ("Tutorial.PressButton");
		Assert.Equal (8, PlayerPrefs.GetInt ("tutor"));
		Run ("GMenu.Replay", "wait 0.05");
		Assert.False (Shown ("Tutorial"));
	}

	[Fact]
	public void SoundsPlayTheirClipsAndMuteLeavesTheClick () {
		Load (1);
		var source = AudioControll.Instance.source;
		Run ("AudioControll.Sound 1", "AudioControll.LoseWin 0", "AudioControll.BClick");
		// Sound 1 puts combo on source 0, LoseWin 0 puts lose on source 1, and the click plays on
		// source 2.
		Assert.Equal ("combo lose", source [0].clip.name + " " + source [1].clip.name);
		Assert.True (source [2].isPlaying);
		Run ("AudioControll.SoundPlay");
		Assert.Equal ((0, 0, 1), (source [0].volume, source [1].volume, source [2].volume));
		Run ("AudioControll.SoundPlay");
		Assert.Equal (2, source [0].volume + source [1].volume);
	}

	[Fact]
	public void EffectsPulseSwingAndPoint () {
		Load (1);
		Run ("wait 0.5");
		var glow = Get<SpriteRenderer> ("Effects/Glow");
		// After 0.5 s each effect is expected mid-motion: glow alpha between 0.3 and 0.9, the sun
		// turned 10 to 20 degrees, the pulse near 0.9 and the arrow near 20 up.
		Assert.InRange (glow.color.a, 0.3f, 0.9f);
		Assert.InRange (Get<Transform> ("Effects/Sun").rotation.eulerAngles.z, 10, 20);
		Assert.Equal (0.9f, Get<Transform> ("Effects/Pulse").localScale.x, 1);
		Assert.Equal (20, Get<Transform> ("Effects/Arrow").localPosition.y, 0);
		Run ("Effects/Glow ColorA.Drop");
		Assert.Equal (1, glow.color.a);
		Assert.False (Get<ColorA> ("Effects/Glow").enabled);
	}
}
