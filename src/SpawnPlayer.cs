/*
 * On Awake, moves a target, by default the player from GameController, to the position and
 * rotation of a random child spawn point.
 */
using UnityEngine;
using System.Linq;

public class SpawnPlayer : MonoBehaviour
{
	[DoNotSerialize]
	public Transform[] points;
	[DoNotSerialize]
	public Transform target;
	public bool isReplaced;

	void Awake ()
	{
		if (points==null || points.Length<=0)
			points = GetComponentsInChildren<Transform>().Where(p => p.parent == transform).ToArray();
		if (!isReplaced && points!=null && points.Length>0) {
			if (target == null)
				target = GameController.Instance.playerController.transform;
			if (target != null) {
				// Integer Random.Range excludes its maximum, so the index stays within 0 to
				// Length-1.
				int random = Random.Range (0, points.Length);
				target.position = points [random].position;
				target.rotation = points [random].rotation;
			}
			// Set even when no target was found.
			isReplaced = true;
		}
	}
}
