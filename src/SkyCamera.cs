/*
 * Keeps the Sky object centred on this camera by moving it just before each cull.
 */
using UnityEngine;

public class SkyCamera : MonoBehaviour
{
	public Sky sky;
	
	protected void OnEnable()
	{
		// Disabling the script here stops OnPreCull from running without a Sky reference.
		if (!sky)
		{
			Debug.LogError("Sky instance reference not set. Disabling script.");
			enabled = false;
		}
	}
	
	protected void OnPreCull()
	{
		sky.transform.position = transform.position;
	}
}
