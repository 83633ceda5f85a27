/*
 * Looks up the blur effect and animator on this object; FinishCamera removes whichever of them is
 * present, then removes this component too.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class PlayIntro : MonoBehaviour
{
	public BlurOptimized bo;
	public Animator a;

	void Start()
	{
		bo = GetComponent<BlurOptimized>();
		a = GetComponent<Animator>();
	}

	public void FinishCamera()
	{
		if(bo != null)
		{
			Destroy(bo);
		}
		if(a != null)
		{
			Destroy(a);
		}
		Destroy(this);
	}
}
