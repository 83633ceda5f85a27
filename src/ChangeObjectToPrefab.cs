using UnityEngine;
using System.Linq;
/// <summary>
/// Runs in the editor too, so ticking doIt in the inspector swaps objects without entering play
/// mode.
/// </summary>
[ExecuteInEditMode]
public class ChangeObjectToPrefab : MonoBehaviour {

	public Transform[] objects;
	public Object prefab;
	public bool doIt;

	// Use this for initialization
	void Start () {
	
		// When no list is assigned, every child carrying a Tree component becomes a target.
		if(objects == null || objects.Length == 0)
		objects = GetComponentsInChildren<Tree>().Select(ob=>ob.GetComponent<Transform> ()).ToArray();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (doIt) {

						for (int i =0; i< objects.Length; i++) {
			
								var ob = objects [i];
								var copy = GameObject.Instantiate (prefab, ob.position, ob.rotation) as GameObject;
								copy.name = prefab.name;
								copy.transform.parent = transform;
								// Replaces each target with a prefab copy at the same pose,
								// parented here, and then deletes the original; the copy takes
								// its place in the list.
								DestroyImmediate (objects [i].gameObject);
								objects [i] = copy.transform;


						}

						// Reset so the swap happens only once per tick of the flag.
						doIt = false;
				}

	}
}
