/*
 * Swaps the material on the assigned skinned mesh renderer when ChandeMaterial is called.
 */
using UnityEngine;

public class MaterialChanger : MonoBehaviour {

	public SkinnedMeshRenderer meshObj;

    public void ChandeMaterial(Material mat)
    {
        meshObj.material = mat;
    }
}
