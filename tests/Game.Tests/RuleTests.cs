/*
 * Pins the number rules behind the features in JobTests: loot periods and counts, the toll on
 * load, stat warnings, bot state choice, line of sight for ranged shots, recipe availability, the
 * story's guards, the win conditions, radiation falloff, fire burn time and traps. Each case
 * starts a fresh game through Play and measures time only in waited seconds.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where a fault could hide.
/// </summary>
public class RuleTests
{
	[Fact]
	public void FiniteLootRefreshesAfterItsPeriodAndRunsOut()
	{
		// At 6 1 0 a second loot at once adds nothing, so Wood stays 2; each 5 s wait reopens the
		// supply for 2 more, reaching 6 after two refreshes. Then Supplies is gone and a further
		// loot finds the button hidden, so this finite supply gives three takes.
		GameController game = Play.Playing();
		Play.Do("goto 6 1 0");
		Play.Do("loot");
		Play.Do("loot");
		Assert.Equal(2, Play.Count(ItemType.Wood));
		Play.Do("wait 5");
		Play.Do("loot");
		Play.Do("wait 5");
		Play.Do("loot");
		Assert.Equal(6, Play.Count(ItemType.Wood));
		Assert.Null(GameObject.Find("Supplies"));
		Play.Do("loot");
		Assert.False(game.LootButton.activeSelf);
	}

	[Fact]
	public void InfiniteLootNeverRunsOut()
	{
		// With isFinite and hasRefreshingPeriod both off, four loots in a row give 2 Wood each, 8
		// in all, while lootsCount reads 3.
		Play.Playing();
		LootItem supplies = Play.Find<LootItem>("Supplies");
		supplies.isFinite = false;
		supplies.hasRefreshingPeriod = false;
		Play.Do("goto 6 1 0");
		for(int i = 0; i < 4; i++)
			Play.Do("loot");
		Assert.Equal(8, Play.Count(ItemType.Wood));
		Assert.Equal(3, supplies.lootsCount);
	}

	[Theory]
	[InlineData(ItemType.Medicine, 2, 0)]
	[InlineData(ItemType.PickAxe, 2, 1)]
	[InlineData(ItemType.Stone, 3, 3)]
	public void LoadingTakesItsTollOfSomeItems(ItemType type, int saved, int loaded)
	{
		// 2 Medicine load as 0, 2 PickAxe as 1 and 3 Stone as 3, so the loss on load depends on
		// the type.
		GameController game = Play.Playing();
		game.LootTheItem(type, saved);
		Play.Do("save");
		Play.Do("quit");
		Play.Start(keepSaves: true);
		Assert.Equal(loaded, Play.Count(type));
	}

	[Fact]
	public void AQuitAfterDeathLeavesTheSavedHealthAsItWas()
	{
		// Quit stores 42 health; dying and quitting from the lose screen leaves that value, so the
		// next start still reads 42.
		GameController game = Play.Playing();
		game.playerData.healthCurrent = 42f;
		Play.Do("quit");
		game = Play.Start(keepSaves: true);
		Play.Do("play");
		game.playerData.healthCurrent = 0f;
		Play.Do("wait 0.1");
		Assert.True(game.ScreenLose.activeSelf);
		Play.Do("quit");

		game = Play.Start(keepSaves: true);
		Play.Do("play");
		Assert.Equal(42f, game.playerData.healthCurrent);
	}

	[Fact]
	public void LowStatsWarnEveryHalfMinuteAndEmptyOnesCostHealth()
	{
		// Water at 20 warns within 1 s while fulness, still high, doesn't; the journal is hidden
		// by 21 s and the water warning is back at 31 s, about every 30 s. With water and fulness
		// both at 0, 5 s cost 2 health, twice the rate of hunger alone in JobTests, 2 in 10 s.
		GameController game = Play.Playing();
		PlayerData data = game.playerData;
		data.waterCurrent = 20f;
		Play.Do("wait 1");
		Assert.Contains(data.waterText, game.lootJournal.text.text);
		Assert.DoesNotContain(data.hungryText, game.lootJournal.text.text);
		Play.Do("wait 20");
		Assert.False(game.lootJournal.gameObject.activeSelf);
		Play.Do("wait 10");
		Assert.Contains(data.waterText, game.lootJournal.text.text);

		data.waterCurrent = 0f;
		data.fulnessCurrent = 0f;
		Play.Do("wait 5");
		Assert.Equal(98f, data.healthCurrent, 0.1f);
	}

	[Theory]
	[InlineData(BotAggroType.Flee, false, 5, BotState.Fleeing)]
	[InlineData(BotAggroType.Weak, false, 5, BotState.Wandering)]
	[InlineData(BotAggroType.Weak, true, 5, BotState.Fleeing)]
	[InlineData(BotAggroType.Strong, true, 5, BotState.Chasing)]
	[InlineData(BotAggroType.Aggressive, false, 80, BotState.Wandering)]
	[InlineData(BotAggroType.Strong, true, 80, BotState.Chasing)]
	[InlineData(BotAggroType.Weak, true, 80, BotState.Wandering)]
	public void BotsChooseTheirStateByAggroHealthAndDistance(BotAggroType aggro, bool hurt, float distance, BotState state)
	{
		// Rows: Flee flees even unhurt at 5; Weak wanders unhurt but flees at health 5; hurt
		// Strong chases; at 80 away Aggressive and hurt Weak wander, while hurt Strong still
		// chases.
		Play.Playing();
		AnimalBotController bot = Play.Bot(new Vector3(0, 0, distance));
		bot.aggroType = aggro;
		bot.healthCurrent = hurt ? 5 : bot.healthMax;
		Play.Do("wait 0.1");
		Assert.Equal(state, bot.state);
	}

	[Fact]
	public void ABotFarFromItsSpawnPointReturnsToIt()
	{
		// Tied to the spawner, this bot 5 ahead of the player returns home even though Aggressive,
		// closing the distance by moveSpeed in one second, within 0.2.
		Play.Playing();
		AnimalBotController bot = Play.Bot(new Vector3(0, 0, 5));
		bot.aggroType = BotAggroType.Aggressive;
		bot.parentSpawnPoint = Object.FindObjectOfType<SpawnAnimalBot>();
		Vector3 home = bot.parentSpawnPoint.transform.position;
		float before = Vector3.Distance(home, bot.transform.position);
		Play.Do("wait 1");
		Assert.Equal(BotState.Returning, bot.state);
		Assert.Equal(before - bot.moveSpeed, Vector3.Distance(home, bot.transform.position), 0.2f);
	}

	[Fact]
	public void ABotTurnsAwayFromAWall()
	{
		// A wall one unit ahead and one up turns the bot's yaw by 180 within a second; adding 360
		// and taking the remainder keeps the difference in 0 to 360.
		GameController game = Play.Playing();
		AnimalBotController bot = Play.Bot(new Vector3(0, 0, 40));
		game.playerData.gameState = GameState.Pause; // bots hold still; their wall check still runs
		GameObject wall = new GameObject("Wall");
		wall.AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.5f);
		wall.transform.position = bot.transform.position + bot.transform.forward + Vector3.up;
		float yaw = bot.transform.eulerAngles.y;
		Play.Do("wait 1");
		Assert.Equal(180f, (bot.transform.eulerAngles.y - yaw + 360f) % 360f, 0.1f);
	}

	[Fact]
	public void ARangedBotShootsAlongARayThatHitsThePlayer()
	{
		// Zero precision makes the shot follow the ray, and one shot from 10 away costs 4 health.
		// A box placed 5 ahead of the player blocks that ray, so 3 more seconds leave health at
		// 96.
		Play.Playing();
		AnimalBotController bot = Play.Bot(new Vector3(0, 0, 10));
		bot.aggroType = BotAggroType.Aggressive;
		bot.isMelee = false;
		bot.rangedAttackPrecision = 0f;
		Play.Do("wait 0.1");
		Assert.Equal(96f, Play.Health, 0.1f);

		GameObject cover = new GameObject("Cover");
		cover.AddComponent<BoxCollider>().size = new Vector3(4, 4, 0.5f);
		cover.transform.position = GameScene.Player.transform.position + new Vector3(0, 0, 5);
		Play.Do("wait 3");
		Assert.Equal(96f, Play.Health, 0.1f);
	}

	[Fact]
	public void ARecipeIsAvailableOnlyWithEveryIngredientInFullCount()
	{
		// Wood 1 and Stone 2 enable only recipe 1, which needs one of each; Campfire needs 2 Wood,
		// so a second Wood turns its highlighted color active as well.
		GameController game = Play.Playing();
		RecipesWindow window = RecipesWindow.Instance;
		game.LootTheItem(ItemType.Wood, 1);
		game.LootTheItem(ItemType.Stone, 2);
		Assert.Equal(window.inactiveColor, window.recipeItems[0].button.colors.normalColor);
		Assert.Equal(window.activeColor, window.recipeItems[1].button.colors.normalColor);
		Assert.Equal(window.inactiveColor, window.recipeItems[2].button.colors.normalColor);
		game.LootTheItem(ItemType.Wood, 1);
		Assert.Equal(window.activeColor, window.recipeItems[0].button.colors.highlightedColor);
	}

	[Fact]
	public void TheStoryRepeatsItsHelpAndRefusesASecondPart()
	{
		// With no progress, after 46 s the third story line shows with the arrow. A second cage
		// part is refused with notMorethanoneCagesString, leaving 1 part, index 1 and
		// historyItemsGathered false.
		GameController game = Play.Playing();
		Play.Do("wait 46");
		Assert.Equal(game.historyStrings[2], game.historyText.text);
		Assert.True(game.pointingArrow.gameObject.activeSelf);

		game.LootTheItem(ItemType.CageDetails, 1);
		game.LootTheItem(ItemType.CageDetails, 1);
		Assert.Contains(game.notMorethanoneCagesString, game.lootJournal.text.text);
		Assert.Equal(1, Play.Count(ItemType.CageDetails));
		Assert.Equal(1, game.historyStringIndex);
		Assert.False(game.historyItemsGathered);
	}

	[Theory]
	[InlineData(false, 1, 4)]
	[InlineData(true, 0, 4)]
	[InlineData(true, 1, 3)]
	public void TheRocketNeedsTheWholeStoryAnEngineAndFourFuel(bool gathered, int engines, int fuel)
	{
		// Each row takes away one part of the winning set in JobTests (whole story, one engine,
		// four fuel), and none of them wins.
		GameController game = Play.Playing();
		game.historyItemsGathered = gathered;
		if(engines > 0)
			game.LootTheItem(ItemType.SpaceEngine, engines);
		game.LootTheItem(ItemType.Fuel, fuel);
		Play.Do("goto 0 1 80");
		Assert.False(game.ScreenWin.activeSelf);
	}

	[Theory]
	[InlineData(3f, false, 10f / 9f)]
	[InlineData(3f, true, 0f)]
	public void RadiationFallsOffWithSquaredDistanceUnlessGlassesAreOn(float distance, bool glasses, float damage)
	{
		// Unglassed at 3 units, one second costs 10/9, that is 10 divided by 3 squared; with
		// glasses on GreenScreen stays hidden and nothing is lost.
		GameController game = Play.Playing();
		game.glasses.SetActive(glasses);
		Play.Do("goto " + (-40f + distance) + " 1 -40");
		Assert.Equal(!glasses, GameObject.Find("GreenScreen") != null);
		Play.Do("wait 1");
		Assert.Equal(100f - damage, Play.Health, 0.05f);
	}

	[Fact]
	public void AKindledFireGoesOutWhenItsWoodIsSpent()
	{
		// One Wood at kindling keeps the fire lit past 59 s and out by 60.1 s, so it burns for 60
		// s.
		GameController game = Play.Playing();
		game.LootTheItem(ItemType.Campfire, 1);
		game.LootTheItem(ItemType.Wood, 1);
		Play.Do("item Campfire");
		Play.Do("item Matches");
		FireLightScript fire = game.fireInRange;
		Play.Do("wait 59");
		Assert.True(fire.enabled);
		Play.Do("wait 1.1");
		Assert.False(fire.enabled);
	}

	[Fact]
	public void ATrapHurtsAnAnimalOnce()
	{
		// The bot set at 0 0 -10 is at 0 health within 0.1 s; the player then stepping there keeps
		// 100 health, and within 5 s the Trap object is gone.
		Play.Playing();
		AnimalBotController bot = Play.Bot(Vector3.zero);
		bot.transform.position = new Vector3(0, 0, -10);
		Play.Do("wait 0.1");
		Assert.Equal(0, bot.healthCurrent);
		Play.Do("goto 0 1 -10");
		Assert.Equal(100f, Play.Health, 0.1f);
		Play.Do("wait 5");
		Assert.Null(GameObject.Find("Trap"));
	}
}
