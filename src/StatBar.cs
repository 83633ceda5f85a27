using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour 
{
	public int pcur;
	public int pmax;
	public Color barColor = Color.white;
	public GameObject BarIndicator;
	public GameObject BarBack;

	float dx;
	public Image indicatorImage;

	// Use this for initialization
	void Awake () 
	{
		indicatorImage = BarIndicator.GetComponent<Image> ();
		indicatorImage.color = barColor;
	}
	
	public void SetCurrent(int a)
	{
		if (a < 0) {
			pcur = 0;
		} else if (a > pmax) {
			pcur = pmax;
		} else {
			pcur = a;
		}
		dx = (float)pcur / (float)pmax;
		if (dx > 1)
			dx = 1;
		else if (dx < 0)
			dx = 0;
		indicatorImage.fillAmount = dx;

	}
	
	public void SetMax(int a)
	{
		// Zero or negative values are ignored and the previous maximum stays.
		if(a>0)
		pmax = a;
	}

	void Update()
	{
		// Recomputed every frame so direct changes to pcur or pmax still show; pcur 30 of pmax 120
		// fills 0.25.
		dx = Mathf.Clamp01 ((float)pcur / (float)pmax);
		indicatorImage.fillAmount = dx;
	}
}
