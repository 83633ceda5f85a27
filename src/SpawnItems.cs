/*
 * Keeps one item from a prefab as a child of this point. Once that item is destroyed, it counts
 * down and creates a fresh one after the base time plus a random extra. Each created item's
 * LootItem, if present, gets a reference back to this spawner.
 */
using UnityEngine;

public class SpawnItems : MonoBehaviour
{
	private bool itemTaken;
	public bool doRespawn = true;

	public float respawnTimerBase = 90f;
	public float randomModifier = 10f;

	public GameObject itemPrefab;
	public GameObject itemGO;
	private float _respawnTimer;

	void Awake()
	{
		_respawnTimer = respawnTimerBase;
		if(itemGO == null)
		{
			InstantiateItem();
		}
		LootItem li = itemGO.GetComponent<LootItem>();
		if(li != null)
		{
			li.parentSI = this;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		itemTaken = (itemGO == null);

		if(doRespawn)
		{
			if(itemTaken)
			{
				_respawnTimer -= Time.deltaTime;
			}

			// The timer runs only while the item is missing; the first respawn waits the base
			// time, and later ones wait 90 to 100 seconds with the defaults.
			if(_respawnTimer <= 0f)
			{
				_respawnTimer = respawnTimerBase + Random.Range(0f, randomModifier);
				InstantiateItem();
			}
		}
	}

	private void InstantiateItem()
	{
		if(itemPrefab != null)
		{
			itemGO = GameObject.Instantiate(itemPrefab);

			itemGO.transform.SetParent(transform);
			// change parent via SetParent() to scale changes from the parent
			itemGO.transform.localPosition = Vector3.zero;
			itemGO.transform.localRotation = Quaternion.identity;
			LootItem li = itemGO.GetComponent<LootItem>();
			if(li != null)
			{
				li.parentSI = this;
			}
		}
	}

	public void SetActive(bool on)
	{
		itemGO.SetActive(on);
		itemTaken = !on;
	}
}
