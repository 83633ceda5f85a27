/*
 * Plays each feature of the game end to end through Play: each test builds a fresh scene with
 * Play.Start or Play.Playing, drives it with the same text commands the program takes via Play.Do,
 * and checks GameController, the inventories and scene objects. Start clears the engine and,
 * unless keepSaves is set, wipes PlayerPrefs, so tests share no state; save tests call Start a
 * second time with keepSaves to read back what was written. Time passes only through "wait"
 * commands, so every duration in the asserts counts those seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the program's scene and commands.
/// </summary>
public class JobTests
{
	[Fact]
	public void StartShowsThePausedIntroThenPlaysAndShowsTheTutorialOnce()
	{
		// Start runs a single frame, so the intro is up with time stopped and the joystick canvas
		// hidden until the "play" command.
		GameController game = Play.Start();
		Assert.True(game.intro.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(game.joystickControl.GetComponent<Canvas>().enabled);

		Play.Do("play");
		Assert.False(game.intro.activeSelf);
		Assert.True(game.GAME.activeSelf);
		Assert.Equal(GameState.Play, game.playerData.gameState);
		Assert.True(game.joystickControl.GetComponent<Canvas>().enabled);

		// The first "tutor" shows the tutorial and stops time; after "pause off" a second "tutor"
		// leaves it hidden, which is the once-only rule in the test's name.
		Play.Do("tutor");
		Assert.True(game.tutor.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Play.Do("pause off");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(game.tutor.activeSelf);
		Play.Do("tutor");
		Assert.False(game.tutor.activeSelf);
		Play.Do("pause on");
		Assert.Equal(GameState.Pause, game.playerData.gameState);
	}

	[Fact]
	public void LootInRangeGoesIntoBackpackHotPanelAndJournal()
	{
		GameController game = Play.Playing();
		Play.Do("wait 1.5");
		Assert.True(game.lootJournal.gameObject.activeSelf); // the start items' lines, which first showed it
		// At 6 1 0 the loot button appears, and one loot adds 2 Wood and writes a journal line
		// that names that count.
		Play.Do("goto 6 1 0");
		Assert.True(game.LootButton.activeSelf);
		Play.Do("loot");
		Assert.Equal(2, Play.Count(ItemType.Wood));
		Assert.Equal(2, InventoryHotPanel.Instance.itemsDictionary[ItemType.Stone].count);
		Assert.Contains("You picked up 2 Wood(s)", game.lootJournal.text.text);

		Play.Do("goto -6 1 0");
		Play.Do("loot");
		Assert.Equal(1, Play.Count(ItemType.Medicine));
		// Right after the Medicine is taken the spawner's slot is empty; 13 s later it holds a new
		// item whose LootItem points back at this spawner through parentSI.
		SpawnItems spawner = Play.Find<SpawnItems>("ItemSpawner");
		Assert.True(spawner.itemGO == null);
		Play.Do("wait 13");
		Assert.Same(spawner, spawner.itemGO.GetComponent<LootItem>().parentSI);

		// A LootItem built at run time with isFinite off can be looted once the first 0.1 s frame
		// has run, and again 6 s later, so its refreshing period is no longer than that.
		LootItem spring = new GameObject("Spring").AddComponent<LootItem>();
		spring.isFinite = false;
		Play.Do("wait 0.1");
		Assert.True(spring.Loot());
		Play.Do("wait 6");
		Assert.True(spring.Loot()); // infinite loot opens again after its refreshing period
	}

	[Fact]
	public void SavedItemsComeBackAtTheNextStartAndKeyRWipesThem()
	{
		GameController game = Play.Playing();
		game.LootTheItem(ItemType.Wood, 4);
		game.LootTheItem(ItemType.Water, 5);
		Play.Do("save");
		Play.Do("quit");

		// Water saved as 5 loads as 2 while Wood comes back as 4, so loading does not return every
		// type in full.
		Play.Start(keepSaves: true);
		Assert.Equal(4, Play.Count(ItemType.Wood));
		Assert.Equal(2, Play.Count(ItemType.Water));
		Assert.Equal(2, Play.Count(ItemType.Knife)); // one from the start, one from the save

		Play.Do("play");
		// "key R" is sent after play; afterwards the per-type key, "itemt" plus the enum number,
		// is gone from PlayerPrefs.
		Play.Do("key R");
		Assert.False(PlayerPrefs.HasKey("itemt" + (int)ItemType.Wood));
	}

	[Fact]
	public void QuittingSavesTheGameStateThatTheNextStartLoads()
	{
		// Quit alone, with no save command, stores the history index and health for the next
		// start; helpMessageTime comes back as 45, not the 7 written here.
		GameController game = Play.Playing();
		game.historyStringIndex = 1;
		game.playerData.healthCurrent = 42f;
		game.helpMessageTime = 7f;
		Play.Do("quit");

		game = Play.Start(keepSaves: true);
		Assert.Equal(1, game.historyStringIndex);
		Assert.Equal(42f, game.playerData.healthCurrent);
		Assert.Equal(45f, game.helpMessageTime);
	}

	[Fact]
	public void CraftingShowsTheRecipeAndTurnsIngredientsIntoResults()
	{
		// Recipes are listed as Campfire, Spear, Axe. With Wood 3 and Stone 2 the Campfire button
		// turns active and the details show have/need per line, 3/2 and 2/2; recipe 1 needs one of
		// each. Crafting recipe 0 takes 2 of each: 3-2 leaves 1 Wood, 2-2 leaves 0 Stone, and the
		// button goes back to inactive.
		GameController game = Play.Playing();
		RecipesWindow window = RecipesWindow.Instance;
		Assert.Equal(new[] { "Campfire", "Spear", "Axe" }, window.recipeItems.Select(r => r.text.text));
		Assert.Equal(window.inactiveColor, window.recipeItems[0].button.colors.normalColor);

		game.LootTheItem(ItemType.Wood, 3);
		game.LootTheItem(ItemType.Stone, 2);
		Assert.Equal(window.activeColor, window.recipeItems[0].button.colors.normalColor);
		Play.Do("inventory on");
		Assert.Equal("Wood 3/2\nStone 2/2\n", RecipeDetails.Instance.text.text);
		Play.Do("recipe 1");
		Assert.Equal("Wood 3/1\nStone 2/1\n", RecipeDetails.Instance.text.text);
		Play.Do("recipe 0");
		Play.Do("craft");
		Assert.Equal(1, Play.Count(ItemType.Wood));
		Assert.Equal(0, Play.Count(ItemType.Stone));
		Assert.Equal(1, Play.Count(ItemType.Campfire));
		Assert.Equal(window.inactiveColor, window.recipeItems[0].button.colors.normalColor);
	}

	[Fact]
	public void ItemsPlaceAndKindleAFireFeedItAndFillTheKettle()
	{
		// At 0 1 0 with no fireplace, Matches only writes needFireplaceString and Kettle yields 1
		// Snow. The placed campfire ends at 0 0 1 and becomes game.fireInRange; Wood before
		// kindling is refused, and after Matches the fire is enabled, Tinder is used up and
		// feeding Wood leaves 1 of the 3 with burnTime near 120.
		GameController game = Play.Playing();
		Play.Do("goto 0 1 0");
		Play.Do("item Matches");
		Assert.Contains(game.needFireplaceString, game.lootJournal.text.text);
		Play.Do("item Kettle");
		Assert.Equal(1, Play.Count(ItemType.Snow));

		game.LootTheItem(ItemType.Campfire, 1);
		game.LootTheItem(ItemType.Wood, 3);
		Play.Do("item Campfire");
		FireLightScript fire = Object.FindObjectOfType<FireLightScript>();
		Assert.Equal(new Vector3(0, 0, 1), fire.transform.position);
		Assert.Same(fire, game.fireInRange);
		Play.Do("item Wood");
		Assert.Contains(game.needForAddWoodString, game.lootJournal.text.text);

		Play.Do("item Matches");
		Assert.True(fire.enabled);
		Assert.Equal(0, Play.Count(ItemType.Tinder));
		Play.Do("item Wood");
		Assert.Equal(1, Play.Count(ItemType.Wood));
		Assert.InRange(fire.burnTime, 119f, 120f);
	}

	[Fact]
	public void MeatIsCookedOnceACampfireIsPlaced()
	{
		// A cook with no campfire placed leaves the Meat raw; once one is placed, cooking turns
		// the 1 Meat into 1 Fried meat and starts frySound.
		GameController game = Play.Playing();
		game.LootTheItem(ItemType.Meat, 1);
		Play.Do("cook");
		Assert.Equal(0, Play.Count(ItemType.FriedMeat));

		game.LootTheItem(ItemType.Campfire, 1);
		Play.Do("item Campfire");
		Play.Do("cook");
		Assert.Equal(1, Play.Count(ItemType.FriedMeat));
		Assert.Equal(0, Play.Count(ItemType.Meat));
		Assert.True(game.frySound.isPlaying);
	}

	[Fact]
	public void EatingAppliesTheFoodsStats()
	{
		// One Fried meat from 50 health and 20 fulness gives 55 and 60, that is +5 health and +40
		// fulness, and uses one of the two.
		GameController game = Play.Playing();
		game.playerData.healthCurrent = 50f;
		game.playerData.fulnessCurrent = 20f;
		game.LootTheItem(ItemType.FriedMeat, 2);
		Play.Do("item Fried meat");
		Assert.Equal(55f, game.playerData.healthCurrent, 1);
		Assert.Equal(60f, game.playerData.fulnessCurrent, 1);
		Assert.Equal(1, Play.Count(ItemType.FriedMeat));
	}

	[Fact]
	public void EquippingSwitchesTheEquippedPanelAndTheWeapon()
	{
		// Equipping the spear leaves only LWSPEAR in the equipped panel and makes the current
		// weapon's damage 20; equipping the Knife swaps back to weapon 0 and the spear returns to
		// the backpack.
		GameController game = Play.Playing();
		game.LootTheItem(ItemType.LWSPEAR, 1);
		Play.Do("item Spear");
		Assert.Equal(new[] { ItemType.LWSPEAR }, InventoryEquipped.Instance.itemsDictionary.Keys);
		Assert.Equal(20, game.weaponController.weapons[game.weaponController.currentWeaponId].stats.damage);
		Play.Do("item Knife");
		Assert.Equal(new[] { ItemType.Knife }, InventoryEquipped.Instance.itemsDictionary.Keys);
		Assert.Equal(0, game.weaponController.currentWeaponId);
		Assert.Equal(1, Play.Count(ItemType.LWSPEAR));
	}

	[Fact]
	public void StatsDrainWarnHurtAndKill()
	{
		// Over 10 s fulness ends at 98 while energy set to 50 rises to 70, 2 per second; water
		// reads 97 or 98 percent. With fulness at 0 for another 10 s, the hungry warning appears
		// and health reads 98. Health set to 0 shows the lose screen, stops the player and stops
		// time.
		GameController game = Play.Playing();
		PlayerData data = game.playerData;
		data.energyCurrent = 50f;
		Play.Do("wait 10");
		Assert.Equal(98f, data.fulnessCurrent, 0.1f);
		Assert.Equal(70f, data.energyCurrent, 0.1f);
		Assert.InRange(data.barWater.pcur, 97, 98);

		data.barWater = data.barWarm = null; // Awake lets these two be missing
		data.fulnessCurrent = 0f;
		Play.Do("wait 10");
		Assert.DoesNotContain("Exception", Play.Log.ToString());
		Assert.Contains(data.hungryText, game.lootJournal.text.text);
		Assert.Equal(98f, data.healthCurrent, 0.1f);

		data.healthCurrent = 0f;
		Play.Do("wait 0.1");
		Assert.True(game.ScreenLose.activeSelf);
		Assert.False(game.playerController.isActive);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void CagePartsAdvanceTheStoryAndTheArrowLeadsOn()
	{
		// At 30 1 30 the first story line shows; looting the cage part there moves both history
		// indexes to 1, and 5 s later the story text is hidden and the arrow points at the raptor.
		// Reaching 0 1 80 takes the CageDetails out of the backpack, and 5 s later the arrow
		// points at the second history transform.
		GameController game = Play.Playing();
		Play.Do("goto 30 1 30");
		Assert.Equal(game.historyStrings[0], game.historyText.text);
		Play.Do("loot");
		Assert.Equal(1, game.historyStringIndex);
		Assert.Equal(1, game.historyTransformIndex);
		Play.Do("wait 5");
		Assert.False(game.historyText.gameObject.activeInHierarchy);
		Assert.Same(game.raptorTransform, game.pointingArrow.tar);

		Play.Do("goto 0 1 80");
		Assert.Equal(0, Play.Count(ItemType.CageDetails));
		Play.Do("wait 5");
		Assert.Same(game.historyTransforms[1], game.pointingArrow.tar);
	}

	[Fact]
	public void TheRocketPlaceAndThePortalWin()
	{
		// With history index 1, one cage part, one engine and four fuel, historyItemsGathered is
		// set, and reaching 0 1 80 shows the win screen and stops time. The second game wins only
		// by reaching 0 1 -60.
		GameController game = Play.Playing();
		game.historyStringIndex = 1;
		game.LootTheItem(ItemType.CageDetails, 1);
		game.LootTheItem(ItemType.SpaceEngine, 1);
		game.LootTheItem(ItemType.Fuel, 4);
		Assert.True(game.historyItemsGathered);
		Play.Do("goto 0 1 80");
		Assert.True(game.ScreenWin.activeSelf);
		Assert.Equal(0f, Time.timeScale);

		game = Play.Playing();
		Play.Do("goto 0 1 -60");
		Assert.True(game.ScreenWin.activeSelf);
	}

	[Fact]
	public void BotsSpawnFightDieAndDropLoot()
	{
		// After 10 s the first spawned bot is a Wolf parented under BotSpawner. The bot from
		// Play.Bot, set 3 ahead, aggressive and melee only, is chasing after 3 s with player
		// health between 80 and 96. A first hit of 7 leaves its red bar at 0.3; the second kills
		// it, giving 2 Meat and a kinematic Rigidbody, and 11 s later the bot is destroyed.
		Play.Playing();
		Play.Do("wait 10");
		AnimalBotController spawned = SpawnAnimalBot.Bots.First();
		Assert.Equal("Wolf", spawned.name);
		Assert.Equal("BotSpawner", spawned.transform.parent.name);

		AnimalBotController bot = Play.Bot(new Vector3(0, 0, 3));
		bot.aggroType = BotAggroType.Aggressive;
		bot.distanceToRangedAttack = 0f; // melee only
		Play.Do("wait 3");
		Assert.Equal(BotState.Chasing, bot.state);
		Assert.InRange(Play.Health, 80f, 96f);

		bot.GetHit(7);
		Play.Do("wait 0.1");
		Assert.Equal(0.3f, bot.GetComponentInChildren<BotHPBar>().redBar.localScale.x, 3);
		bot.GetHit(7);
		Play.Do("wait 0.1");
		Assert.Equal(2, Play.Count(ItemType.Meat));
		Assert.True(bot.GetComponent<Rigidbody>().isKinematic);
		Play.Do("wait 11");
		Assert.True(bot == null);
	}

	[Fact]
	public void SwingsHitAnAnimalAndChopATree()
	{
		// A bot 1.2 ahead is left with 1 to 5 health after one swing, and swingDone is set. At 10
		// 1 8.5 three swings yield 3 Wood and remove the Tree; a fourth hits nothing, so swingDone
		// is false again.
		GameController game = Play.Playing();
		Play.Do("attack");
		Play.Do("wait 0.5");
		Assert.False(game.weaponController.meleeTrigger.enabled); // a swing that hits nothing ends by its animation event
		AnimalBotController bot = Play.Bot(new Vector3(0, 0, 1.2f));
		Play.Do("attack");
		Assert.InRange(bot.healthCurrent, 1, 5);
		Assert.True(game.weaponController.weapons[0].swingDone);

		Play.Do("goto 10 1 8.5");
		Play.Do("attack");
		Play.Do("attack");
		Play.Do("attack");
		Assert.Equal(3, Play.Count(ItemType.Wood));
		Assert.Null(GameObject.Find("Tree"));
		Play.Do("attack");
		Assert.False(game.weaponController.weapons[0].swingDone);
	}

	[Fact]
	public void HazardsHurtChillAndDrown()
	{
		// Outside the player loses some warmth each second, kept as outside. At -40 1 -40 one
		// second costs 10 health and shows GreenScreen. At 40 -1 -40 warmth drops three times as
		// fast. At 0 -5 0 warmChangingModifier is 1, and after one second the camera is under
		// water, the fog color switches and oxygen drops to 97. Stepping onto 0 1 -10 costs 15 to
		// 30 health and fires the Trap trigger.
		GameController game = Play.Playing();
		float warm = game.playerData.warmCurrent;
		Play.Do("wait 1");
		float outside = warm - game.playerData.warmCurrent;
		Assert.True(outside > 0f);
		Play.Do("goto -40 1 -40");
		Play.Do("wait 1");
		Assert.Equal(90f, Play.Health, 0.5f);
		Assert.True(GameObject.Find("GreenScreen") != null);

		Play.Do("goto 40 -1 -40");
		warm = game.playerData.warmCurrent;
		Play.Do("wait 1");
		Assert.Equal(3f * outside, warm - game.playerData.warmCurrent, 0.01f);
		Play.Do("goto 0 -5 0");
		Assert.Equal(1f, game.playerData.warmChangingModifier);
		Play.Do("wait 1");
		Assert.True(game.playerData.underwaterCamera.isUnder);
		Assert.Equal(game.playerData.underwaterCamera.fogColorUnder, RenderSettings.fogColor);
		Assert.Equal(97f, game.playerData.oxygenCurrent, 0.2f);

		Play.Do("goto 0 1 -10");
		Assert.InRange(Play.Health, 90f - 30f, 90f - 15f);
		Assert.Equal("Trap", Play.Find<WTrap>("Trap").animator.lastTrigger);
	}

	[Fact]
	public void TheMapHidesTheGameAndItsMarkersFollowTheirTargets()
	{
		// "map on" hides GAME, shows the minimap camera and disables the joystick image; "map off"
		// brings GAME back. The player marker sits at height 50 above the player, so at 30 1 30 it
		// reads 30 50 30, and looting the cage removes the cage marker within one frame.
		GameController game = Play.Playing();
		Play.Do("map on");
		Assert.False(game.GAME.activeSelf);
		Assert.True(game.minimapCamera.activeSelf);
		Assert.False(game.joystickImage.enabled);
		Play.Do("map off");
		Assert.True(game.GAME.activeSelf);

		Play.Do("goto 30 1 30");
		Assert.Equal(new Vector3(30, 50, 30), GameObject.Find("PlayerMarker").transform.position);
		Play.Do("loot");
		Play.Do("wait 0.1");
		Assert.Null(GameObject.Find("CageMarker"));
	}

	[Fact]
	public void ThePlayerStartsAtASpawnPoint()
	{
		// The assert accepts either of two spawn points, 0 1 0 or 0 1 3.
		Play.Start();
		Assert.Contains(GameScene.Player.transform.position, new[] { new Vector3(0, 1, 0), new Vector3(0, 1, 3) });
	}

	[Fact]
	public void TheHealthPackHealsAndTheCoinIsPickedUp()
	{
		// From 50 health the pack at -10 1 -10 heals 25 within 0.2 s, is destroyed and plays
		// sndHealthPack. After 0.5 s the coin's y lies between 1.1 and 1.125; walking to 10 1 -10
		// destroys it and plays sndCoin.
		GameController game = Play.Playing();
		game.playerData.healthCurrent = 50f;
		Play.Do("goto -10 1 -10");
		Play.Do("wait 0.2");
		Assert.Equal(75f, Play.Health, 0.1f);
		Assert.Null(GameObject.Find("HealthPack"));
		Assert.True(Play.Find<AudioSource>("sndHealthPack").isPlaying);

		Transform coin = GameObject.Find("Coin").transform;
		Play.Do("wait 0.5");
		Assert.InRange(coin.position.y, 1.1f, 1.125f);
		Play.Do("goto 10 1 -10");
		Assert.True(coin == null);
		Assert.True(Play.Find<AudioSource>("sndCoin").isPlaying);
	}

	[Fact]
	public void AmbientScriptsRun()
	{
		// By 11 s the raptor has moved under 1 unit from 0 8 80, the intro player and the Fish are
		// gone, the Sky sits at the main camera, the soundtrack plays a "track" clip and the
		// Spinner turns with its SpinnerPart child. Pause shows btn2. MaterialChanger puts the
		// given material on the player's skinned mesh, doIt swaps OldTree1 for a prefab and leaves
		// 2 children, and a swipe from 100 100 to 700 200 stores dv as end minus start, 600 100.
		GameController game = Play.Playing();
		Play.Do("wait 0.9");
		Assert.Equal(new Vector3(0, 8, 80), GameObject.Find("SpaceRaptor").transform.position); // still until its first target
		Play.Do("wait 10.1");
		Assert.Null(Object.FindObjectOfType<PlayIntro>());
		Assert.Null(GameObject.Find("Fish"));
		Assert.Equal(Camera.main.transform.position, Object.FindObjectOfType<Sky>().transform.position);
		Assert.InRange(Vector3.Distance(new Vector3(0, 8, 80), GameObject.Find("SpaceRaptor").transform.position), 0.01f, 1f);
		AudioSource music = Play.Find<AudioSource>("SoundTrack");
		Assert.True(music.isPlaying);
		Assert.StartsWith("track", music.clip.name);
		AddSomeForce spinner = Play.Find<AddSomeForce>("Spinner");
		Assert.Equal("SpinnerPart", spinner.aChild.name);
		Assert.InRange(spinner.GetComponent<Rigidbody>().angularVelocity.magnitude, 0.001f, 10f);

		ShowHideUrls urls = Object.FindObjectOfType<ShowHideUrls>();
		Assert.False(urls.btn1.activeSelf);
		Play.Do("pause on");
		Assert.True(urls.btn2.activeSelf);
		Play.Do("pause off");

		Material mat = new Material("fur");
		Object.FindObjectOfType<MaterialChanger>().ChandeMaterial(mat);
		Assert.Same(mat, GameScene.Player.GetComponentInChildren<SkinnedMeshRenderer>().material);

		ChangeObjectToPrefab swap = Object.FindObjectOfType<ChangeObjectToPrefab>();
		swap.doIt = true;
		Play.Do("wait 0.1");
		Assert.Null(GameObject.Find("OldTree1"));
		Assert.Equal(2, swap.transform.childCount);

		Play.Do("swipe 100 100 700 200");
		Assert.Equal(new Vector2(600, 100), Object.FindObjectOfType<CamSwipe>().dv);
	}

	[Fact]
	public void AdsStartWithThePublisherIdAndShowInterstitials()
	{
		// Over 101 s the log holds the publisher id, a banner and exactly 3 lines that mention an
		// interstitial.
		Play.Playing();
		Play.Do("wait 101");
		string log = Play.Log.ToString();
		Assert.Contains("example-publisher", log);
		Assert.Contains("banner", log);
		Assert.Equal(3, log.Split('\n').Count(l => l.Contains("interstitial")));
	}

	[Fact]
	public void MenuAndReplayLoadTheirLevels()
	{
		// "replay" loads the game level again, so the intro is back; "menu" loads the level
		// registered as "menu", seen here through the flag, and sets the time scale back to 1.
		Play.Playing();
		Play.Do("replay");
		Assert.True(GameController.Instance.intro.activeSelf);

		bool menu = false;
		Application.RegisterLevel("menu", () => menu = true);
		Play.Do("menu");
		Assert.True(menu);
		Assert.Equal(1f, Time.timeScale);
	}
}
