/*
 * On its first physics step, spins the attached Rigidbody with a random angular velocity of
 * magnitude up to 10.
 */
using UnityEngine;

public class AddSomeForce : MonoBehaviour 
{
	private bool done;
	public Transform aChild;

	void Awake()
	{
		Transform[] temp = GetComponentsInChildren<Transform> ();
		// Index 0 is this object's own transform, so index 1 is its first descendant.
		if (temp.Length > 1) {
		    aChild = temp [1];
		}
	}

	void FixedUpdate ()
	{
		if (done) {
			return;
		}
		done = true;
		GetComponent<Rigidbody> ().angularVelocity = UnityEngine.Random.insideUnitSphere * 10;
	}
}
