// The host's part: starts the "game" level, runs its frames and takes typed commands in place of a
// player's touches and buttons, printing what the screen shows after each.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	static bool running = true;

	public static void Main()
	{
		Application.persistentDataPath = Path.Combine(AppContext.BaseDirectory, "prefs");
		Debug.Output = Console.Error;
		Application.RegisterLevel("game", GameScene.Build);
		// The menu has no scene here: loading it ends the run.
		Application.RegisterLevel("menu", () => running = false);
		Application.LoadLevel("game");
		Engine.Frame();
		Console.WriteLine(Screen());

		string line;
		while(running && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
				continue;
			string error = Command(words);
			if(error != null)
			{
				Console.WriteLine(error);
				continue;
			}
			if(running)
				Console.WriteLine(Screen());
		}
		// Every run ends with a quit, as the engine's does, so PlayerPrefs are written.
		if(!Application.quitRequested)
			Application.Quit();
	}

	/// <summary>
	/// Carries out one command; returns what is wrong with it, or null.
	/// </summary>
	public static string Command(string[] w)
	{
		GameController game = GameController.Instance;
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		bool numbers = n.All(f => !float.IsNaN(f));
		switch(w[0] + "/" + (w.Length - 1))
		{
		case "play/0": game.SwitchIntro(false); break;
		case "tutor/0": game.OpenTutor(); break;
		case "pause/1" when w[1] == "on" || w[1] == "off":
			// The pause button opens the pause menu; its resume button, like the tutorial's, closes the panel.
			GameScene.PauseMenu.SetActive(w[1] == "on");
			game.tutor.SetActive(false);
			game.SetPause(w[1] == "on");
			break;
		case "map/1" when w[1] == "on" || w[1] == "off": game.ShowHideMap(w[1] == "on"); break;
		case "goto/3" when numbers: GameScene.Player.transform.position = new Vector3(n[0], n[1], n[2]); break;
		case "wait/1" when numbers && n[0] >= 0: Engine.Run(n[0]); return null;
		case "loot/0": game.LootTheItem(); break;
		// The inventory button opens the window; its close button closes it.
		case "inventory/1" when w[1] == "on" || w[1] == "off":
			if(w[1] == "on")
				game.weaponController.inventoryWindow.SetActive(true);
			else
				game.weaponController.CloseInventory();
			break;
		case "recipe/1" or "craft/0" when !game.weaponController.inventoryWindow.activeInHierarchy:
			return "the inventory window is closed (inventory on)";
		case "recipe/1" when numbers && n[0] >= 0 && n[0] < RecipesWindow.Instance.recipeItems.Count:
			RecipesWindow.Instance.recipeItems[(int)n[0]].ItemClick(); break;
		case "craft/0": RecipeDetails.Instance.Craft(); break;
		case string c when c.StartsWith("item/") && w.Length > 1:
			// A slot is clicked by the item's name as the screen shows it.
			string name = string.Join(" ", w.Skip(1));
			InventoryItem slot = InventoryBackpack.Instance.itemsDictionary.Values.FirstOrDefault(i => i.itemStats.itemName == name);
			if(slot == null)
				return "no " + name + " in the backpack";
			slot.ItemClick();
			break;
		case "cook/0": game.Cook(); break;
		case "attack/0":
			// The attack button starts the swing; the swing's animation event ends it.
			game.weaponController.SwitchMeleeTrigger(true);
			GameScene.WeaponAnimator.SetTrigger("Attack");
			break;
		case "save/0": game.SaveItems(); break;
		case "key/1":
			KeyCode key;
			if(!Enum.TryParse(w[1], out key))
				return "unknown key " + w[1];
			Input.PressKey(key);
			break;
		case "swipe/4" when numbers:
			Input.SetTouches(new Touch { position = new Vector2(n[0], n[1]), phase = TouchPhase.Moved });
			Engine.Frame();
			Input.SetTouches(new Touch { position = new Vector2(n[2], n[3]), phase = TouchPhase.Moved });
			Engine.Frame();
			Input.SetTouches(new Touch { position = new Vector2(n[2], n[3]), phase = TouchPhase.Ended });
			break;
		case "menu/0": game.LoadMenu(); return null;
		case "replay/0": game.Replay(); break;
		case "quit/0": Application.Quit(); running = false; return null;
		default: return "unknown or malformed command: " + string.Join(" ", w);
		}
		Engine.Frame();
		return null;
	}

	/// <summary>
	/// What the screen shows: stat bars, journal, history text, backpack, the equipped weapon, the
	/// recipes while the inventory window is open, open screens, where the player and the animals
	/// stand.
	/// </summary>
	public static string Screen()
	{
		GameController game = GameController.Instance;
		PlayerData d = game.playerData;
		string bars = string.Join("  ", new[] { d.barHealth, d.barEnergy, d.barFulness, d.barOxygen, d.barWater, d.barWarm }
			.Select(b => b.name.Substring(3).ToLower() + " " + b.pcur + "/" + b.pmax));
		string backpack = string.Join(", ", InventoryBackpack.Instance.itemsDictionary.Values.Select(i => i.itemStats.itemName + " x" + i.count));
		string[] screens = { "intro", "tutor", "pause menu", "win", "lose", "map", "inventory", "loot button", "green screen", "oxygen bar" };
		GameObject[] objects = { game.intro, game.tutor, GameScene.PauseMenu, game.ScreenWin, game.ScreenLose, game.minimapCamera,
			game.weaponController.inventoryWindow, game.LootButton, GameObject.Find("GreenScreen"), d.barOxygen.BarIndicator };
		string open = string.Join(", ", screens.Where((s, i) => objects[i] != null && objects[i].activeInHierarchy));
		InventoryEquipped panel = InventoryEquipped.Instance;
		string equipped = panel == null || !panel.gameObject.activeInHierarchy ? ""
			: string.Join(", ", panel.itemsDictionary.Values.Select(i => i.itemStats.itemName));
		RecipesWindow window = game.weaponController.inventoryWindow.activeInHierarchy ? RecipesWindow.Instance : null;
		string recipes = window == null ? "" : string.Join(", ", window.recipeItems.Select(r => r.text.text
			+ (r.button.colors.normalColor.Equals(window.activeColor) ? " (available)" : " (not available)")));
		Vector3 p = game.playerController.transform.position;
		string animals = string.Join(", ", UnityEngine.Object.FindObjectsOfType<AnimalBotController>().Select(b => string.Format(CultureInfo.InvariantCulture,
			"{0} {1:0.0} away ({2})", b.name, Vector3.Distance(p, b.transform.position), b.state.ToString().ToLower())));
		return "[" + Time.frameCount + (Time.timeScale == 0 ? ", paused" : "") + "] " + bars + "\n"
			+ (game.lootJournal.gameObject.activeInHierarchy ? "journal: " + game.lootJournal.text.text.Trim().Replace("\n", " | ") + "\n" : "")
			+ (game.historyText.gameObject.activeInHierarchy ? "history: " + game.historyText.text + "\n" : "")
			+ "backpack: " + backpack + "\n"
			+ (equipped.Length > 0 ? "equipped: " + equipped + "\n" : "")
			+ (window != null
				? "recipes: " + recipes + "\nrecipe: " + RecipeDetails.Instance.text.text.Trim().Replace("\n", " | ") + "\n" : "")
			+ "screens: " + open + "\n"
			+ string.Format(CultureInfo.InvariantCulture, "player: {0:0.0} {1:0.0} {2:0.0}", p.x, p.y, p.z)
			+ (animals.Length > 0 ? "\nanimals: " + animals : "");
	}
}
