using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game the way the program does and plays it with the program's commands.
/// </summary>
static class Play
{
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	public static StringWriter Log;

	/// <summary>
	/// A new start of the program: the scene is built and runs its first frame. Saves are wiped
	/// first unless kept from the run before.
	/// </summary>
	public static GameController Start(bool keepSaves = false, int seed = 1)
	{
		Time.timeScale = 1f; // as in a new process
		Engine.Clear();
		Application.persistentDataPath = prefs;
		if(!keepSaves)
			PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(seed);
		Debug.Output = Log = new StringWriter();
		Application.RegisterLevel("game", GameScene.Build);
		Application.LoadLevel("game");
		Engine.Frame();
		return GameController.Instance;
	}

	/// <summary>
	/// Started, with the intro closed.
	/// </summary>
	public static GameController Playing()
	{
		GameController game = Start();
		Do("play");
		return game;
	}

	public static void Do(string command)
	{
		Assert.Null(Program.Command(command.Split(' ')));
	}

	public static int Count(ItemType type)
	{
		InventoryItem item;
		return InventoryBackpack.Instance.itemsDictionary.TryGetValue(type, out item) ? item.count : 0;
	}

	public static float Health
	{
		get { return GameController.Instance.playerData.healthCurrent; }
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// The bot that the BotAdder made, set down at an offset from the player, facing it.
	/// </summary>
	public static AnimalBotController Bot(Vector3 offset)
	{
		AnimalBotController bot = UnityEngine.Object.FindObjectsOfType<AnimalBotController>().First(b => b.parentSpawnPoint == null);
		Vector3 player = GameScene.Player.transform.position;
		bot.transform.position = new Vector3(player.x + offset.x, 0, player.z + offset.z);
		bot.transform.rotation = Quaternion.LookRotation(new Vector3(-offset.x, 0, -offset.z));
		return bot;
	}
}
