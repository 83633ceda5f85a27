/*
 * Spawns animal bots from Resources prefabs at this point, and all spawn points share one static
 * list of live bots that caps the total. Each timer interval it rolls a number and spawns a bot
 * only if every check passes. The roll must map to a prefab name, the player must be between the
 * low and high distances, the list must be under max, and no other bot may be within 8 units. The
 * new bot is parented here and registered.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnAnimalBot : MonoBehaviour
{
	[SerializeField] private static List<AnimalBotController> _myPrivateBots;

	private float dist;
	[DoNotSerialize] public float dhi;
	private float minBotDistance;
	private float t;
	 
	private GameObject bot;
	private int rnd;
	[DoNotSerialize] public bool isHuman;
	[DoNotSerialize] public string playerObjectName = "FPSController";

	public static List<AnimalBotController> Bots
	{
		get
		{
			if(_myPrivateBots == null)
			{
				_myPrivateBots = new List<AnimalBotController>();
			}
			return _myPrivateBots;
		}
		set
		{
			_myPrivateBots.Clear();
			_myPrivateBots = value;
		}
	}

	public string[] prefabNames;
	
	[DoNotSerialize] public float dlow = 70f;
	
	[DoNotSerialize] public int max = 7;
	[DoNotSerialize] public float timer = 1f;

	[DoNotSerialize] public int randomRange = 60;

	void Awake()
	{
		// Each spawner's Awake clears the shared list, since a static list keeps its entries
		// across scene loads.
		if(Bots.Count > 0)
		{
			Bots.Clear();
		}
		Destroy(GetComponent<MeshRenderer>());
		Destroy(GetComponent<MeshFilter>());

		if(dhi == 0f)
		{
			// An unset upper distance defaults to 10 beyond the main camera's far plane.
			dhi = Camera.main.farClipPlane + 10f;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		t += Time.deltaTime;

		if (t > timer)
		{
		  t = 0f;

		  ProcessAnimal();
		}
		
	}
	
	void ProcessAnimal()
	{

		rnd = Random.Range(0, randomRange);
		// With the default range 60 and, say, 3 names, a roll of 0 to 2 picks that prefab, giving
		// a 3 in 60 chance per try.
		if(rnd < prefabNames.Length)
		{
			dist = Vector3.Distance(GameController.Instance.playerController.transform.position, transform.position);
			
			if(dist < dhi && dist > dlow)
			{
				int cnt = Bots.Count;
				if (cnt < max)
				{
					
					minBotDistance = 99999f;
					// Destroyed bots compare equal to null and are removed here, with both the
					// index and count stepped back so no entry is skipped.
					for (int i = 0; i < cnt; i++)
					{
						if (Bots[i] == null)
						{
							Bots.RemoveAt(i);
							i--;
							cnt--;
						}
						else
						{
							dist = Vector3.Distance(Bots[i].transform.position, transform.position);
							if (dist > 0.001f && dist < minBotDistance)
							{
								minBotDistance = dist;
							}
						}
					}
					
					// With no other bots the minimum stays at 99999, so spawning goes ahead.
					if (minBotDistance > 8f)
					{
						bot = Instantiate(Resources.Load("Bots/" + prefabNames[rnd]), transform.position + new Vector3(0f, Random.Range(-1.1f, 1.1f), 0f), Quaternion.Euler(new Vector3(0f, Random.Range(0, 359), 0f))) as GameObject;
						bot.transform.SetParent(transform);
						bot.name = prefabNames[rnd];
						AnimalBotController botController = bot.GetComponent<AnimalBotController>();
						if(botController != null)
						{
							botController.parentSpawnPoint = this;
							Bots.Add(botController);
							Debug.Log("AAA DINO");
						}
					}
				}
			}
		}
	}

}
