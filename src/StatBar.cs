/*
 * Shows a current/maximum pair as an Image fill amount. SetCurrent clamps the value and applies it
 * at once. Update recomputes the fill from pcur and pmax every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatBar : MonoBehaviour 
{
	public int pcur;
	public int pmax;
	public Color barColor = Color.white;
	public GameObject BarIndicator;
	public GameObject BarBack;

	float fill;
	public Image indicatorImage;

	// Use this for initialization
	void Awake () 
	{
		indicatorImage = BarIndicator.GetComponent<Image> ();
		indicatorImage.color = barColor;
	}
	
	public void SetCurrent(int value)
	{
		if (value < 0) {
			pcur = 0;
		} else if (value > pmax) {
			pcur = pmax;
		} else {
			pcur = value;
		}
		// For example, pcur 30 with pmax 120 gives a fill of 0.25.
		fill = (float)pcur / pmax;
		if (fill > 1)
			fill = 1;
		else if (fill < 0)
			fill = 0;
		indicatorImage.fillAmount = fill;

	}
	
	public void SetMax(int value)
	{
		// Values of zero or less leave pmax unchanged. pcur is not reclamped here, but Update's
		// Clamp01 keeps the fill within 0 to 1.
		if(value>0)
		pmax = value;
	}

	void Update()
	{
		fill = Mathf.Clamp01 ((float)pcur / pmax);
		indicatorImage.fillAmount = fill;
	}
}
