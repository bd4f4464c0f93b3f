/*
 * Covers how parts become rockets in the craft, how ready rockets are removed, parked and
 * returned, and how a launch pays. Slots reads the craft's five slots: -1 is empty, slot 0 holds
 * the head and bodies fill from slot 1. Saved writes ready rockets to PlayerPrefs before the load,
 * and Park drags the first one onto a pad.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RocketTests : Play {
	static int[] Slots => Rocket.Instance.intPosition;

	[Fact]
	public void PartsGoIntoTheCraftAndBackAndMakeARocketThatComesBackAfterAReload () {
		PlayerPrefs.SetInt ("up2", 1);
		PlayerPrefs.SetInt ("body9", 2);
		Load (1);
		// A body added with no head goes to slot 1, leaving slot 0 for the head, and Make stays
		// hidden.
		Run ("UI/Craft GameObject.SetActive true", "Inventory.ChangePanel 1", "Inventory.AddElementBody UI/Bag/Parts/Bodies/9");
		Assert.False (Shown ("UI/Craft/Make"));
		Run ("Inventory.AddElementUp UI/Bag/Parts/Heads/2", "Inventory.AddElementBody UI/Bag/Parts/Bodies/9");
		Assert.Equal (new [] { 2, 9, 9, -1, -1 }, Slots);
		Assert.Equal ("0", Text ("UI/Bag/Parts/Bodies/9/Count"));
		Assert.Equal ("9(Clone)", Program.Find ("UI/Craft/Slot2/#0").name);
		// Dropping slot 1 leaves a gap rather than shifting, and gives one body 9 back to the
		// save: 2 owned, 2 used, 1 back.
		Run ("Inventory.DropElement 1");
		Assert.Equal (new [] { 2, -1, 9, -1, -1 }, Slots);
		Assert.Equal (1, PlayerPrefs.GetInt ("body9"));
		Assert.Equal (0, Program.Find ("UI/Craft/Slot1").transform.childCount);
		Assert.False (Shown ("UI/Craft/Make"));
		// The next body fills the first empty slot, 1, and MackeRocket then clears every slot.
		Run ("Inventory.AddElementBody UI/Bag/Parts/Bodies/9", "Rocket.MackeRocket");
		Assert.Equal (new [] { -1, -1, -1, -1, -1 }, Slots);
		Assert.False (Shown ("UI/Craft/Make") || Program.Find ("UI/Craft/Slot0").transform.childCount > 0);
		Run ("GMenu.Replay", "wait 0.05");
		Assert.Equal ("0 0", Text ("UI/Bag/Parts/Heads/2/Count") + " " + Text ("UI/Bag/Parts/Bodies/9/Count"));
		var skins = Program.Find ("UI/Bag/Rockets/#0").GetComponent<ReadyRocket> ().skinImage.Select (i => i.sprite?.name);
		// After the replay the rocket shows six images: the head, two bodies, the end and two
		// empty ones, which join as empty names.
		Assert.Equal ("up2 body9 body9 end  ", string.Join (" ", skins));
	}

	[Fact]
	public void NoPartIsPutInWithNoneOwnedOrNoFreeSlotAndAnEmptySlotGivesNothingBack () {
		PlayerPrefs.SetInt ("body0", 5);
		Load (1);
		// Dropping an empty slot gives nothing and no head is owned, so slot 0 stays -1. The fifth
		// body finds no free slot, so one body is left.
		Run ("Inventory.DropElement 0", "Inventory.AddElementUp UI/Bag/Parts/Heads/0");
		for (int i = 0; i < 5; i++) Run ("Inventory.AddElementBody UI/Bag/Parts/Bodies/0");
		Assert.Equal (new [] { -1, 0, 0, 0, 0 }, Slots);
		Assert.Equal ((0, 1), (Inventory.Instance.upElement [0], Inventory.Instance.bodyElement [0]));
	}

	[Fact]
	public void ARocketIsRemovedByItsIdAndTheRestKeepTheirParts () {
		Saved (new [] { 0, 1, -1 }, new [] { 4, 5, 6, -1 });
		Load (1);
		// #1 is the second rocket, so only the first, with head 0, stays saved.
		Run ("UI/Bag/Rockets/#1 ReadyRocket.RemoveRocket", "GMenu.Replay", "wait 0.05");
		Assert.Equal (1, PlayerPrefs.GetInt ("rockets"));
		Assert.Equal ("up0", Assert.Single (Inventory.Instance.rockets).GetComponent<ReadyRocket> ().skinImage [0].sprite.name);
	}

	[Fact]
	public void ARocketIsParkedOnAFreePadInGameModeAndSentBack () {
		Saved (new [] { 0, 1, -1 }, new [] { 4, 5, -1 });
		Load (1);
		// After GetMoveRocket outside game mode and a return to it, both rockets are still in the
		// bag.
		Run ("Inventory.ChangePanel 1", "UI/Bag/Rockets/#0 ReadyRocket.GetMoveRocket", "Inventory.ChangePanel 0");
		Assert.Equal (2, Inventory.Instance.rockets.Count);
		Park (0);
		Assert.False (Get<Image> ("UI/Field/Pad0").enabled);
		Assert.Equal ((1, 1), (Inventory.Instance.rockets.Count, Inventory.Instance.fieldRockets.Count));
		// A second rocket entering the taken pad 0 is not marked on a pad; sending the parked one
		// back turns the pad's image on again.
		Run ("UI/Bag/Rockets/#0 ReadyRocket.GetMoveRocket", "UI/Field/Move/#0 MoveRocket.OnTriggerEnter2D UI/Field/Pad0");
		Assert.False (Get<MoveRocket> ("UI/Field/Move/#0").posOn);
		Run ("UI/Field/Pad0/#0 MoveRocket.DropThisRocket");
		Assert.True (Get<Image> ("UI/Field/Pad0").enabled);
		Assert.Empty (Inventory.Instance.fieldRockets);
		Assert.Equal ("up0", Inventory.Instance.rockets.Single ().GetComponent<ReadyRocket> ().skinImage [0].sprite.name);
	}

	[Fact]
	public void ARocketLeavingAPadIsNoLongerOnIt () {
		Saved (new [] { 0, 1, -1 });
		Load (1);
		Run ("UI/Bag/Rockets/#0 ReadyRocket.GetMoveRocket", "UI/Field/Move/#0 MoveRocket.OnTriggerEnter2D UI/Field/Pad1");
		Assert.True (Get<MoveRocket> ("UI/Field/Move/#0").posOn);
		Run ("UI/Field/Move/#0 MoveRocket.OnTriggerExit2D UI/Field/Pad1");
		Assert.Null (Get<MoveRocket> ("UI/Field/Move/#0").curPos);
	}

	[Fact]
	public void TheMainMenuSendsParkedRocketsAndTheOneInHandBackFirst () {
		Saved (new [] { 0, 1, -1 }, new [] { 4, 5, -1 });
		Load (1);
		Park (2);
		// Going to the menu still leaves 2 saved rockets, first with one parked and then with one
		// in hand.
		Run ("GMenu.GoToMenu");
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
		Assert.Equal (2, PlayerPrefs.GetInt ("rockets"));
		Load (1);
		Run ("UI/Bag/Rockets/#0 ReadyRocket.GetMoveRocket", "GMenu.GoToMenu");
		Assert.Equal (2, PlayerPrefs.GetInt ("rockets"));
	}

	[Fact]
	public void ALaunchFliesTheParkedRocketsInTurnAndPaysForEveryBurst () {
		Saved (new [] { 5, 9, 9, -1 }, new [] { 0, 2, -1 });
		Load (1);
		Park (0);
		Park (1);
		// With two parked rockets the level has 25 coins after 1.05 s, 65 and a combo of two by
		// 2.05 s, and 80 after the pad 1 rocket is sent back. The result pays 110, taking the
		// wallet from 100 to 210, and no rocket is left.
		Run ("GameControll.Fire", "wait 1.05");
		Assert.True (GameControll.Instance.fire);
		Assert.Equal (25, GameControll.Instance.levelMoney);
		Assert.Equal (1, Get<SpriteRenderer> ("FireBody1(Clone)").color.g);
		Assert.InRange (Get<SpriteRenderer> ("Fon/Flash").color.a, 0.1f, 1);
		Run ("wait 1");
		Assert.Equal (65, GameControll.Instance.levelMoney);
		Assert.Equal ("Combo x2", Text ("UI/Field/Pad0/Combo(Clone)"));
		Run ("UI/Field/Pad1/MoveRocket(Clone) MoveRocket.DropThisRocket", "wait 1");
		Assert.Equal (80, GameControll.Instance.levelMoney);
		Assert.False (Shown ("GMenu/Result"));
		Run ("wait 2.5");
		Assert.False (GameControll.Instance.fire);
		Assert.Equal ("win", AudioControll.Instance.source [1].clip.name);
		Assert.Equal ("110", Text ("GMenu/Result/Coins"));
		Assert.Equal ("210", Text ("UI/Money"));
		Assert.Empty (Inventory.Instance.rockets);
	}

	[Fact]
	public void NothingLaunchesWithNoRocketParked () {
		Load (1);
		// With no rocket parked, Fire starts nothing and shows no result.
		Run ("GameControll.Fire");
		Assert.False (GameControll.Instance.fire || Shown ("GMenu/Result"));
	}
}
