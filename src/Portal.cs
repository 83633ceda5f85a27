/*
 * Calls Win on the assigned player controller when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class Portal : MonoBehaviour
{

	public PlayerController playerController;

	void Start()
	{

	}

	void Update()
	{
	
	}

	void OnTriggerEnter(Collider coll)
	{
		if(coll.CompareTag("Player"))
		{
			playerController.Win();
		}
	}
}
