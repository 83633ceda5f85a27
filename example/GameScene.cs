// The host's part: the engine would load the "game" scene from its files; here it is built in code.
// Art is blank placeholders: renderers without meshes, clips of silence.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class GameScene
{
	/// <summary>
	/// Set by Build and read by Program's commands: goto moves Player, attack sets the Attack
	/// trigger on WeaponAnimator, and pause shows or hides PauseMenu. All three are null until
	/// Build has run.
	/// </summary>
	public static PlayerController Player;
	public static Animator WeaponAnimator;
	public static GameObject PauseMenu;

	/// <summary>
	/// Builds the level under an inactive root, then activates it, so every field is set before the
	/// scripts wake. Objects wake in hierarchy order: the stat bars before PlayerData, the
	/// inventory window before GameController closes it.
	/// </summary>
	public static void Build()
	{
		// Templates sit under this inactive object, so they never wake themselves. Clones are made
		// from them, such as the slot that Inventory.UpdateItemCount instantiates and moves under
		// a grid.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		GameObject root = new GameObject("Scene");
		root.SetActive(false);
		Transform r = root.transform;

		// Items and recipes.
		ItemsSetup items = Make("ItemsSetup", r).AddComponent<ItemsSetup>();
		// Every type handed out below (starting items, loot, recipe results) is listed here or
		// among the food and weapons. Inventory.UpdateItemCount fetches a slot's stats from
		// ItemsSetup's itemsDictionary with the indexer, which throws for a key it lacks.
		items.itemStats = new ItemStats[] {
			Item(ItemType.Wood, "Wood"), Item(ItemType.Stone, "Stone"), Item(ItemType.Metal, "Metal"),
			Item(ItemType.CageDetails, "Cage part"), Item(ItemType.Kettle, "Kettle"), Item(ItemType.Campfire, "Campfire"),
			Item(ItemType.Matches, "Matches"), Item(ItemType.Tinder, "Tinder"),
			Item(ItemType.SpaceEngine, "Space engine"), Item(ItemType.Fuel, "Fuel"),
			Item(ItemType.PickAxe, "Pickaxe"), Item(ItemType.LWTorch, "Torch") };
		// The six numbers after the name are health, energy, fulness, oxygen, water and warmth, in
		// Food's parameter order. Snow, for example, gives 15 water but takes 10 warmth, and raw
		// Meat takes 5 health for 10 fulness.
		items.foodStats = new FoodStats[] {
			Food(ItemType.Meat, "Meat", -5, 0, 10, 0, 0, 0), Food(ItemType.FriedMeat, "Fried meat", 5, 10, 40, 0, 0, 5),
			Food(ItemType.Medicine, "Medicine", 30, 0, 0, 0, 0, 0), Food(ItemType.Water, "Water", 0, 0, 0, 0, 40, 0),
			Food(ItemType.GreenLeaf, "Green leaf", 0, 5, 5, 0, 0, 0), Food(ItemType.Snow, "Snow", 0, 0, 0, 0, 15, -10) };
		// These are kept in locals so that the player's Weapon entries below are built from them.
		// Damages are 10, 14 and 20.
		WeaponStats knife = Weapon(ItemType.Knife, "Knife", 10), axe = Weapon(ItemType.LWAXEK, "Axe", 14), spear = Weapon(ItemType.LWSPEAR, "Spear", 20);
		items.weaponStats = new WeaponStats[] { knife, axe, spear };
		// The first argument is the one result and the rest are its ingredients: a campfire takes
		// 2 wood and 2 stone, a spear 1 wood and 1 stone, and an axe 1 wood and 1 metal.
		items.recipes = new CraftingRecipe[] {
			Recipe(Ing(ItemType.Campfire, 1), Ing(ItemType.Wood, 2), Ing(ItemType.Stone, 2)),
			Recipe(Ing(ItemType.LWSPEAR, 1), Ing(ItemType.Wood, 1), Ing(ItemType.Stone, 1)),
			Recipe(Ing(ItemType.LWAXEK, 1), Ing(ItemType.Wood, 1), Ing(ItemType.Metal, 1)) };

		// The player, with the camera, the melee trigger and the weapon's animator as children.
		GameObject player = Make("FPSController", r, new Vector3(0, 1, 0), "Player");
		// This is the player's solid box. The Player tag that Make gave this object is what
		// FireLightScript's triggers check with CompareTag.
		Box(player, new Vector3(0.6f, 1.8f, 0.6f), false);
		Player = player.AddComponent<PlayerController>();
		WeaponController weapons = player.AddComponent<WeaponController>();
		weapons.weapons = new Weapon[] { new Weapon { stats = knife }, new Weapon { stats = axe }, new Weapon { stats = spear } };
		// The trigger is at world (0, 1, 1) and the player at (0, 1, 0), so it ends up 1 m in
		// front of the player and moves with it from then on.
		GameObject melee = Make("MeleeTrigger", player.transform, new Vector3(0, 1, 1));
		weapons.meleeTrigger = Box(melee, Vector3.one, true);
		// It stays closed until a swing; the attack command opens it with
		// SwitchMeleeTrigger(true).
		weapons.meleeTrigger.enabled = false;
		melee.AddComponent<WeaponTrigger>().weaponController = weapons;
		GameObject weaponModel = Make("Weapon", player.transform);
		WeaponAnimator = weaponModel.AddComponent<Animator>();
		// The Attack clip gets an event at 0.4 named MeleeTriggerOff. The AnimationEventsHelper on
		// the same object holds the WeaponController, and this event is how a swing started by the
		// attack command ends.
		WeaponAnimator.AddEvent("Attack", "MeleeTriggerOff", 0.4f);
		weaponModel.AddComponent<AnimationEventsHelper>().weaponController = weapons;
		GameObject body = Make("Body", player.transform);
		body.AddComponent<MaterialChanger>().meshObj = body.AddComponent<SkinnedMeshRenderer>();

		// The camera is at world y 1.6 and the player at y 1, so the camera sits 0.6 above the
		// player's origin. After the player moves to (0, 1, -4), the camera stands at (0, 1.6,
		// -4). The MainCamera tag lets Camera.main find it.
		GameObject cam = Make("Main Camera", player.transform, new Vector3(0, 1.6f, 0), "MainCamera");
		cam.AddComponent<Camera>();
		UnderwaterCamera underwater = cam.AddComponent<UnderwaterCamera>();
		// The ColdWater box, centred at y -1, and the fish at y -2 are placed around this level.
		underwater.waterLevel = -1f;
		underwater.fogColorUnder = new Color(0.1f, 0.3f, 0.4f);
		underwater.fogColorOver = Color.gray;
		Sky sky = Make("Sky", r).AddComponent<Sky>();
		cam.AddComponent<SkyCamera>().sky = sky;
		cam.AddComponent<BlurOptimized>();
		// A second Animator, on the camera, plays the intro. Its Intro clip has a FinishCamera
		// event at 2, and its trigger is set at the very end of Build.
		Animator introAnimator = cam.AddComponent<Animator>();
		introAnimator.AddEvent("Intro", "FinishCamera", 2f);
		cam.AddComponent<PlayIntro>();
		cam.AddComponent<CamSwipe>();
		// The arrow is made inactive, so it stays hidden until switched on. Its world position (0,
		// 1.3, 1) puts it 0.3 below the camera and 1 ahead of it.
		PointingArrow arrow = Make("PointingArrow", cam.transform, new Vector3(0, 1.3f, 1), null, false).AddComponent<PointingArrow>();
		arrow.arrowTransform = Make("Arrow", arrow.transform).transform;
		// Every child made above keeps its offset and moves with the player, 4 m back on z.
		player.transform.position = new Vector3(0, 1, -4); // off the spawn points: one of them places it

		// The ground is a 1 m thick slab centred at y -0.5, so its top is at y 0. At 400 by 400 it
		// spans -200 to 200 on x and z.
		Box(Make("Ground", r, new Vector3(0, -0.5f, 0)), new Vector3(400, 1, 400), false);

		// The screen: stat bars, panels and windows.
		GameObject canvas = Make("Canvas", r);
		GameObject gameView = Make("GAME", canvas.transform);
		// Program's screen listing names each bar by cutting the first three letters off its name,
		// so BarHealth shows as health. The names must keep that three-letter prefix.
		StatBar health = Bar("BarHealth", gameView, new Color(1, 0, 0)), energy = Bar("BarEnergy", gameView, new Color(1, 1, 0)),
			fulness = Bar("BarFulness", gameView, new Color(0, 1, 0)), oxygen = Bar("BarOxygen", gameView, new Color(0, 0, 1)),
			water = Bar("BarWater", gameView, new Color(0, 0, 1)), warm = Bar("BarWarm", gameView, new Color(1, 0, 0));
		// The oxygen bar starts hidden. UnderwaterCamera gets both of its parts to show and hide,
		// and Program lists the oxygen bar only while the indicator is active.
		oxygen.BarIndicator.SetActive(false);
		oxygen.BarBack.SetActive(false);
		underwater.barOxygenObjects = new GameObject[] { oxygen.BarIndicator, oxygen.BarBack };

		// One slot template, with its Button, serves all three inventory panels.
		InventoryItem slot = Make("Slot", prefabs.transform).AddComponent<InventoryItem>();
		slot.gameObject.AddComponent<Button>();
		Panel<InventoryHotPanel>("HotPanel", gameView, slot);
		Panel<InventoryEquipped>("Equipped", gameView, slot);
		// The loot button is hidden at start; Program's screen lists it only while it is active.
		GameObject lootButton = Make("LootButton", gameView.transform, Vector3.zero, null, false);
		GameObject cookButton = Make("CookButton", gameView.transform);
		GameObject joystick = Make("Joystick", gameView.transform);
		joystick.AddComponent<Canvas>();
		Make("Knob", joystick.transform).AddComponent<Image>();
		Image joystickImage = Make("JoystickImage", gameView.transform).AddComponent<Image>();

		LootJournal journal = Make("Journal", canvas.transform, Vector3.zero, null, false).AddComponent<LootJournal>(); // shown by its first message
		Make("Text", journal.transform).AddComponent<Text>();
		GameObject historyPanel = Make("HistoryPanel", canvas.transform, Vector3.zero, null, false);
		historyPanel.AddComponent<HistoryPhraseRemove>();
		Text historyText = Make("HistoryText", historyPanel.transform).AddComponent<Text>();

		// The window is made active. Program's inventory command reopens it with SetActive(true),
		// and the recipe and craft commands refuse while it is inactive in the hierarchy.
		GameObject window = Make("InventoryWindow", canvas.transform);
		Panel<InventoryBackpack>("Backpack", window, slot);
		// The recipe template gets its Button and Text here because Program reads each recipe
		// item's text. It also compares the button's normal colour to tell available recipes from
		// unavailable ones.
		RecipeItem recipeItem = Make("RecipeItem", prefabs.transform).AddComponent<RecipeItem>();
		recipeItem.button = recipeItem.gameObject.AddComponent<Button>();
		recipeItem.text = Make("Text", recipeItem.transform).AddComponent<Text>();
		RecipesWindow recipes = Make("Recipes", window.transform).AddComponent<RecipesWindow>();
		recipes.recipeItemPrefab = recipeItem.gameObject;
		recipes.recipesGridTrf = Make("Grid", recipes.transform).transform;
		RecipeDetails details = Make("RecipeDetails", window.transform).AddComponent<RecipeDetails>();
		details.text = Make("Text", details.transform).AddComponent<Text>();
		weapons.inventoryWindow = window;

		GameObject screenWin = Make("ScreenWin", canvas.transform, Vector3.zero, null, false);
		GameObject screenLose = Make("ScreenLose", canvas.transform, Vector3.zero, null, false);
		GameObject intro = Make("Intro", canvas.transform, Vector3.zero, null, false);
		GameObject tutor = Make("Tutor", canvas.transform, Vector3.zero, null, false);
		// The menu is also stored in PauseMenu for Program's pause command, and it is put in the
		// link buttons' menu list below.
		GameObject pauseMenu = PauseMenu = Make("PauseMenu", canvas.transform, Vector3.zero, null, false);
		// Program finds this panel with GameObject.Find("GreenScreen"), which sees only active
		// objects, so the name must stay. While the panel is hidden the lookup gives null and the
		// listing skips it.
		GameObject greenScreen = Make("GreenScreen", canvas.transform, Vector3.zero, null, false);
		GameObject glasses = Make("Glasses", canvas.transform, Vector3.zero, null, false);
		Animator redEffect = Make("RedEffect", canvas.transform).AddComponent<Animator>();
		// The map camera sits 100 m above the origin and starts inactive. Program reports the map
		// as open while this object is active, and the markers below sit at y 50, between it and
		// the ground.
		GameObject mapCamera = Make("MapCamera", r, new Vector3(0, 100, 0), null, false);
		mapCamera.AddComponent<Camera>();
		ShowHideUrls urls = Make("UrlButtons", canvas.transform).AddComponent<ShowHideUrls>();
		urls.menu = new GameObject[] { pauseMenu, screenWin, screenLose };
		urls.btn1 = Make("UrlButton1", urls.transform);
		urls.btn2 = Make("UrlButton2", urls.transform);
		Make("EventSystem", r).AddComponent<ReplaceSelection>();

		// Story: two spots, each with a cage part, and the rocket place under the raptor.
		Transform spot1 = HistorySpot("HistoryPlace1", r, new Vector3(30, 1, 30));
		Transform spot2 = HistorySpot("HistoryPlace2", r, new Vector3(-30, 1, 30));
		// The raptor hovers 7 m above the rocket place at (0, 1, 80), whose trigger's
		// ConsumeItemAtPlace is set to CageDetails.
		AnimateSpaceRaptor raptor = Make("SpaceRaptor", r, new Vector3(0, 8, 80)).AddComponent<AnimateSpaceRaptor>();
		GameObject rocket = Make("RocketPlace", r, new Vector3(0, 1, 80));
		Box(rocket, new Vector3(4, 4, 4), true);
		rocket.AddComponent<ConsumeItemAtPlace>().itemType = ItemType.CageDetails;
		Loot("Engine", r, new Vector3(20, 1, 60), 1, Ing(ItemType.SpaceEngine, 1));
		Loot("Fuel", r, new Vector3(-20, 1, 60), 1, Ing(ItemType.Fuel, 4));

		// The game controller and the player's stats.
		GameObject gc = Make("GameController", r);
		GameController game = gc.AddComponent<GameController>();
		// PlayerData is fetched, not added. It must already be on this object once GameController
		// is added, or data is null and the next line throws.
		PlayerData data = gc.GetComponent<PlayerData>();
		data.healthMax = data.energyMax = data.fulnessMax = data.oxygenMax = data.waterMax = data.warmMax = 100f;
		// The value is negative, so warmth runs down by itself. If it is applied each second, a
		// full 100 lasts 500 seconds when nothing adds any.
		data.warmRegenPerSecond = -0.2f;
		data.barHealth = health; data.barEnergy = energy; data.barFulness = fulness;
		data.barOxygen = oxygen; data.barWater = water; data.barWarm = warm;
		data.underwaterCamera = underwater;
		data.redEffectAnimator = redEffect;
		game.LootButton = lootButton;
		game.CookButton = cookButton;
		game.playerController = Player;
		game.weaponController = weapons;
		game.ScreenWin = screenWin;
		game.ScreenLose = screenLose;
		game.intro = intro;
		game.tutor = tutor;
		game.GAME = gameView;
		game.joystickControl = joystick;
		game.joystickImage = joystickImage;
		game.lootJournal = journal;
		game.historyText = historyText;
		// There are three strings, and below there are three hidden HistoryMessage objects,
		// numbered 0 to 2.
		game.historyStrings = new string[] {
			"The raptor broke the spaceship cage apart. Its parts are somewhere out there.",
			"A part of the cage! Take it to the rocket under the raptor; the arrow shows the way.",
			"Find the parts of the spaceship cage: follow the arrow." };
		game.historyMessages = new GameObject[3];
		for(int i = 0; i < game.historyMessages.Length; i++)
			game.historyMessages[i] = Make("HistoryMessage" + i, canvas.transform, Vector3.zero, null, false);
		game.historyTransforms = new Transform[] { spot1, spot2 };
		game.raptorTransform = raptor.transform;
		game.pointingArrow = arrow;
		game.minimapCamera = mapCamera;
		game.glasses = glasses;
		// The clips are silent: 1 s for eating, while frying gets its own AudioSource on the
		// controller with a 2 s clip.
		game.eatSound = Clip("eat", 1);
		game.frySound = gc.AddComponent<AudioSource>();
		game.frySound.clip = Clip("fry", 2);
		// A new game starts with one knife, one box of matches, one tinder and one kettle.
		game.startingItems = new CraftingIngredient[] { Ing(ItemType.Knife, 1), Ing(ItemType.Matches, 1), Ing(ItemType.Tinder, 1), Ing(ItemType.Kettle, 1) };
		// The fireplace is a template under Prefabs, so it never wakes; only clones placed in the
		// level take part.
		GameObject fireplace = Make("Fireplace", prefabs.transform);
		Box(fireplace, new Vector3(4, 4, 4), true);
		fireplace.AddComponent<FireLightScript>().enabled = false;
		game.fireplacePrefab = fireplace;
		Make("SaveAndLoad", r).AddComponent<SaveAndLoad>();

		// The map around the start.
		SpawnPlayer spawn = Make("SpawnPoints", r).AddComponent<SpawnPlayer>();
		Make("Spawn1", spawn.transform, new Vector3(0, 1, 0));
		Make("Spawn2", spawn.transform, new Vector3(0, 1, 3));
		Loot("Supplies", r, new Vector3(6, 1, 0), 3, Ing(ItemType.Wood, 2), Ing(ItemType.Stone, 2), Ing(ItemType.Meat, 1));
		SpawnItems spawner = Make("ItemSpawner", r, new Vector3(-6, 1, 0)).AddComponent<SpawnItems>();
		// The spawned item's template is a loot object made under Prefabs, so it never wakes
		// itself; Loot returns the object so it can be used here.
		spawner.itemPrefab = Loot("Medicine", prefabs.transform, Vector3.zero, 1, Ing(ItemType.Medicine, 1), Ing(ItemType.Water, 1));
		spawner.respawnTimerBase = 10f;
		spawner.randomModifier = 2f;

		// The tree is tagged Tree, solid at 1 by 2 by 1, and gives 3 wood.
		GameObject tree = Make("Tree", r, new Vector3(10, 1, 10), "Tree");
		Box(tree, new Vector3(1, 2, 1), false);
		TreeController tc = tree.AddComponent<TreeController>();
		tc.loot = new CraftingIngredient[] { Ing(ItemType.Wood, 3) };
		GameObject forest = Make("Forest", r, new Vector3(-10, 0, 20));
		// The swap's two OldTree children carry Unity's Tree component, and its replacement is the
		// TreePrefab template.
		ChangeObjectToPrefab swap = forest.AddComponent<ChangeObjectToPrefab>();
		Make("OldTree1", forest.transform, new Vector3(-10, 0, 22)).AddComponent<Tree>();
		Make("OldTree2", forest.transform, new Vector3(-12, 0, 20)).AddComponent<Tree>();
		swap.prefab = Make("TreePrefab", prefabs.transform);

		// The radiation zone is a 20 by 10 by 20 trigger at (-40, 1, -40) with a multiplier of 10.
		// It is given the same GreenScreen panel that Program lists.
		RadiationZone radiation = Make("RadiationZone", r, new Vector3(-40, 1, -40)).AddComponent<RadiationZone>();
		Box(radiation.gameObject, new Vector3(20, 10, 20), true);
		radiation.mult = 10f;
		radiation.greenScreen = greenScreen;
		// Box returns the collider, so .gameObject is needed to add ColdWater. The 6 m tall box,
		// centred at y -1, spans y -4 to 2.
		Box(Make("ColdWater", r, new Vector3(40, -1, -40)), new Vector3(20, 6, 20), true).gameObject.AddComponent<ColdWater>();
		Make("Fish", r, new Vector3(40, -2, -40)).AddComponent<FishItem>();

		// Box adds a new collider on each call, so the trap gets two: a solid 1 by 0.5 by 1 body
		// and a taller 1.2 by 2 by 1.2 trigger around it.
		GameObject trap = Make("Trap", r, new Vector3(0, 0.2f, -10));
		trap.AddComponent<Rigidbody>();
		Box(trap, new Vector3(1, 0.5f, 1), false);
		Box(trap, new Vector3(1.2f, 2f, 1.2f), true);
		trap.AddComponent<WTrap>().animator = Make("TrapModel", trap.transform).AddComponent<Animator>();

		GameObject portal = Make("Portal", r, new Vector3(0, 1, -60));
		Box(portal, new Vector3(3, 3, 3), true);
		portal.AddComponent<Portal>().playerController = Player;

		HealthPack pack = Make("HealthPack", r, new Vector3(-10, 1, -10)).AddComponent<HealthPack>();
		pack.player = Player;
		pack.pos = player.transform;
		pack.addH = 25;
		Sound("sndHealthPack", r);
		GameObject coin = Make("Coin", r, new Vector3(10, 1, -10));
		Box(coin, Vector3.one, true);
		coin.AddComponent<Coin>().addMoney = 1;
		Sound("sndCoin", r);

		MapItem playerMarker = Make("PlayerMarker", r, new Vector3(0, 50, 0)).AddComponent<MapItem>();
		playerMarker.target = player.transform;
		playerMarker.followRotation = true;
		// spot1's first child is the CagePart loot that HistorySpot made, so this marker follows
		// the first cage part.
		Make("CageMarker", r, new Vector3(0, 50, 0)).AddComponent<MapItem>().target = spot1.GetChild(0);

		SoundTrack soundtrack = Make("SoundTrack", r).AddComponent<SoundTrack>();
		soundtrack.gameObject.AddComponent<AudioSource>();
		soundtrack.soundtrackClips = new AudioClip[] { Clip("track1", 30), Clip("track2", 40) };
		GameObject spinner = Make("Spinner", r, new Vector3(15, 1, -15));
		spinner.AddComponent<Rigidbody>().isKinematic = true;
		Make("SpinnerPart", spinner.transform);
		spinner.AddComponent<AddSomeForce>();
		GameObject crate = Make("Crate", r, new Vector3(15, 0.4f, 15));
		crate.AddComponent<Rigidbody>();
		Box(crate, Vector3.one, false);
		crate.AddComponent<BreakableRigidbody>();

		// Animal bots: a spawner that loads wolves from Resources, and an adder that makes a deer.
		GameObject wolf = Animal("Wolf", prefabs.transform, BotAggroType.Strong);
		// The wolf template is registered as the resource Bots/Wolf, and the spawner is given the
		// name Wolf.
		Resources.Register("Bots/Wolf", wolf);
		SpawnAnimalBot botSpawner = Make("BotSpawner", r, new Vector3(60, 1, 60)).AddComponent<SpawnAnimalBot>();
		botSpawner.gameObject.AddComponent<MeshRenderer>();
		botSpawner.gameObject.AddComponent<MeshFilter>();
		botSpawner.prefabNames = new string[] { "Wolf" };
		botSpawner.dlow = 20f;
		botSpawner.randomRange = 2;
		botSpawner.max = 3;
		Box(Make("Wall", r, new Vector3(70, 1, 60)), new Vector3(0.5f, 2, 10), false);
		// This trigger is tagged botBorder, 10 m wide at z 70, beside the solid wall at x 70.
		Box(Make("BotBorder", r, new Vector3(60, 1, 70), "botBorder"), new Vector3(10, 2, 0.5f), true);
		BotAdder adder = Make("BotAdder", r, new Vector3(-60, 3, 60)).AddComponent<BotAdder>();
		// The deer is built by the same Animal method as the wolf but with Flee aggro. BotAdder
		// gets it with a radius of 3.
		adder.bot = Animal("Deer", prefabs.transform, BotAggroType.Flee);
		adder.radius = 3f;

		LANRIDORHeyzap ads = Make("Ads", r).AddComponent<LANRIDORHeyzap>();
		ads.publisherId = "example-publisher";
		ads.banner = true;

		root.SetActive(true);
		// The intro trigger is set only now, when the camera's Animator is active.
		introAnimator.SetTrigger("Intro");
	}

	/// <summary>
	/// An animal: a solid body tagged Animal with a Rigidbody, its attack's animation events, a
	/// melee trigger that its swing switches on, and an HP bar.
	/// </summary>
	static GameObject Animal(string name, Transform parent, BotAggroType aggro)
	{
		// The animal is made at the world origin under its parent. The box is 1 high with its
		// centre 0.5 up, so it spans y 0 to 1 and the body rests on the object's origin.
		GameObject animal = Make(name, parent, Vector3.zero, "Animal");
		Box(animal, new Vector3(0.8f, 1f, 1.4f), false).center = new Vector3(0, 0.5f, 0);
		animal.AddComponent<Rigidbody>();
		Animator animator = animal.AddComponent<Animator>();
		// The Attack state's events open and close the swing at 0.2 and 0.6; between them the
		// melee trigger, closed below, is live.
		animator.AddStateEvent((int)BotAnimationState.Attack, "MeleeSwingBegin", 0.2f);
		animator.AddStateEvent((int)BotAnimationState.Attack, "MeleeSwingEnd", 0.6f);
		AnimalBotController bot = animal.AddComponent<AnimalBotController>();
		bot.aggroType = aggro;
		bot.moveSpeed = 2f;
		bot.slowRepeatRate = 0.2f; // looks for walls often enough to turn before touching one
		// The animal has ten health. If a hit takes the weapon's damage, a knife's 10, an axe's 14
		// or a spear's 20 each end it in one blow.
		bot.healthMax = 10;
		bot.lootTypes = new CraftingIngredient[] { Ing(ItemType.Meat, 2) };
		bot.meshRenderer = Make("Model", animal.transform).AddComponent<SkinnedMeshRenderer>();
		// With the animal at the origin, world (0, 1, 0.9) is 0.9 ahead and 1 up. The 0.6 box then
		// reaches from 0.6 to 1.2 ahead.
		GameObject melee = Make("MeleeTrigger", animal.transform, new Vector3(0, 1, 0.9f));
		bot.meleeTrigger = Box(melee, new Vector3(0.6f, 0.6f, 0.6f), true);
		bot.meleeTrigger.enabled = false;
		melee.AddComponent<BotMeleeTrigger>().bot = bot;
		// The HP bar sits 1.5 up, above the 1 m body. It has red and white bar transforms for
		// BotHPBar and a quad renderer.
		BotHPBar bar = Make("HPBar", animal.transform, new Vector3(0, 1.5f, 0)).AddComponent<BotHPBar>();
		bar.redBar = Make("Red", bar.transform).transform;
		bar.whiteBar = Make("White", bar.transform).transform;
		Make("Quad", bar.transform).AddComponent<MeshRenderer>();
		return animal;
	}

	/// <summary>
	/// The spot is an 8 by 4 by 8 trigger holding one cage part. The part is made at the spot's own
	/// position, since Make takes world positions, and as the spot's only child it is GetChild(0).
	/// </summary>
	static Transform HistorySpot(string name, Transform parent, Vector3 position)
	{
		GameObject spot = Make(name, parent, position);
		Box(spot, new Vector3(8, 4, 8), true);
		spot.AddComponent<HistoryPlace>().itemType = ItemType.CageDetails;
		Loot("CagePart", spot.transform, position, 1, Ing(ItemType.CageDetails, 1));
		return spot.transform;
	}

	/// <summary>
	/// Builds a 2 m trigger with a LootItem. The params ingredients become whatToLoot, and count
	/// goes to lootsCount unchanged.
	/// </summary>
	static GameObject Loot(string name, Transform parent, Vector3 position, int count, params CraftingIngredient[] what)
	{
		GameObject go = Make(name, parent, position);
		Box(go, new Vector3(2, 2, 2), true);
		LootItem li = go.AddComponent<LootItem>();
		li.whatToLoot = what;
		li.lootsCount = count;
		return go;
	}

	/// <summary>
	/// Adds the panel type T with its own GridLayoutGroup, where UpdateItemCount puts new slots and
	/// InventoryEquipped.AddItem moves equipped ones.
	/// </summary>
	static T Panel<T>(string name, GameObject parent, InventoryItem slot) where T : Inventory
	{
		GameObject go = Make(name, parent.transform);
		T inventory = go.AddComponent<T>();
		inventory.gridLayoutGroup = go.AddComponent<GridLayoutGroup>();
		inventory.slotPrefab = slot;
		return inventory;
	}

	/// <summary>
	/// Each bar has Indicator and Back children with Images. Hiding both makes the whole bar
	/// vanish, as is done for oxygen.
	/// </summary>
	static StatBar Bar(string name, GameObject parent, Color color)
	{
		GameObject go = Make(name, parent.transform);
		StatBar bar = go.AddComponent<StatBar>();
		bar.barColor = color;
		bar.BarIndicator = Make("Indicator", go.transform);
		bar.BarIndicator.AddComponent<Image>();
		bar.BarBack = Make("Back", go.transform);
		bar.BarBack.AddComponent<Image>();
		return bar;
	}

	static void Sound(string name, Transform parent)
	{
		Make(name, parent).AddComponent<AudioSource>().clip = Clip(name, 1);
	}

	/// <summary>
	/// Creates a mono clip at 44100 Hz, not streamed, with 44100 samples per second of length; for
	/// example, 30 s gives 1,323,000 samples.
	/// </summary>
	static AudioClip Clip(string name, int seconds)
	{
		return AudioClip.Create(name, 44100 * seconds, 1, 44100, false);
	}

	/// <summary>
	/// Adds a new BoxCollider on each call, so calling it twice on one object leaves two colliders.
	/// It returns the collider so callers can set its centre or enabled flag.
	/// </summary>
	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// SetParent with false keeps the local values, and then position is set in world space, so the
	/// argument is a world position. A child made with the default stands at the world origin, not
	/// at its parent. The active flag is set last, and under the inactive root even active objects
	/// wait to wake.
	/// </summary>
	static GameObject Make(string name, Transform parent, Vector3 position = default(Vector3), string tag = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.position = position;
		if(tag != null)
			go.tag = tag;
		go.SetActive(active);
		return go;
	}

	static ItemStats Item(ItemType type, string name)
	{
		return new ItemStats { itemType = type, itemName = name };
	}

	static FoodStats Food(ItemType type, string name, float health, float energy, float fulness, float oxygen, float water, float warm)
	{
		return new FoodStats { itemType = type, itemName = name, healingAmount = health, energyAmount = energy,
			fulnessAmount = fulness, oxygenAmount = oxygen, waterAmount = water, warmAmount = warm };
	}

	static WeaponStats Weapon(ItemType type, string name, int damage)
	{
		return new WeaponStats { itemType = type, itemName = name, weaponType = WeaponType.Melee, damage = damage };
	}

	static CraftingRecipe Recipe(CraftingIngredient result, params CraftingIngredient[] ingredients)
	{
		// Wraps the single result in a one-element results array.
		return new CraftingRecipe { ingredients = ingredients, results = new CraftingIngredient[] { result } };
	}

	static CraftingIngredient Ing(ItemType type, int count)
	{
		return new CraftingIngredient { type = type, count = count };
	}
}
