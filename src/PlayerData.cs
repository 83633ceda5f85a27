/*
 * Tracks the player's health, energy, fulness, oxygen, water and warmth, and Awake starts each
 * current value at its maximum. UpdateStats adds each enabled stat's per-step drift only while the
 * game state is Regular, and turns any stat that drops below zero into health loss. It then clamps
 * every stat into its range, refreshes the bars and posts a warning to the loot journal while a
 * stat stays below a fraction of its maximum. The Change methods apply one-off amounts through the
 * same clamping path.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerData : MonoBehaviour
{
	// game settings
	[DoNotSerialize] public UnderwaterCamera underwaterCamera;
	[DoNotSerialize] public Animator redEffectAnimator;

	public GameState gameState;

	// timers
	[DoNotSerialize] private float hungryTimer;
	[DoNotSerialize] private float oxygenTimer;
	[DoNotSerialize] private float waterTimer;
	[DoNotSerialize] private float warmTimer;

	[DoNotSerialize] public float healthMax;
	public float healthCurrent;
	[DoNotSerialize] private float energyRegenStore;
	[DoNotSerialize] public float energyMax;
	public float energyCurrent;
	[DoNotSerialize] private float fulnessRegenStore;
	[DoNotSerialize] public float fulnessMax;
	public float fulnessCurrent;
	[DoNotSerialize] private float oxygenUnderRegenStore;
	[DoNotSerialize] private float oxygenOverRegenStore;
	[DoNotSerialize] public float oxygenMax;
	public float oxygenCurrent;
	[DoNotSerialize] private float waterRegenStore;
	[DoNotSerialize] public float waterMax;
	public float waterCurrent;
	[DoNotSerialize] private float warmRegenStore;
	[DoNotSerialize] public float warmMax;
	public float warmCurrent;

	[DoNotSerialize] public StatBar barHealth;
	[DoNotSerialize] public StatBar barEnergy;
	[DoNotSerialize] public StatBar barFulness;
	[DoNotSerialize] public StatBar barOxygen;
	[DoNotSerialize] public StatBar barWater;
	[DoNotSerialize] public StatBar barWarm;

	// player history text
	public HistoryState historyState = HistoryState.Born;

	// player parameters
	[DoNotSerialize] public float lowStatModifier = 0.3f;
	[DoNotSerialize] public float lowStatMessageTime = 30f;
	[DoNotSerialize] public string hungryText = "I am hungry!";
	[DoNotSerialize] public string oxygenText = "I am running out of oxygen!";
	[DoNotSerialize] public string waterText = "I am thirsty!";
	[DoNotSerialize] public string warmText = "I am so cold!";

	[DoNotSerialize] public bool useEnergy = true;
	[DoNotSerialize] public float energyRegenPerSecond = 2f;

	[DoNotSerialize] public bool useFulness = true;
	[DoNotSerialize] public float fulnessRegenPerSecond = -0.2f;

	[DoNotSerialize] public bool useOxygen = true;
	[DoNotSerialize] public float oxygenUnderRegenPerSecond = -3f;
	[DoNotSerialize] public float oxygenOverRegenPerSecond = 11f;

	[DoNotSerialize] public bool useWater = true;
	[DoNotSerialize] public float waterRegenPerSecond = -0.2f;

	[DoNotSerialize] public bool useWarm = true;
	[DoNotSerialize] public float warmRegenPerSecond = 2f;
	[DoNotSerialize] public float warmChangingModifier = 1f;

	/// <summary>
	/// Caches the per-second rate times Time.fixedDeltaTime on first read, e.g. 2 × 0.02 = 0.04 per
	/// call. A store of zero means not yet computed, so a rate of 0 is recomputed on every read.
	/// Once a nonzero value is cached, later changes to the rate or the step are not picked up.
	/// </summary>
	[DoNotSerialize]
	private float energyRegenModifier
	{
		get
		{
			if(energyRegenStore == 0f)
			{
				energyRegenStore = energyRegenPerSecond * Time.fixedDeltaTime;
			}
			return energyRegenStore;
		}
	}

	[DoNotSerialize]
	private float fulnessRegenModifier
	{
		get
		{
			if(fulnessRegenStore == 0f)
			{
				fulnessRegenStore = fulnessRegenPerSecond * Time.fixedDeltaTime;
			}
			return fulnessRegenStore;
		}
	}

	/// <summary>
	/// Same caching as energy: with the defaults and a 0.02 step, oxygen falls 0.06 per call under
	/// water and rises 0.22 above it.
	/// </summary>
	[DoNotSerialize]
	private float oxygenUnderRegenModifier
	{
		get
		{
			if(oxygenUnderRegenStore == 0f)
			{
				oxygenUnderRegenStore = oxygenUnderRegenPerSecond * Time.fixedDeltaTime;
			}
			return oxygenUnderRegenStore;
		}
	}

	[DoNotSerialize]
	private float oxygenOverRegenModifier
	{
		get
		{
			if(oxygenOverRegenStore == 0f)
			{
				oxygenOverRegenStore = oxygenOverRegenPerSecond * Time.fixedDeltaTime;
			}
			return oxygenOverRegenStore;
		}
	}

	[DoNotSerialize]
	private float waterRegenModifier
	{
		get
		{
			if(waterRegenStore == 0f)
			{
				waterRegenStore = waterRegenPerSecond * Time.fixedDeltaTime;
			}
			return waterRegenStore;
		}
	}

	[DoNotSerialize]
	private float warmRegenModifier
	{
		get
		{
			if(warmRegenStore == 0f)
			{
				warmRegenStore = warmRegenPerSecond * Time.fixedDeltaTime;
			}
			return warmRegenStore;
		}
	}

	/// <summary>
	/// The health, energy, fulness and oxygen bars must be assigned here; the water and warm bars
	/// are optional and are skipped when null.
	/// </summary>
	void Awake()
	{
		healthCurrent = healthMax;
		energyCurrent = energyMax;
		fulnessCurrent = fulnessMax;
		oxygenCurrent = oxygenMax;
		waterCurrent = waterMax;
		warmCurrent = warmMax;

		// Bars take whole numbers, so values are truncated, e.g. 99.7 shows as 99.
		barHealth.SetMax((int)healthMax);
		barHealth.SetCurrent((int)healthCurrent);

		barEnergy.SetMax((int)energyMax);
		barEnergy.SetCurrent((int)energyCurrent);

		barFulness.SetMax((int)fulnessMax);
		barFulness.SetCurrent((int)fulnessCurrent);

		barOxygen.SetMax((int)oxygenMax);
		barOxygen.SetCurrent((int)oxygenCurrent);

		if(barWater != null)
		{
			barWater.SetMax((int)waterMax);
			barWater.SetCurrent((int)waterCurrent);
		}

		if(barWarm != null)
		{
			barWarm.SetMax((int)warmMax);
			barWarm.SetCurrent((int)warmCurrent);
		}
	}

	public void UpdateStats()
	{
		// Health is clamped and checked before this call's drift; damage from the drift below goes
		// through ChangeHealth, which clamps and checks again.
		UpdateHealth();

		if(gameState == GameState.Regular)
		{
			if(useEnergy)
			{
				energyCurrent += energyRegenModifier;
			}

			if(useFulness)
			{
				fulnessCurrent += fulnessRegenModifier;

				// The negative value itself is the damage, and UpdateFulness clamps the stat back
				// to 0 afterwards. So each later call costs about one step of drift, e.g. 0.004
				// health at -0.2 per second, and triggers the red effect every time.
				if(fulnessCurrent < 0f)
				{
					ChangeHealth(fulnessCurrent);
				}
			}

			if(useOxygen)
			{
				// underwaterCamera must be assigned whenever oxygen is in use.
				if(underwaterCamera.isUnder)
				{
					oxygenCurrent += oxygenUnderRegenModifier;
				}
				else
				{
					oxygenCurrent += oxygenOverRegenModifier;
				}

				if(oxygenCurrent < 0f)
				{
					ChangeHealth(oxygenCurrent);
				}
			}

			if(useWater)
			{
				waterCurrent += waterRegenModifier;

				if(waterCurrent < 0f)
				{
					ChangeHealth(waterCurrent);
				}
			}

			if(useWarm)
			{
				// warmChangingModifier scales and can flip the drift, e.g. -1 with the default 2
				// per second makes warmth fall 0.04 per 0.02 step.
				warmCurrent += warmRegenModifier * warmChangingModifier;

				if(warmCurrent < 0f)
				{
					ChangeHealth(warmCurrent);
				}
			}
		}

		// Clamping and bar refreshes run in every game state, so values changed outside Regular
		// still stay in range.
		UpdateEnergy();
		UpdateFulness();
		UpdateOxygen();
		UpdateWater();
		UpdateWarm();
	}

	/// <summary>
	/// Death is requested only while time runs and the player controller reports active.
	/// </summary>
	private void UpdateHealth()
	{
		healthCurrent = Mathf.Clamp(healthCurrent, 0f, healthMax);
		barHealth.SetCurrent((int)healthCurrent);

		// death case
		if(healthCurrent <= 0f && Time.timeScale > 0f && GameController.Instance.playerController.isActive)
			GameController.Instance.playerController.Death();
	}

	private void UpdateEnergy()
	{
		energyCurrent = Mathf.Clamp(energyCurrent, 0f, energyMax);
		barEnergy.SetCurrent((int)energyCurrent);
	}

	// also update message
	private void UpdateFulness()
	{
		fulnessCurrent = Mathf.Clamp(fulnessCurrent, 0f, fulnessMax);

		// Below lowStatModifier of the maximum, e.g. under 30 when the maximum is 100, the timer
		// counts down one fixed step per call. It starts at 0, so the first warning is immediate
		// and then repeats every lowStatMessageTime worth of steps.
		if(fulnessCurrent < lowStatModifier * fulnessMax)
		{
			// The timer is not reset when the stat recovers, so any leftover countdown carries
			// into the next low spell.
			hungryTimer -= Time.fixedDeltaTime;
			if(hungryTimer <= 0f)
			{
				// Passing true also makes the journal visible.
				GameController.Instance.lootJournal.AddText(hungryText, true);
				hungryTimer = lowStatMessageTime;
			}
		}

		barFulness.SetCurrent((int)fulnessCurrent);
	}

	// also update message
	private void UpdateOxygen()
	{
		oxygenCurrent = Mathf.Clamp(oxygenCurrent, 0f, oxygenMax);

		if(oxygenCurrent < lowStatModifier * oxygenMax)
		{
			oxygenTimer -= Time.fixedDeltaTime;
			if(oxygenTimer <= 0f)
			{
				GameController.Instance.lootJournal.AddText(oxygenText, true);
				oxygenTimer = lowStatMessageTime;
			}
		}

		barOxygen.SetCurrent((int)oxygenCurrent);
	}

	// also update message
	private void UpdateWater()
	{
		waterCurrent = Mathf.Clamp(waterCurrent, 0f, waterMax);

		if(waterCurrent < lowStatModifier * waterMax)
		{
			waterTimer -= Time.fixedDeltaTime;
			if(waterTimer <= 0f)
			{
				GameController.Instance.lootJournal.AddText(waterText, true);
				waterTimer = lowStatMessageTime;
			}
		}

		if(barWater != null)
			barWater.SetCurrent((int)waterCurrent);
	}

	// also update message
	private void UpdateWarm()
	{
		warmCurrent = Mathf.Clamp(warmCurrent, 0f, warmMax);
	
		if(warmCurrent < lowStatModifier * warmMax)
		{
			warmTimer -= Time.fixedDeltaTime;
			if(warmTimer <= 0f)
			{
				GameController.Instance.lootJournal.AddText(warmText, true);
				warmTimer = lowStatMessageTime;
			}
		}

		if(barWarm != null)
			barWarm.SetCurrent((int)warmCurrent);
	}

	/// <summary>
	/// A zero amount plays no effect but still reruns the clamp and death check; any nonzero amount
	/// needs redEffectAnimator to be assigned.
	/// </summary>
	public void ChangeHealth(float amount)
	{
		if(amount < 0)
			redEffectAnimator.SetTrigger("AnimateRed");
		else if(amount > 0)
			redEffectAnimator.SetTrigger("AnimateGreen");

		healthCurrent += amount;
		UpdateHealth();
	}

	/// <summary>
	/// When energy is disabled, the amount is ignored and nothing is clamped.
	/// </summary>
	public void ChangeEnergy(float amount)
	{
		if(useEnergy)
		{
			energyCurrent += amount;
			UpdateEnergy();
		}
	}

	public void ChangeFulness(float amount)
	{
		if(useFulness)
		{
			fulnessCurrent += amount;
			// Health takes the amount rather than the whole deficit, and only when the stat ends
			// below 0. E.g. fulness 2 with amount -5 gives -3, and health loses 5.
			if(fulnessCurrent < 0f && amount < 0f)
			{
				ChangeHealth(amount);
			}
			UpdateFulness();
		}
	}

	public void ChangeOxygen(float amount)
	{
		if(useOxygen)
		{
			oxygenCurrent += amount;
			if(oxygenCurrent < 0f && amount < 0f)
			{
				ChangeHealth(amount);
			}
			UpdateOxygen();
		}
	}

	public void ChangeWater(float amount)
	{
		if(useWater)
		{
			waterCurrent += amount;
			if(waterCurrent < 0f && amount < 0f)
			{
				ChangeHealth(amount);
			}
			UpdateWater();
		}
	}

	public void ChangeWarm(float amount)
	{
		if(useWarm)
		{
			warmCurrent += amount;
			if(warmCurrent < 0f && amount < 0f)
			{
				ChangeHealth(amount);
			}
			UpdateWarm();
		}
	}


	/// <summary>
	/// Health changes first; any health loss caused by the other stats' negative amounts follows
	/// through their own calls, and a disabled stat ignores its amount.
	/// </summary>
	public void ChangeStats(float health, float energy, float fulness, float oxygen, float water, float warm)
	{
		ChangeHealth(health);
		ChangeEnergy(energy);
		ChangeFulness(fulness);
		ChangeOxygen(oxygen);
		ChangeWater(water);
		ChangeWarm(warm);
	}
}
