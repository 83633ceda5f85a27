/*
 * Swaps fog, camera clearing and the oxygen bar objects when the camera crosses the waterLevel
 * height. isUnder records the current side, so each change runs once per crossing rather than
 * every frame.
 */
using UnityEngine;

public class UnderwaterCamera : MonoBehaviour {

	public float waterLevel = 30.014f;
	public Color fogColorUnder;
	public Color fogColorOver;
	public float fogDensityUnder = 0.05f;
	public float fogDensityOver = 0.005f;
	public bool isUnder;
	public GameObject[] barOxygenObjects;

	private Camera cam;
	
	// Use this for initialization
	void Start () 
	{
		if(cam == null)
			cam = GetComponent<Camera>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A height exactly equal to waterLevel counts as under water.
		if (transform.position.y <= waterLevel && !isUnder) 
		{
			// RenderSettings is scene-wide, so this fog change affects every camera.
			RenderSettings.fogColor = fogColorUnder;
			RenderSettings.fogDensity = fogDensityUnder;
			cam.clearFlags = CameraClearFlags.SolidColor;
			isUnder = true;
			foreach(GameObject o in barOxygenObjects)
			{
				o.SetActive(true);
			}
		}
		// isUnder starts false, so a camera that starts above water keeps the scene's existing fog
		// until it first dives.
		if (transform.position.y > waterLevel && isUnder) 
		{
			RenderSettings.fogColor = fogColorOver;
			RenderSettings.fogDensity = fogDensityOver;
			cam.clearFlags = CameraClearFlags.Nothing;
			isUnder = false;
			foreach(GameObject o in barOxygenObjects)
			{
				o.SetActive(false);
			}
		}
	}
}
