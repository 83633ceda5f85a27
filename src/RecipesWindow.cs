/*
 * On the first enable after Start, builds one entry per recipe from ItemsSetup, labelled with the
 * name of the recipe's first result. On every enable it then selects the first entry and tints
 * each button by whether the backpack holds enough of every ingredient.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RecipesWindow : MonoBehaviour
{
	private static RecipesWindow _instance;

	public GameObject recipeItemPrefab;

	public Transform recipesGridTrf;
	public List<RecipeItem> recipeItems;

	private bool isStarted;
	private bool isInitialized;

	public Color activeColor = Color.white;
	public Color inactiveColor = Color.gray;

	public static RecipesWindow Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<RecipesWindow>();
			}
			return _instance;
		}
	}

	void Start()
	{
		isStarted = true;
		// On the first activation OnEnable runs before Start, so the flag makes that early call
		// skip building, and Start then repeats it.
		OnEnable();
	}

	void OnEnable()
	{
		if(!isInitialized && isStarted) // initialize only once
		{
			recipeItems = new List<RecipeItem>();

			foreach(CraftingRecipe r in ItemsSetup.Instance.recipes)
			{
				RecipeItem ri = GameObject.Instantiate(recipeItemPrefab).GetComponent<RecipeItem>();
				ri.craftingRecipe = r;
				ri.transform.SetParent(recipesGridTrf, false);

				ri.text.text = ItemsSetup.Instance.itemsDictionary[r.results[0].type].itemName;
				ri.name = ri.text.text + ri.name;

				recipeItems.Add(ri);
			}

			isInitialized = true;
		}

		if(recipeItems != null && recipeItems.Count > 0)
		{
			RecipeItem ri = recipeItems.First();
			ri.ItemClick();
		}

		UpdateAvailability();
	}

	public void UpdateAvailability()
	{
		foreach(RecipeItem ri in recipeItems)
		{
			bool isAvailable = true;
			foreach(CraftingIngredient ci in ri.craftingRecipe.ingredients)
			{
				// An ingredient is missing when its type is absent or the held count is below the
				// needed count; an equal count is enough.
				if(!InventoryBackpack.Instance.itemsDictionary.ContainsKey(ci.type) || ci.count > InventoryBackpack.Instance.itemsDictionary[ci.type].count)
				{
					isAvailable = false;
					break;
				}
			}

			ColorBlock cb = ri.button.colors;
			cb.normalColor = isAvailable ? activeColor : inactiveColor;
			cb.highlightedColor = cb.normalColor;
			ri.button.colors = cb;
		}
	}
}
