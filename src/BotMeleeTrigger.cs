/*
 * Damages the player when a Player-tagged collider enters this trigger, then disables the bot's
 * melee trigger so that one swing hits only once.
 */
using UnityEngine;

public class BotMeleeTrigger : MonoBehaviour
{
	public AnimalBotController bot;

	private void Start()
	{
		if (this.bot == null)
		{
			this.bot = base.GetComponentInParent<AnimalBotController>();
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			this.bot.meleeTrigger.enabled = false;
			this.bot.DamageThePlayer();
		}
	}
}
