/*
 * Turns this object each frame to face its target, around the vertical axis only. The shared
 * instance is found in the scene or, if absent, created under the main camera. The target is
 * picked once in Start: the current history point while the backpack lacks cage details, otherwise
 * the raptor.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointingArrow : MonoBehaviour
{

	private static PointingArrow _instance;
	
	public Transform tar;
	public Transform arrowTransform;
	public float lerpMult = 10f;

	public static PointingArrow Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<PointingArrow>();
				if(_instance == null)
				{
					GameObject pArrow = GameObject.Find("PointingArrow");
					if(pArrow != null)
					{
						_instance = pArrow.GetComponent<PointingArrow>();
					}
					if(pArrow == null || _instance == null)
					{
						pArrow = new GameObject("PointingArrow");
						
						pArrow.transform.parent = Camera.main.transform;
						
						_instance = pArrow.AddComponent<PointingArrow>();
					}
				}
			}
			return _instance;
		}
	}

	void Start()
	{
		if(!InventoryBackpack.Instance.itemsDictionary.ContainsKey(ItemType.CageDetails))
		{
			tar = GameController.Instance.historyTransforms[GameController.Instance.historyTransformIndex];
		}
		else
		{
			tar = GameController.Instance.raptorTransform;
		}
	}

	void OnEnable()
	{
		if(arrowTransform != null)
		{
			arrowTransform.gameObject.SetActive(true);
		}
	}

	void Update()
	{
		if(tar != null)
		{
			transform.LookAt(tar.position);
			// Keeping only the yaw stops the arrow from tilting toward targets above or below it.
			transform.rotation = Quaternion.Euler(new Vector3(0f, transform.rotation.eulerAngles.y, 0f));
		}
	}
}
