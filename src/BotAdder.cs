/*
 * Spawns copies of the bot prefab at random points within radius of this object. Without
 * makeNewBots it makes one at Start; with it, one every botTimeDelay seconds.
 */
using UnityEngine;

public class BotAdder : MonoBehaviour {

	public float radius = 0;

	public float botTimeDelay;
	float _timer;
	public GameObject bot;
	public bool makeNewBots = false;
	GameController gm;

	// Use this for initialization
	void Start () {

		gm = GameObject.Find("GameController").GetComponent<GameController>();
		// With makeNewBots the first spawn also waits a full botTimeDelay.
		if(makeNewBots)
			_timer = botTimeDelay;
		else
			MakeBot();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (makeNewBots)
		{

			_timer -= Time.deltaTime;
			if(_timer <= 0)
			{
				_timer = botTimeDelay;
				MakeBot();
			}
		}
	}

	void MakeBot()
	{
		// Radius 0 spawns exactly at this object's position.
		Instantiate(bot, transform.position + Random.insideUnitSphere * radius, Quaternion.identity);
	}
}
