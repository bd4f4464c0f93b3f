// The three scenes, built the way their scene files would be: objects, components, field values and
// prefabs. Art and sound are blank placeholders, known by name.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	public static void Register () {
		// The order sets the build indices used by Engine.Load and SceneManager: 0 Menu, 1 Game, 2
		// Ads; the check keeps a second call from adding them again.
		if (Engine.scenes.Count == 0) Engine.scenes.AddRange (new System.Action [] { Menu, Game, Ads });
	}

	/// <summary>
	/// The new object starts as a root and is then moved under parent; during a scene load
	/// Engine.Refresh is skipped, so Awake and OnEnable wait until the whole scene is built.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		var g = new GameObject (name) { tag = tag };
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}

	/// <summary>
	/// Makes a new object named name and returns its component of type T, not the object.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new () => Obj (name, parent, active).AddComponent<T> ();
	static Sprite Spr (string name) => new Sprite { name = name };
	/// <summary>
	/// Names count from 0: Sprites ("up", 3) gives up0, up1 and up2.
	/// </summary>
	static Sprite[] Sprites (string name, int n) => Enumerable.Range (0, n).Select (i => Spr (name + i)).ToArray ();
	static AudioClip Clip (string name) => new AudioClip { name = name };
	/// <summary>
	/// Filled with -1, the mark of an empty slot that Inventory tests for before filling or
	/// emptying one.
	/// </summary>
	static int[] Empty (int n) => Enumerable.Repeat (-1, n).ToArray ();

	/// <summary>
	/// Once out of the roots, the object is only copied by Instantiate, never woken, updated or
	/// found.
	/// </summary>
	static GameObject Asset (GameObject g) {
		Engine.Asset (g);
		return g;
	}

	/// <summary>A list element named by its index: an icon, then Texts named by the given names.</summary>
	static GameObject Element (GameObject list, int i, Sprite icon, params string[] texts) {
		// The element is named by its index because Inventory's part buttons parse the object's
		// name as the part id.
		var e = Obj (i.ToString (), list);
		Add<Image> ("Icon", e).sprite = icon;
		foreach (var t in texts) Add<Text> (t, e);
		return e;
	}

	static void Menu () {
		// Tagged sound and then made a prefab for MP below, so the live scene holds no Music root
		// of its own.
		var music = Obj ("Music", tag: "sound");
		music.AddComponent<AudioSource> ().clip = Clip ("theme");
		music.AddComponent<Music> ();
		Add<MP> ("MP").pref = new [] { Asset (music) };
		var menu = Add<Menu> ("Menu");
		// The click clip is kept both in the field and on the menu's one AudioSource.
		menu.buttonClick = menu.gameObject.AddComponent<AudioSource> ();
		menu.click = menu.buttonClick.clip = Clip ("click");
		// Five panels in this order; only Main and Title start active.
		menu.panels = new [] { Obj ("Main", menu.gameObject), Obj ("License", menu.gameObject, false), Obj ("Loading", menu.gameObject, false), Obj ("Title", menu.gameObject), Obj ("Level", menu.gameObject, false) };
		var settings = Obj ("Settings", menu.gameObject);
		settings.AddComponent<Animator> ();
		menu.musicSprite = new [] { Spr ("musicOn"), Spr ("musicOff") };
		menu.music = Add<Image> ("Music", settings);
		menu.music.sprite = menu.musicSprite [0];
		Add<GBNHZinit> ("Ads");
	}

	static void Game () {
		Obj ("Camera", tag: "MainCamera").AddComponent<Camera> ();
		var audio = Add<AudioControll> ("Audio");
		// Three sources on one object; only the third gets a clip here, click.
		audio.source = new [] { audio.gameObject.AddComponent<AudioSource> (), audio.gameObject.AddComponent<AudioSource> (), audio.gameObject.AddComponent<AudioSource> () };
		audio.source [2].clip = Clip ("click");
		audio.soundClip = new [] { Clip ("buy"), Clip ("combo") };
		audio.loseWin = new [] { Clip ("lose"), Clip ("win") };

		var gMenu = Add<GMenu> ("GMenu");
		var result = Obj ("Result", gMenu.gameObject);
		// Index 0 is Result, which GameControll.Fire shows when a launch ends; Pause starts
		// hidden.
		gMenu.panel = new [] { result, Obj ("Pause", gMenu.gameObject, false) };

		var fon = Obj ("Fon");
		var sky = Add<SpriteRenderer> ("Sky", fon);
		var ground = Add<SpriteRenderer> ("Ground", fon);
		var flash = Add<SpriteRenderer> ("Flash", fon);
		flash.sprite = Spr ("flash");
		// The flash starts fully transparent; GameControll.Fon makes it opaque and its Update
		// fades it by speed each frame.
		flash.color = new Color (1, 1, 1, 0);

		// The game UI: the hub, the launch field with its pads, the craft and the inventory.
		var ui = Obj ("UI");
		var money = Add<Text> ("Money", ui);
		var hub = Obj ("Hub", ui);
		var field = Obj ("Field", ui, false);
		var move = Obj ("Move", field);
		// Three pads tagged Target, each with a Collider2D that the player's drag command hands to
		// a rocket as its trigger.
		for (int i = 0; i < 3; i++) {
			var pad = Obj ("Pad" + i, field, tag: "Target");
			pad.AddComponent<Image> ().sprite = Spr ("pad");
			pad.AddComponent<Collider2D> ();
		}
		var craft = Obj ("Craft", ui, false);
		// Slot 0 takes the head and slots 1 to 4 the body parts, as Inventory.AddElementBody
		// searches from index 1.
		var slots = Enumerable.Range (0, 5).Select (i => Obj ("Slot" + i, craft)).ToArray ();
		var make = Obj ("Make", craft, false);
		var bag = Obj ("Bag", ui);
		var rockets = Obj ("Rockets", bag);
		var parts = Obj ("Parts", bag, false);
		var heads = Obj ("Heads", parts);
		var bodies = Obj ("Bodies", parts);
		var up = Sprites ("up", 28);
		var body = Sprites ("body", 28);

		// The shop: head and body lists of 28 parts, priced by tier, and the backgrounds to buy.
		var shopUI = Obj ("ShopUI", null, false);
		var shopHeads = Obj ("Heads", shopUI);
		var shopBodies = Obj ("Bodies", shopUI, false);
		foreach (var (tab, sprites) in new [] { (shopHeads, up), (shopBodies, body) }) {
			var list = Obj ("List", tab);
			// Both shop tabs are built alike; only the head list has up set.
			list.AddComponent<StartCollInShop> ().up = tab == shopHeads;
			// Integer division prices four parts per tier: parts 0-3 cost 10, 4-7 cost 20, up to
			// 24-27 at 70.
			for (int i = 0; i < 28; i++) Element (list, i, sprites [i], "Name", "Price", "Buy", "Count").AddComponent<ShopElement> ().cena = 10 * (i / 4 + 1);
		}
		var fons = Obj ("Fons", shopUI);
		// Two backgrounds, Fon1 at 150 and Fon2 at 300.
		for (int i = 1; i < 3; i++) {
			var item = Add<bayElement> ("Lock", Obj ("Fon" + i, fons));
			// This names the bayElement component; in this engine a component's name is its own
			// field, so its object is still shown as Lock.
			item.name = "fon" + i;
			item.cena = 150 * i;
			item.Cena = Add<Text> ("Price", item.gameObject);
		}

		var shop = Add<Shop> ("Shop");
		shop.panelObj = new [] { ui, shopUI };
		// In order: 0 head list, 1 body list, 2 hub, 3 launch field, 4 Panel4, 5 craft.
		shop.panels = new [] { shopHeads, shopBodies, hub, field, Obj ("Panel4", ui, false), craft };
		shop.button = new [] { Add<Image> ("Tab0", shopUI), Add<Image> ("Tab1", shopUI) };
		shop.Money = money;
		shop.scroll = new [] { Add<Scrollbar> ("Scroll0", shopUI), Add<Scrollbar> ("Scroll1", shopUI) };
		shop.fon1 = sky;
		shop.fon2 = ground;
		// Three of each: sky0 to sky2 and ground0 to ground2.
		shop.spriteFon1 = Sprites ("sky", 3);
		shop.spriteFon2 = Sprites ("ground", 3);

		// Prefabs: a ready rocket and a moving one, with one image and slot more than the craft
		// for the end cap, the fireworks of seven tiers and the combo text.
		var combo = Obj ("Combo");
		var comboText = combo.AddComponent<texUP> ();
		comboText.Money = combo.AddComponent<Text> ();
		comboText.speed = 20;
		// Seven prefab fireworks, named name0 to name6, one per price tier.
		GameObject[] Fireworks (string name) => Enumerable.Range (0, 7).Select (i => {
			var f = Obj (name + i);
			f.AddComponent<SpriteRenderer> ().sprite = Spr (name + i);
			// Four colours, which FireColor picks as color [id % 4].
			f.AddComponent<FireColor> ().color = new [] { new Color (1, 0, 0), new Color (0, 1, 0), new Color (0, 0, 1), new Color (1, 1, 0) };
			return Asset (f);
		}).ToArray ();
		// Six skin images: one per craft slot plus the end cap.
		Image[] Skins (GameObject g) => Enumerable.Range (0, 6).Select (i => Add<Image> ("Skin" + i, g)).ToArray ();
		var tiers = new [] { 10, 20, 30, 40, 50, 60, 70 };
		var ready = Obj ("ReadyRocket");
		var readyRocket = ready.AddComponent<ReadyRocket> ();
		readyRocket.skinImage = Skins (ready);
		readyRocket.endSprite = Spr ("end");
		readyRocket.skinSpriteUp = up;
		readyRocket.skinSpriteBody = body;
		// All six slots start empty.
		readyRocket.intSpritePosition = Empty (6);
		// Move lies in the scene, outside the prefab, so Engine.Copy leaves every copy pointing at
		// the scene's Move; the same holds for the Rockets panel below.
		readyRocket.moveObj = move;
		var mover = Obj ("MoveRocket");
		var moveRocket = mover.AddComponent<MoveRocket> ();
		moveRocket.inventoryPanel = rockets;
		moveRocket.intSprite = Empty (6);
		moveRocket.skinImage = Skins (mover);
		moveRocket.craftList = new List<int> ();
		moveRocket.trail = Obj ("Trail", mover, false);
		// Each prefab refers to the other; a copy of one keeps pointing at the other prefab, since
		// only fields inside the copied tree are remapped.
		moveRocket.instanceObject = ready;
		moveRocket.speed = 300;
		moveRocket.fierworkUp = Fireworks ("FireUp");
		moveRocket.fierworkCentr = Fireworks ("FireBody");
		moveRocket.cenaUp = tiers;
		moveRocket.cenaDown = tiers;
		moveRocket.textCombo = Asset (combo);
		// Both become assets only after all their fields are set, and both leave the scene.
		readyRocket.rocket = Asset (mover);
		Asset (ready);

		var rocket = Add<Rocket> ("Rocket");
		rocket.positions = slots;
		rocket.intPosition = Empty (5);
		// Inventory.Start copies this prefab once for each saved rocket.
		rocket.instanceObject = ready;
		rocket.inventoryPanel = rockets;
		rocket.buttonMacke = make;
		rocket.craftList = new List<int> ();

		var inventory = Add<Inventory> ("Inventory");
		// game set to true matches tab 0, the ready rockets, which is the tab shown at start.
		inventory.game = true;
		inventory.panels = new [] { rockets, parts };
		// 28 head elements named 0 to 27, one per part id, each with a count text.
		inventory.upObj = Enumerable.Range (0, 28).Select (i => Element (heads, i, up [i], "Name", "Count").AddComponent<inventoryElement> ()).ToArray ();
		inventory.bodyObj = Enumerable.Range (0, 28).Select (i => Element (bodies, i, body [i], "Name", "Count").AddComponent<inventoryElement> ()).ToArray ();
		inventory.rockets = new List<GameObject> ();
		inventory.fieldRockets = new List<GameObject> ();

		var gameControll = Add<GameControll> ("GameControll");
		gameControll.money = Add<Text> ("Coins", result);
		gameControll.fon = flash;
		gameControll.speed = 10;

		var tutorial = Add<Tutorial> ("Tutorial");
		// Eight steps, and only Step0 is active at start.
		tutorial.tutorialObj = Enumerable.Range (0, 8).Select (i => Obj ("Step" + i, tutorial.gameObject, i == 0)).ToArray ();

		// Effects: a glow, a swing, a pulse and a pointing arrow.
		var effects = Obj ("Effects");
		var glow = Add<SpriteRenderer> ("Glow", effects);
		glow.sprite = Spr ("glow");
		var pulseAlpha = glow.gameObject.AddComponent<ColorA> ();
		pulseAlpha.speed = 5;
		pulseAlpha.thisGameObject = true;
		var swing = Add<Rotate> ("Sun", effects);
		swing.speed = 30;
		swing.time = 1;
		var pulse = Add<Scale> ("Pulse", effects);
		pulse.ScaleValue = 0.2f;
		pulse.time = 1;
		var arrow = Add<Strelka> ("Arrow", effects);
		arrow.yy = 20;
		arrow.speed = 40;
		arrow.time = 1;
	}

	static void Ads () {
		Add<GBNHZinit> ("Ads");
		var testAds = Add<TestAds> ("TestAds");
		var set = typeof (TestAds).GetFields (System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).ToDictionary (f => f.Name);
		set ["loadingPanel"].SetValue (testAds, Obj ("Loading", testAds.gameObject));
		set ["charText"].SetValue (testAds, Add<Text> ("Text", testAds.gameObject));
		set ["bookId"].SetValue (testAds, "test");
		Add<SceneSwaper> ("Swaper");
	}
}
