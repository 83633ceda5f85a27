/*
 * Makes an object drift around its start position. Every slowUpdateRate seconds it picks a new
 * target inside a sphere of radius multRandom, and on each frame it moves a deltaTime*multLerp
 * fraction of the remaining gap toward that target.
 */
using UnityEngine;

public class AnimateSpaceRaptor : MonoBehaviour
{
	public float multLerp = 1f;

	public float multRandom = 1f;

	public float slowUpdateRate = 1f;

	private Vector3 startPosition;

	private Vector3 nextPosition;

	private void Start()
	{
		this.startPosition = base.transform.position;
		this.nextPosition = this.startPosition;
		base.InvokeRepeating("SlowUpdate", this.slowUpdateRate, this.slowUpdateRate);
	}

	private void Update()
	{
		base.transform.position = Vector3.Lerp(base.transform.position, this.nextPosition, Time.deltaTime * this.multLerp);
	}

	private void SlowUpdate()
	{
		this.nextPosition = this.startPosition + UnityEngine.Random.insideUnitSphere * this.multRandom;
	}
}
