using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the selected recipe's ingredients, each with the count held and the count needed.
/// </summary>
public class RecipeDetails : MonoBehaviour
{
	private static RecipeDetails _instance;

	public Text text;

	private CraftingRecipe selectedRecipe;

	public static RecipeDetails Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<RecipeDetails>();
			}
			return _instance;
		}
	}

	public void Select(CraftingRecipe recipe)
	{
		selectedRecipe = recipe;
		UpdateCount();
	}

	/// <summary>
	/// With nothing selected there is nothing to show.
	/// </summary>
	public void UpdateCount()
	{
		if(selectedRecipe == null)
		{
			return;
		}
		StringBuilder sb = new StringBuilder();
		foreach(CraftingIngredient ci in selectedRecipe.ingredients)
		{
			int count = 0;
			if(InventoryBackpack.Instance.itemsDictionary.ContainsKey(ci.type))
			{
				count = InventoryBackpack.Instance.itemsDictionary[ci.type].count;
			}
			sb.AppendLine(ItemsSetup.Instance.itemsDictionary[ci.type].itemName + " " + count + "/" + ci.count);
		}
		text.text = sb.ToString();
	}

	public void Craft()
	{
		if(selectedRecipe != null)
		{
			GameController.Instance.CraftItem(selectedRecipe);
		}
	}
}
