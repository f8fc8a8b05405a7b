/*
 * Builds each scene in code: Engine.Launch gets `all`, and when a scene loads, Engine.Load runs
 * its builder. Components added while the builder runs wait for Awake until it returns, so the
 * values set here are in place first. Objects made with Engine.Prefab stay out of the scene until
 * Instantiate copies and wakes them. Every sprite and clip is a new blank object, told apart in
 * the output only by its name.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The four scenes in build order, built in code as the editor would have saved them: the objects
/// that the scripts find by name, their components and inspector values, and blank placeholder
/// sprites and clips named so that the output can be read.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Engine.Launch loads index 0, and Application.LoadLevel looks a scene up by these names. The
	/// index it finds becomes loadedLevel and the OnLevelWasLoaded argument, so the names must
	/// match the scripts' calls and the order sets the numbers.
	/// </summary>
	public static readonly (string, System.Action)[] all = {
		("StartPage", StartPage), ("Action", Action), ("UpgradeMenu", UpgradeMenu), ("End", End)
	};

	/// <summary>
	/// Sprites named 0 to 9, made once and shared by every digit of every counter in all scenes.
	/// </summary>
	static readonly Sprite[] numerals = Enumerable.Range(0, 10).Select(i => S(i.ToString())).ToArray();
	/// <summary>
	/// Eighty frames, bar 0 to bar 79, shared by every enemy bar and the fridge bar.
	/// </summary>
	static readonly Sprite[] bar = Frames("bar", 80);

	/// <summary>
	/// Each call makes a new object, and Object's == compares by reference, so two sprites of the
	/// same name are still unequal.
	/// </summary>
	static Sprite S(string name) => new Sprite { name = name };
	static AudioClip A(string name) => new AudioClip { name = name };
	/// <summary>
	/// Names count up from first: Frames("level", 10, 1) gives level 1 to level 10.
	/// </summary>
	static Sprite[] Frames(string name, int count, int first = 0) =>
		Enumerable.Range(first, count).Select(i => S(name + " " + i)).ToArray();

	/// <summary>
	/// The object joins the scene at once, so Find and look see it, and it starts as a root unless
	/// a parent is given.
	/// </summary>
	static GameObject Obj(string name, string sprite = null, Transform parent = null) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		if (sprite != null)
			go.AddComponent<SpriteRenderer>().sprite = S(sprite);
		return go;
	}

	/// <summary>Idle, lit and dimmed looks of a button.</summary>
	static Sprite[] Looks(string name) => new[] { S(name), S(name + " lit"), S(name + " dim") };

	/// <summary>
	/// The renderer's sprite and sprites[0] share a name but are separate objects, since S is
	/// called for each.
	/// </summary>
	static NewGame Button(string name, string look, bool isNewGame) {
		GameObject go = Obj(name, look);
		NewGame button = go.AddComponent<NewGame>();
		button.sprites = Looks(look);
		button.isNewGame = isNewGame;
		return button;
	}

	/// <summary>A MoneyGUI with its digits as children, the most significant first.</summary>
	static void Counter(GameObject go, int size) {
		MoneyGUI gui = go.AddComponent<MoneyGUI>();
		gui.size = size;
		gui.mDigits = new GameObject[size];
		// Children are made from the last index down, so mDigits[size - 1] is the first child;
		// with size 5, look lists the digits at indexes 4 to 0. Each renderer starts with no
		// sprite and prints nothing until one is set.
		for (int t = size - 1; t >= 0; t--) {
			gui.mDigits[t] = Obj("digit", null, go.transform);
			gui.mDigits[t].AddComponent<SpriteRenderer>();
			gui.mDigits[t].AddComponent<digit>().digits = numerals;
		}
	}

	static void Bar(GameObject go, Sprite[] frames) {
		// The bar opens on frame 0, and HP holds all the frames.
		go.AddComponent<SpriteRenderer>().sprite = frames[0];
		go.AddComponent<HP>().healths = frames;
	}

	static GameObject Enemy(string name, string barName, float health, GameObject coin) {
		// NAME 0 is the first of the two frames set below, and the bar is a child, so it moves
		// with the enemy.
		GameObject go = Obj(name, name + " 0");
		EnemyGuts guts = go.AddComponent<EnemyGuts>();
		guts.health = health;
		guts.dcoins = 3;
		guts.Coin = coin;
		enemyAnim anim = go.AddComponent<enemyAnim>();
		anim.sSprites = anim.wSprites = Frames(name, 2);
		anim.fps = 4;
		anim.Coin = coin;
		Bar(Obj(barName, null, go.transform), bar);
		return go;
	}

	public static void StartPage() {
		Obj("Camera").AddComponent<Camera>();
		Obj("brains").AddComponent<brains>();
		Button("NewGameButton", "new game", true);
		Button("ContinueButton", "continue", false);
		Obj("DeleteSave", "delete save").AddComponent<DeleteSave>().sprites = Looks("delete save");
		Obj("Demo").AddComponent<DemoScript>().guiSkin = new GUISkin();
	}

	public static void Action() {
		GameObject cam = Obj("Camera");
		cam.transform.position = new Vector3(0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cameraFadeIn sounds = cam.AddComponent<cameraFadeIn>();
		sounds.gong = A("gong");
		sounds.music = A("music");
		sounds.coinClip = A("coin");
		sounds.multCoinClip = A("coins");
		sounds.powerUp = A("power-up");
		sounds.miss = new[] { A("miss 1"), A("miss 2") };
		sounds.hitSmall = new[] { A("hit 1"), A("hit 2") };
		sounds.hitBig = new[] { A("big hit"), A("yell") };
		sounds.Text1 = new[] { A("text 1"), A("text 2") };
		sounds.Lightning1 = new[] { A("lightning") };
		sounds.Lightning2 = A("thunder");
		sounds.BossPU = A("boss power-up");
		sounds.BossMusic = A("boss music");
		sounds.chimes = A("chimes");
		sounds.cymbal = A("cymbal");
		cam.AddComponent<StartCameraMove>().scrlSpd = 5;
		cam.AddComponent<escape>();

		Obj("Space2", "space 2");
		Obj("Space1", "space 1").AddComponent<Scroll>();
		for (int i = 1; i <= 3; i++)
			Obj("LightningBolt" + i, "lightning").GetComponent<Renderer>().enabled = false;

		// A prefab is not in the scene: Find, look and the frame loop skip it, and its components
		// get no Awake until Instantiate copies and wakes them. The copy is memberwise, so arrays
		// such as the coin frames are shared with every clone.
		GameObject coin = Engine.Prefab("Coin");
		coin.AddComponent<SpriteRenderer>();
		coin.AddComponent<Rigidbody>();
		fly flight = coin.AddComponent<fly>();
		flight.sprites = Frames("coin", 4);
		flight.fps = 8;
		flight.minX = -50;
		flight.maxX = 50;
		flight.minY = 100;
		flight.maxY = 200;

		GameObject pu1 = Engine.Prefab("PU1");
		pu1.AddComponent<SpriteRenderer>().sprite = S("power-up");
		pu1.AddComponent<Spin>();
		pu1.AddComponent<PowerUp>();

		GameObject sandwich = Engine.Prefab("Sandwich");
		sandwich.AddComponent<SpriteRenderer>().sprite = S("sandwich");
		sandwich.AddComponent<Sandwich>();

		GameObject fridge = Engine.Prefab("Fridge");
		fridge.AddComponent<SpriteRenderer>().sprite = S("fridge");
		fridge.AddComponent<Rigidbody>();
		fridge.AddComponent<Fridge>();
		EnemyGuts fridgeGuts = fridge.AddComponent<EnemyGuts>();
		fridgeGuts.isLastBoss = fridgeGuts.fridge = true;
		fridgeGuts.health = 40;
		fridgeGuts.Coin = sandwich;
		GameObject fridgeBar = Engine.Prefab("FridgeHealth");
		// Parented so that Clone copies the bar along with each fridge.
		fridgeBar.transform.parent = fridge.transform;
		Bar(fridgeBar, bar);

		// Fought from the last entry down to Rip at index 0.
		GameObject[] enemies = {
			Enemy("Rip", "ripHealth", 60, coin), Enemy("Number1", "N1Health", 40, coin), Enemy("Number2", "N2Health", 30, coin),
			Enemy("Number4", "N4Health", 30, coin), Enemy("Number5", "N5Health", 30, coin), Enemy("Number6", "N6Health", 30, coin),
			Enemy("Number7", "N7Health", 30, coin), Enemy("Number8", "N8Health", 30, coin), Enemy("Number9", "N9Health", 30, coin),
			Enemy("Number10", "N10Health", 30, coin)
		};
		// Rip, fought last, drops the fridge prefab instead of coins.
		enemies[0].GetComponent<EnemyGuts>().isLastBoss = true;
		enemies[0].GetComponent<EnemyGuts>().Coin = fridge;
		// Find works here because the enemies, unlike the prefabs, are in the scene.
		GameObject.Find("ripHealth").GetComponent<Renderer>().enabled = false;
		enemies[1].GetComponent<EnemyGuts>().secondToLast = true;

		GameObject spawn = Obj("PowerUpSpawn");
		spawn.transform.position = new Vector3(1, 2, 0);
		GameObject dale = Obj("Dale", "Dale 0");
		DalesGuts guts = dale.AddComponent<DalesGuts>();
		guts.enemies = enemies;
		guts.spawnPoint = spawn;
		guts.PU1 = pu1;
		guts.atkMult = 10;
		guts.defMult = 1;
		DaleAnim anim = dale.AddComponent<DaleAnim>();
		anim.sSprites = Frames("Dale", 2);
		anim.wSprites = Frames("Dale walking", 4);
		anim.fps = 4;
		Obj("DalePos").transform.position = new Vector3(-2, 0, 0);

		ActionBar hud = Obj("HUD", "HUD 0").AddComponent<ActionBar>();
		hud.Actions = Frames("HUD", 42);
		hud.barSpeed = .5f;
		hud.spawnPoint = spawn;
		hud.PU1 = pu1;
		// Dale's bar has its own eighty frames, named Health 0 to Health 79.
		Bar(Obj("Health"), Frames("Health", 80));
		Counter(Obj("MoneyCounter"), 5);
		GameObject rounds = Obj("RoundCounter");
		Counter(rounds, 2);
		// The round counter's MoneyGUI and RoundCounter share one object.
		rounds.AddComponent<RoundCounter>();
		powerBack glow = Obj("powerUpBack", "power glow 0").AddComponent<powerBack>();
		glow.sprites = Frames("power glow", 2);
		glow.fps = 4;

		GameObject box = Obj("TextBox", "text box");
		Dialog dialog = box.AddComponent<Dialog>();
		// One child named letter for each character, with its sprite named by that character:
		// page1 gives five letters.
		GameObject[] Page(string text) => text.Select(c => Obj("letter", c.ToString(), box.transform)).ToArray();
		dialog.dialog1 = Page("page1");
		dialog.dialog2 = Page("page2");
		dialog.dialog3 = Page("page3");
		dialog.dialog4 = Page("page4");
	}

	public static void UpgradeMenu() {
		GameObject cam = Obj("Camera");
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		cam.AddComponent<UpgradeCamera>().buy = A("buy");
		Counter(Obj("MoneyCounter"), 5);
		Sprite[] levels = Frames("level", 10, 1);
		foreach (string name in new[] { "Health", "Attack", "Defense", "Hits", "MoneyMult", "Speed" }) {
			// The object name picks the upgrade. Exactly one flag below is true, and a four-digit
			// counter sits under each button.
			GameObject go = Obj(name, "level 1");
			UpgradeButton button = go.AddComponent<UpgradeButton>();
			button.box = levels;
			button.isHealth = name == "Health";
			button.isAttack = name == "Attack";
			button.isDefense = name == "Defense";
			button.isHits = name == "Hits";
			button.isMoney = name == "MoneyMult";
			button.isSpeed = name == "Speed";
			Counter(go, 4);
		}
		Button("NewGameButton", "fight", true);
	}

	public static void End() {
		Obj("Camera").AddComponent<Camera>();
		Counter(Obj("EndDayCounter"), 2);
		// Both end buttons set isNewGame too, with a second flag to tell them apart.
		Button("UpgradeMenuButton", "upgrades", true).isEnd = true;
		Button("StartPageButton", "start page", true).isGoToStart = true;
	}
}
