/*
 * Copies the target's horizontal position, and optionally its yaw, onto this object each frame,
 * while keeping its own starting height and tilt.
 */
using UnityEngine;

public class MapItem : MonoBehaviour
{
	public Transform target;
	public bool followRotation;
	Vector3 position;
	Vector3 rotationEuler;

	void Start()
	{
		position = transform.position;
		rotationEuler = transform.rotation.eulerAngles;
		if(target == null)
		{
			Debug.LogError("target is not set!");
			enabled = false;
		}
	}

	void Update()
	{
		if(target == null) // destroy parent on target null
		{
			Destroy(gameObject);
			return;
		}
		// Only x and z follow the target; y keeps the value read in Start.
		position.x = target.position.x;
		position.z = target.position.z;
		transform.position = position;
		if(followRotation)
		{
			rotationEuler.y = target.eulerAngles.y;
			transform.eulerAngles = rotationEuler;
		}
	}
}
