/*
 * Drives a wandering animal enemy. On each frame while the game is in Play, Update measures the
 * distances to the player and to the spawn point, picks a BotState from health, aggroType and
 * those distances, and then runs the matching move or attack routine. Animation goes through
 * ChangeState, which drives either a legacy Animation clip list or Animator parameters, and which
 * refuses any change once Death is set. Damage arrives through GetHit; when health reaches zero,
 * Death hands out loot, and a ten-second timer then removes the bot from SpawnAnimalBot.Bots and
 * destroys it. A slower repeating raycast and botBorder triggers turn the bot around at walls and
 * borders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AnimalBotController : MonoBehaviour
{
	/// <summary>
	/// Speed multiplier for running, fleeing, chasing and returning; walking uses walkSpeedModifier
	/// instead.
	/// </summary>
	private const float runSpeedModifier = 1f;

	[DoNotSerialize]
	public float moveSpeed = 1f;

	[DoNotSerialize]
	public Collider meleeTrigger;

	[DoNotSerialize]
	public Renderer meshRenderer;

	[DoNotSerialize]
	public Material[] materials;

	[DoNotSerialize]
	public int materialNumber;

	[DoNotSerialize]
	public bool isRandomMaterial;

	[DoNotSerialize]
	public bool isRandomLoot;

	[DoNotSerialize]
	public CraftingIngredient[] lootTypes;

	[DoNotSerialize]
	public GameObject lootPrefab;

	/// <summary>
	/// Zero or less means Awake replaces it with 1.1 times the main camera's far clip plane.
	/// </summary>
	[DoNotSerialize]
	public float distanceToRemoveBot;

	[DoNotSerialize]
	public float currentDistance;

	[DoNotSerialize]
	public float currentDistanceFromSP;

	[DoNotSerialize]
	public bool isMelee = true;

	[DoNotSerialize]
	public float walkSpeedModifier = 0.5f;

	[DoNotSerialize]
	public bool isFly;

	[DoNotSerialize]
	public int healthMax = 10;

	[DoNotSerialize]
	public int damage = 1;

	[DoNotSerialize]
	public float maxDistanceFromMeleeTrigger = 0.4f;

	[DoNotSerialize]
	public float attackInterval = 1f;

	private bool canAttack = true;

	[DoNotSerialize]
	public float distanceToRangedAttack = 15f;

	[DoNotSerialize]
	public float rangedAttackPrecision = 0.5f;

	/// <summary>
	/// Set to healthMax in Awake and clamped to 0..healthMax by GetHit; Update calls Death once it
	/// reaches 0.
	/// </summary>
	public int healthCurrent;

	[DoNotSerialize]
	public float distanceToFollow = 60f;

	private float attackTimer;

	[DoNotSerialize]
	public Transform spine;

	[SerializeField]
	private BotAnimationState animationState;

	[DoNotSerialize]
	public BotAggroType aggroType = BotAggroType.Strong;

	[DoNotSerialize]
	public BotState state = BotState.Wandering;

	[DoNotSerialize]
	public float activeDistanceFromSP = 70f;

	/// <summary>
	/// Yaw rate in degrees per second used while wandering, rolled in RandomizeState.
	/// </summary>
	private float _turnSpeed;

	public bool isAnimation;

	public GameObject animModel;

	public string[] strAnim;

	private Animator _animator;

	private Animation _animation;

	/// <summary>
	/// Cache that speedAnimParam returns for states it does not map.
	/// </summary>
	private float _speedAnimParam = 0.5f;

	[SerializeField]
	private bool isAlive = true;

	/// <summary>
	/// Seconds, counted down by DelayedDestroy only on frames where the game is in Play state.
	/// </summary>
	private float _deadTimer = 10f;

	[DoNotSerialize]
	public bool pickLootIntoInventory = true;

	/// <summary>
	/// Seconds left before RandomizeState picks a new wandering action.
	/// </summary>
	private float wanderingTimer;

	private float wanderingRandomTime = 15f;

	[DoNotSerialize]
	public float slowRepeatRate = 1f;

	[DoNotSerialize]
	public AudioClip soundAttack;

	[DoNotSerialize]
	public AudioClip soundGetHit;

	[DoNotSerialize]
	public AudioClip soundDeath;

	private Quaternion _trfRotation;

	/// <summary>
	/// Only its y component is ever written, so rotations built from it keep zero pitch and roll.
	/// </summary>
	private Vector3 _trfRotationEuler = Vector3.zero;

	public SpawnAnimalBot parentSpawnPoint;

	/// <summary>
	/// Seconds until a ranged shot may fire; Update counts it down, and it is set only when a shot
	/// hits the player.
	/// </summary>
	private float rangedAttackCooldown;

	/// <summary>
	/// Maps animation state values 0, 1 and 2 to Animator speeds 0, 0.5 and 1; for higher states
	/// the last mapped value is returned unchanged.
	/// </summary>
	private float speedAnimParam
	{
		get
		{
			if ((int)this.animationState <= 2)
			{
				this._speedAnimParam = (float)this.animationState / 2f;
			}
			return this._speedAnimParam;
		}
	}

	private void Awake()
	{
		// A melee bot with no assigned trigger takes the first trigger collider found on itself or
		// its children.
		if (this.isMelee && this.meleeTrigger == null)
		{
			this.meleeTrigger = base.GetComponentsInChildren<Collider>().FirstOrDefault((Collider c) => c.isTrigger);
			if (this.meleeTrigger == null)
			{
				Debug.LogError("meleeTrigger is not set");
			}
		}
		// Example: a far clip plane of 1000 gives a removal distance of 1100.
		if (this.distanceToRemoveBot <= 0f)
		{
			this.distanceToRemoveBot = Camera.main.farClipPlane * 1.1f;
		}
		if (this.meshRenderer != null && this.materials.Length > 0)
		{
			if (this.isRandomMaterial)
			{
				// Integer Random.Range excludes its upper bound, so the index stays inside the
				// array.
				this.materialNumber = UnityEngine.Random.Range(0, this.materials.Length);
			}
			this.meshRenderer.material = this.materials[this.materialNumber];
		}
		if (this.spine == null)
		{
			this.spine = base.transform;
		}
		this.healthCurrent = this.healthMax;
		// Exactly one animation backend is resolved, matching the branch that ChangeState uses.
		if (this.isAnimation)
		{
			this._animation = this.animModel.GetComponent<Animation>();
		}
		else
		{
			this._animator = base.GetComponent<Animator>();
		}
	}

	private void Start()
	{
		// SlowRepeat first runs after slowRepeatRate seconds, then repeats at that interval.
		base.InvokeRepeating("SlowRepeat", this.slowRepeatRate, this.slowRepeatRate);
	}

	private void SlowRepeat()
	{
		if (!this.isAlive || Time.timeScale <= 0f)
		{
			return;
		}
		// Casts a 1-unit ray forward from a point 0.25 ahead and 0.25 up, so that the bot can
		// react to what is directly in front of it.
		Ray ray = new Ray(base.transform.position + base.transform.forward * 0.25f + base.transform.up * 0.25f, base.transform.forward);
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, 1f))
		{
			Debug.DrawLine(ray.origin, raycastHit.point, new Color(0f, 1f, 1f), 0.1f);
			// The squared vertical part of the hit normal separates walls from slopes. A vertical
			// wall gives 0 and turns the bot around; flat ground gives 1 and does not.
			if (raycastHit.collider.tag != "Player" && Vector3.Project(raycastHit.normal, Vector3.up).sqrMagnitude < 0.35f)
			{
				this._trfRotationEuler.y = base.transform.rotation.eulerAngles.y + 180f;
				base.transform.rotation = Quaternion.Euler(this._trfRotationEuler);
			}
		}
	}

	private void OnEnable()
	{
		// If the serialized state is already Walk, ChangeState does nothing here.
		this.ChangeState(BotAnimationState.Walk);
	}

	private void ChangeState(BotAnimationState newState)
	{
		// Death is terminal: once it is set, no later call can replace it, including the GetHit
		// state requested by GetHit.
		if (this.animationState == newState || this.animationState == BotAnimationState.Death)
		{
			return;
		}
		// May destroy a bot that relies on an Animator but has none.
		this.CheckIfExists();
		this.animationState = newState;
		if (this.isAnimation)
		{
			// strAnim is indexed by the state's numeric value, so its order must follow the
			// BotAnimationState values.
			this._animation.Play(this.strAnim[(int)this.animationState]);
		}
		else
		{
			this._animator.SetInteger("State", (int)this.animationState);
			this._animator.SetFloat("Speed", this.speedAnimParam);
			// Randomizer gets a fresh value in [0, 1] on each state change.
			this._animator.SetFloat("Randomizer", UnityEngine.Random.Range(0f, 1f));
		}
	}

	private void CheckIfExists()
	{
		if (!this.isAnimation && this._animator == null)
		{
			// The bot leaves the shared SpawnAnimalBot.Bots list before it is destroyed;
			// CheckIsFarFromPlayer and DelayedDestroy repeat the same two steps.
			if (SpawnAnimalBot.Bots.Contains(this))
			{
				SpawnAnimalBot.Bots.Remove(this);
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void UpdateCurrentDistance()
	{
		this.currentDistance = Vector3.Distance(GameController.Instance.playerController.transform.position, base.transform.position);
	}

	private void UpdateCurrentDistanceFromSP()
	{
		if (this.parentSpawnPoint)
		{
			this.currentDistanceFromSP = Vector3.Distance(this.parentSpawnPoint.transform.position, base.transform.position);
		}
		else
		{
			// Without a spawn point, the distance to the player stands in. UpdateState still never
			// sends such a bot Returning, because it also checks parentSpawnPoint.
			this.currentDistanceFromSP = this.currentDistance;
		}
	}

	private void StatesFarFromSP()
	{
		// Only the state is set here. UpdateState re-evaluates on every frame, so the bot switches
		// back once it is within activeDistanceFromSP.
		this.state = BotState.Returning;
	}

	private void StatesCloseToSP()
	{
		// Example with the default distanceToFollow of 60: a player 75 units away takes the far
		// branch.
		if (this.currentDistance > this.distanceToFollow)
		{
			this.StatesCloseToSP_FarFromPlayer();
		}
		else
		{
			this.StatesCloseToSP_CloseToPlayer();
		}
	}

	private void StatesCloseToSP_FarFromPlayer()
	{
		// Beyond follow range, an unhurt bot always wanders; only an injured Strong or Aggressive
		// bot keeps chasing.
		if (this.healthCurrent >= this.healthMax)
		{
			this.state = BotState.Wandering;
			return;
		}
		switch (this.aggroType)
		{
		case BotAggroType.Flee:
		case BotAggroType.Weak:
			this.state = BotState.Wandering;
			break;
		case BotAggroType.Strong:
		case BotAggroType.Aggressive:
			this.state = BotState.Chasing;
			break;
		}
	}

	private void StatesCloseToSP_CloseToPlayer()
	{
		// Within follow range, an unhurt bot acts by temperament: Flee runs away, Weak and Strong
		// ignore the player, and Aggressive attacks. Once injured, Flee and Weak run away while
		// Strong and Aggressive attack.
		if (this.healthCurrent >= this.healthMax)
		{
			switch (this.aggroType)
			{
			case BotAggroType.Flee:
				this.state = BotState.Fleeing;
				break;
			case BotAggroType.Weak:
			case BotAggroType.Strong:
				this.state = BotState.Wandering;
				break;
			case BotAggroType.Aggressive:
				this.state = BotState.Chasing;
				break;
			}
		}
		else
		{
			switch (this.aggroType)
			{
			case BotAggroType.Flee:
			case BotAggroType.Weak:
				this.state = BotState.Fleeing;
				break;
			case BotAggroType.Strong:
			case BotAggroType.Aggressive:
				this.state = BotState.Chasing;
				break;
			}
		}
	}

	private void UpdateState()
	{
		// Returning applies only to bots that have a spawn point and are farther from it than
		// activeDistanceFromSP, which is 70 by default.
		if (this.currentDistanceFromSP > this.activeDistanceFromSP && this.parentSpawnPoint != null)
		{
			this.StatesFarFromSP();
		}
		else
		{
			this.StatesCloseToSP();
		}
	}

	private void RandomizeState()
	{
		// The current action lasts until the timer runs out; each frame subtracts deltaTime.
		if (this.wanderingTimer > 0f)
		{
			this.wanderingTimer -= Time.deltaTime;
			return;
		}
		// With the default wanderingRandomTime of 15, each action lasts between 7.5 and 15
		// seconds.
		this.wanderingTimer = UnityEngine.Random.Range(this.wanderingRandomTime / 2f, this.wanderingRandomTime);
		// Integer Random.Range excludes 3, so each of the three actions has an equal chance.
		switch (UnityEngine.Random.Range(0, 3))
		{
		case 0:
			this.ChangeState(BotAnimationState.Idle);
			break;
		case 1:
			// Turn rate of up to 65 degrees per second either way. Idle keeps the old rate, but
			// Wandering rotates only while walking or running.
			this._turnSpeed = UnityEngine.Random.Range(-65f, 65f);
			this.ChangeState(BotAnimationState.Walk);
			break;
		case 2:
			this._turnSpeed = UnityEngine.Random.Range(-65f, 65f);
			this.ChangeState(BotAnimationState.Run);
			break;
		}
	}

	private void Move(float modifier)
	{
		// Example: moveSpeed 1 with walkSpeedModifier 0.5 moves the bot 0.5 units per second along
		// its facing direction.
		base.transform.position += base.transform.forward * this.moveSpeed * modifier * Time.deltaTime;
	}

	private void RotateWandering()
	{
		// Adds the yaw rate scaled by deltaTime and drops pitch and roll.
		base.transform.rotation = Quaternion.Euler(new Vector3(0f, base.transform.rotation.eulerAngles.y + this._turnSpeed * Time.deltaTime, 0f));
	}

	private void RotateToPlayer(float angle)
	{
		// Faces the player first, then offsets the yaw by angle; Fleeing passes 180 to face
		// directly away. Pitch from LookRotation is dropped because only y is copied into
		// _trfRotationEuler.
		base.transform.rotation = Quaternion.LookRotation(GameController.Instance.playerController.transform.position - base.transform.position, Vector3.up);
		this._trfRotationEuler.y = base.transform.rotation.eulerAngles.y + angle;
		base.transform.rotation = Quaternion.Euler(this._trfRotationEuler);
	}

	private void CheckIsFarFromPlayer()
	{
		// Update reaches this only for bots that have a spawn point or are within range.
		// Out-of-range bots without a spawn point stop in Update and are not destroyed here.
		if (this.currentDistance > this.distanceToRemoveBot)
		{
			if (SpawnAnimalBot.Bots.Contains(this))
			{
				SpawnAnimalBot.Bots.Remove(this);
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Fleeing()
	{
		this.RotateToPlayer(180f);
		this.ChangeState(BotAnimationState.Run);
		this.Move(runSpeedModifier);
	}

	private void Wandering()
	{
		this.RandomizeState();
		if (this.animationState == BotAnimationState.Walk)
		{
			this.Move(this.walkSpeedModifier);
			this.RotateWandering();
		}
		else if (this.animationState == BotAnimationState.Run)
		{
			this.Move(runSpeedModifier);
			this.RotateWandering();
		}
	}

	private bool CheckIfMoveForAttack()
	{
		if (this.isMelee)
		{
			// Returns true while the bot must keep closing in. A melee bot does so until the
			// player is within maxDistanceFromMeleeTrigger of the trigger; a ranged bot, until it
			// is within distanceToRangedAttack of the player.
			if (Vector3.Distance(GameController.Instance.playerController.transform.position, this.meleeTrigger.transform.position) > this.maxDistanceFromMeleeTrigger)
			{
				return true;
			}
		}
		else if (this.currentDistance > this.distanceToRangedAttack)
		{
			return true;
		}
		return false;
	}

	public void DamageThePlayer()
	{
		// Melee hits through BotMeleeTrigger and ranged hits from PerformRangedAttack both end up
		// here.
		GameController.Instance.playerData.ChangeHealth(-4f);
	}

	/// <summary>
	/// The ray is fired whenever the ranged shot cooldown has run out, before the attack
	/// animation is requested.
	/// </summary>
	private void Attack()
	{
		// canAttack is false from MeleeSwingBegin until it is reset, and during that time the bot
		// idles instead of attacking.
		if (this.canAttack)
		{
			Debug.Log("CANATACKDT" + this.rangedAttackCooldown);
			if (this.rangedAttackCooldown <= 0f)
			{
				this.PerformRangedAttack();
			}
			// Requesting Attack on every frame is harmless, because ChangeState ignores a repeat
			// of the current state.
			this.ChangeState(BotAnimationState.Attack);
		}
		else
		{
			this.ChangeState(BotAnimationState.Idle);
		}
	}

	private void AttackCooldown()
	{
		// attackTimer starts at 0, so the first lockout after MeleeSwingBegin ends on the next
		// Chasing frame. After that the timer holds attackInterval, so later lockouts last about
		// that long unless MeleeSwingEnd ends them sooner.
		if (!this.canAttack)
		{
			if (this.attackTimer <= 0f)
			{
				this.attackTimer = this.attackInterval;
				this.canAttack = true;
			}
			else
			{
				this.attackTimer -= Time.deltaTime;
			}
		}
	}

	private void Chasing()
	{
		// Facing is turned toward the player on every frame, and the attack cooldown ticks only
		// while chasing.
		this.RotateToPlayer(0f);
		this.AttackCooldown();
		if (this.CheckIfMoveForAttack())
		{
			this.ChangeState(BotAnimationState.Run);
			this.Move(runSpeedModifier);
		}
		else
		{
			this.Attack();
		}
	}

	private void Returning()
	{
		// Faces the spawn point on yaw only and runs toward it. No animation state is set here, so
		// the last one keeps playing.
		base.transform.rotation = Quaternion.LookRotation(this.parentSpawnPoint.transform.position - base.transform.position, Vector3.up);
		this._trfRotationEuler.y = base.transform.rotation.eulerAngles.y;
		base.transform.rotation = Quaternion.Euler(this._trfRotationEuler);
		this.Move(runSpeedModifier);
	}

	/// <summary>
	/// Bots only act while the game is played.
	/// </summary>
	private void Update()
	{
		// Outside Play nothing runs, including the death timer and the ranged cooldown.
		if (GameController.Instance.playerData.gameState != GameState.Play)
		{
			return;
		}
		// Order matters here. A dead bot only counts down to removal, and Death runs on the first
		// frame that health is 0; it clears isAlive, so it never runs twice.
		if (!this.isAlive)
		{
			this.DelayedDestroy();
			return;
		}
		if (this.healthCurrent <= 0)
		{
			this.Death();
			return;
		}
		// The cooldown may dip slightly below 0 for one frame before it is pinned to 0; the <= 0
		// check in Attack accepts either.
		if (this.rangedAttackCooldown > 0f)
		{
			this.rangedAttackCooldown -= Time.deltaTime;
		}
		else
		{
			this.rangedAttackCooldown = 0f;
		}
		this.CheckIfExists();
		this.UpdateCurrentDistance();
		// An out-of-range bot without a spawn point stops here each frame instead of being
		// removed.
		if (this.currentDistance > this.distanceToRemoveBot && this.parentSpawnPoint == null)
		{
			return;
		}
		this.UpdateCurrentDistanceFromSP();
		this.UpdateState();
		switch (this.state)
		{
		case BotState.Fleeing:
			this.Fleeing();
			break;
		case BotState.Wandering:
			this.Wandering();
			break;
		case BotState.Chasing:
			this.Chasing();
			break;
		case BotState.Returning:
			this.Returning();
			break;
		}
		// Uses the distance measured before this frame's move.
		this.CheckIsFarFromPlayer();
	}

	private void Death()
	{
		this.isAlive = false;
		// With pickLootIntoInventory set, items go straight to GameController; otherwise a
		// lootPrefab carrying LootItem is spawned at the body. With isRandomLoot set, each entry
		// independently has a 50% chance of being kept.
		if (this.pickLootIntoInventory)
		{
			if (this.isRandomLoot)
			{
				foreach (CraftingIngredient craftingIngredient in this.lootTypes)
				{
					if (UnityEngine.Random.value > 0.5f)
					{
						GameController.Instance.LootTheItem(craftingIngredient.type, craftingIngredient.count);
					}
				}
			}
			else
			{
				foreach (CraftingIngredient craftingIngredient in this.lootTypes)
				{
					GameController.Instance.LootTheItem(craftingIngredient.type, craftingIngredient.count);
				}
			}
		}
		else if (this.isRandomLoot)
		{
			if (this.lootPrefab != null)
			{
				// Only the kept entries are handed to the spawned LootItem, and the list may end
				// up empty.
				GameObject loot = UnityEngine.Object.Instantiate(this.lootPrefab, base.transform.position, base.transform.rotation) as GameObject;
				List<CraftingIngredient> list = new List<CraftingIngredient>();
				foreach (CraftingIngredient craftingIngredient in this.lootTypes)
				{
					if (UnityEngine.Random.value > 0.5f)
					{
						list.Add(craftingIngredient);
					}
				}
				loot.GetComponent<LootItem>().whatToLoot = list.ToArray();
			}
			else
			{
				Debug.LogError("lootPrefab == null");
			}
		}
		else if (this.lootPrefab != null)
		{
			GameObject loot = UnityEngine.Object.Instantiate(this.lootPrefab, base.transform.position, base.transform.rotation) as GameObject;
			// The spawned item receives the lootTypes array itself.
			loot.GetComponent<LootItem>().whatToLoot = this.lootTypes;
		}
		else
		{
			Debug.LogError("lootPrefab == null");
		}
		// A kinematic Rigidbody stops physics from moving the body while the death animation and
		// timer run.
		base.GetComponent<Rigidbody>().isKinematic = true;
		this.PlayAudioClip(this.soundDeath);
		// Death is set last, and from then on ChangeState ignores every request.
		this.ChangeState(BotAnimationState.Death);
	}

	public void GetHit(int dmg)
	{
		// Example: a bot with health 3 taking 5 drops to -2 and is clamped to 0. A negative dmg
		// heals, capped at healthMax. Death itself is triggered by the next Update.
		this.healthCurrent -= dmg;
		this.healthCurrent = Mathf.Clamp(this.healthCurrent, 0, this.healthMax);
		this.PlayAudioClip(this.soundGetHit);
		this.ChangeState(BotAnimationState.GetHit);
	}

	private void DelayedDestroy()
	{
		// Counts _deadTimer down from 10 seconds, then removes the bot from SpawnAnimalBot.Bots
		// and destroys it.
		this._deadTimer -= Time.deltaTime;
		if (this._deadTimer < 0f)
		{
			if (SpawnAnimalBot.Bots.Contains(this))
			{
				SpawnAnimalBot.Bots.Remove(this);
			}
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		// Touching a botBorder trigger turns the bot 180 degrees on yaw and discards pitch and
		// roll.
		if (col.tag == "botBorder")
		{
			this._trfRotation = base.transform.rotation;
			base.transform.rotation = Quaternion.Euler(new Vector3(0f, this._trfRotation.eulerAngles.y + 180f, 0f));
		}
	}

	public void SetAlive(bool on)
	{
		// Setting this to false sends Update straight to DelayedDestroy, which skips Death and its
		// loot.
		this.isAlive = on;
	}

	private void PlayAudioClip(AudioClip clip)
	{
		// Clips are played one-shot at the bot's position, and unset clips are skipped.
		if (clip != null)
		{
			AudioSource.PlayClipAtPoint(clip, base.transform.position);
		}
	}

	public void MeleeSwingBegin()
	{
		// Opens the melee window: attacks are blocked, and the trigger can damage the player until
		// BotMeleeTrigger or MeleeSwingEnd closes it.
		this.canAttack = false;
		this.meleeTrigger.enabled = true;
		this.PlayAudioClip(this.soundAttack);
	}

	public void MeleeSwingEnd()
	{
		// Closes the window and allows the next attack at once.
		this.meleeTrigger.enabled = false;
		this.canAttack = true;
	}

	/// <summary>
	/// The origin is jittered by up to ±rangedAttackPrecision on each axis. The direction is taken
	/// from the unjittered point, so the line shifts in parallel. Only a first hit on a Player
	/// collider counts, and a miss leaves the cooldown at 0 so the bot retries next frame.
	/// </summary>
	public void PerformRangedAttack()
	{
		Vector3 jitter = new Vector3(UnityEngine.Random.Range(-1f, 1f) * this.rangedAttackPrecision, UnityEngine.Random.Range(-1f, 1f) * this.rangedAttackPrecision, UnityEngine.Random.Range(-1f, 1f) * this.rangedAttackPrecision);
		// The unjittered origin sits 0.25 ahead and 1 unit above the bot; the ray aims at the
		// player's pivot and ends at distanceToRangedAttack.
		Ray ray = new Ray(base.transform.position + base.transform.forward * 0.25f + base.transform.up + jitter, GameController.Instance.playerController.transform.position - (base.transform.position + base.transform.up));
		RaycastHit raycastHit;
		if (Physics.Raycast(ray, out raycastHit, this.distanceToRangedAttack))
		{
			Debug.DrawLine(ray.origin, raycastHit.point, new Color(1f, 1f, 0f), 0.1f);
			if (raycastHit.collider.tag == "Player")
			{
				this.DamageThePlayer();
				Debug.Log("ATTAAAACKA RANGE!!");
				// With the default attackInterval of 1, the next shot waits about one second of
				// Play time.
				this.rangedAttackCooldown = this.attackInterval;
			}
		}
	}
}
