/*
 * Shows a bot's health as two scaled bars and turns them to match the camera's rotation, updating
 * only while the renderer is visible. Start fills missing references from the parent bot, the main
 * camera and a child renderer.
 */
using UnityEngine;

public class BotHPBar : MonoBehaviour
{
	public AnimalBotController bot;

	public Transform camTrf;

	public Renderer rend;

	public Transform redBar;

	public Transform whiteBar;

	public float percentage;

	private void Start()
	{
		if (this.bot == null)
		{
			this.bot = base.GetComponentInParent<AnimalBotController>();
		}
		if (this.camTrf == null)
		{
			this.camTrf = Camera.main.transform;
		}
		if (this.rend == null)
		{
			this.rend = base.GetComponentInChildren<Renderer>();
		}
	}

	private void Update()
	{
		if (this.rend.isVisible)
		{
			// Example: 3 of 10 health gives the red bar an x-scale of 0.3 and the white bar 0.7.
			// The white bar copies the red bar's y and z scales.
			this.percentage = (float)this.bot.healthCurrent / this.bot.healthMax;
			this.redBar.localScale = new Vector3(this.percentage, this.redBar.localScale.y, this.redBar.localScale.z);
			this.whiteBar.localScale = new Vector3(1f - this.percentage, this.redBar.localScale.y, this.redBar.localScale.z);
			base.transform.rotation = this.camTrf.rotation;
		}
	}
}
