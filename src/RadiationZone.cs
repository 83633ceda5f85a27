/*
 * Damages the player once per repeat interval while they are inside this trigger and the glasses
 * object is inactive. The damage falls off with the squared distance from the zone's centre.
 */
using UnityEngine;

public class RadiationZone : MonoBehaviour
{

	public bool isPlayerInZone;
	public float distanceSqr;
	public float damage;

	public GameObject greenScreen;

	public float slowRepeatRate = 1f;
	public float mult = 1f;

	void Start()
	{
		InvokeRepeating("SlowUpdate", slowRepeatRate, slowRepeatRate);
	}

	void Update()
	{

	}

	private void SlowUpdate()
	{
		if(Time.timeScale > 0f)
		{
			if(isPlayerInZone)
			{
				if(!GameController.Instance.glasses.activeInHierarchy)
				{
					distanceSqr = Vector3.SqrMagnitude(transform.position - GameController.Instance.playerController.transform.position);
					// Clamping to 1 caps the damage at mult; e.g. mult 1 at 3 units away gives 1/9
					// of a point per tick.
					if(distanceSqr < 1f)
					{
						distanceSqr = 1f;
					}
					damage = mult / distanceSqr;
					GameController.Instance.playerData.ChangeHealth(-damage);
				}
			}
		}
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.CompareTag("Player"))
		{
			isPlayerInZone = true;
			if(!GameController.Instance.glasses.activeInHierarchy && greenScreen != null)
				greenScreen.SetActive(true);
		}
	}

	void OnTriggerExit(Collider coll)
	{
		if(coll.CompareTag("Player"))
		{
			isPlayerInZone = false;
			if(greenScreen != null)
				greenScreen.SetActive(false);
		}
	}
}
