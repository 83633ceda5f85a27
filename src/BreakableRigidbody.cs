/*
 * Checks each collision's relative speed against a threshold of 1 when contact begins.
 */
using UnityEngine;


public class BreakableRigidbody : MonoBehaviour {

	public float force;

	
	void OnCollisionEnter(Collision coll)
	{
		
		if(coll.relativeVelocity.magnitude > 1)
		{
		}
	}
	
}
