using UnityEngine;

public class LootItem : MonoBehaviour
{
	public SpawnItems parentSI; // assigned by parent spawner

	public CraftingIngredient[] whatToLoot = new CraftingIngredient[1];
	public int lootsCount = 1;

	public bool isFinite = true;
	public bool canLoot = true;
	public bool doDestroyObject = true;

	public bool hasRefreshingPeriod = true;
	public float refreshingPeriod = 5f;
	private float refreshingTimer;

	public float slowRepeatRate = 1f;

	public bool isEventTrigger;

	/// <summary>
	/// Refreshing only runs for multi-use or infinite loot; with a single use the object is removed
	/// or disabled on the first loot.
	/// </summary>
	void Start()
	{
		refreshingTimer = refreshingPeriod;
		if((lootsCount > 1 || !isFinite) && hasRefreshingPeriod)
		{
			InvokeRepeating("SlowUpdate", slowRepeatRate, slowRepeatRate);
		}
		gameObject.tag = "Loot";
	}

	private void SlowUpdate()
	{
		if(lootsCount <= 0)
		{
			if(doDestroyObject)
				Destroy(gameObject);
			else
				enabled = false;
		}
		if(!canLoot)
		{
			// The timer counts down in slowRepeatRate steps, so with 5 and 1 looting reopens on
			// the fifth tick.
			refreshingTimer -= slowRepeatRate;
			if(refreshingTimer <= 0f)
			{
				canLoot = true;
				refreshingTimer = refreshingPeriod;
			}
		}
	}

	// do not start any coroutines, when using Destroy()
	public bool Loot()
	{
		if(!canLoot)
		{
			return false;
		}
		else
		{
			if(lootsCount > 0)
			{
				// Infinite loot never decrements, so it is never exhausted by looting.
				if(isFinite)
				{
					--lootsCount;
				}
				if(hasRefreshingPeriod)
				{

					canLoot = false;
				}
				if(lootsCount <= 0)
				{
					if(doDestroyObject)
						Destroy(gameObject);
					else
						enabled = false;
				}
				return true;
			}
			else
			{
				if(doDestroyObject)
					Destroy(gameObject);
				else
					enabled = false;
				return false;
			}
		}
	}
}
