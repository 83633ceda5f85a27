/// <summary>
/// Play and Regular are one state under two names: the stats drain and the bots act only in it.
/// </summary>
public enum GameState
{
	Regular = 0,
	Play = Regular,
	Pause = 1
}

public enum HistoryState
{
	Born
}

public enum WeaponType
{
	Melee,
	Gun,
	Grenade
}

/// <summary>
/// Which swing or shot a weapon plays; WeaponStats holds one.
/// </summary>
public enum AnimationType
{
}

/// <summary>
/// Idle, Walk and Run are 0 to 2, which AnimalBotController maps to its Speed parameter.
/// </summary>
public enum BotAnimationState
{
	Idle,
	Walk,
	Run,
	Attack,
	GetHit,
	Death
}

public enum BotAggroType
{
	Flee,
	Weak,
	Strong,
	Aggressive
}

public enum BotState
{
	Fleeing,
	Wandering,
	Chasing,
	Returning
}
