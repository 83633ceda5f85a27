/// <summary>
/// Every item of the game. Saves key on the numeric value, so new names go at the end and all
/// values stay below 1000.
/// </summary>
public enum ItemType
{
	Wood,
	Stone,
	Medicine,
	GreenLeaf,
	Meat,
	Water,
	LWAXEK,
	PickAxe,
	LWMetalKnife,
	LWMetalPick,
	LWSPEAR,
	LWTorch,
	Metal,
	Knife,
	CageDetails,
	FriedMeat,
	Kettle,
	Snow,
	Campfire,
	Matches,
	Tinder,
	SpaceEngine,
	Fuel,
	Ammo1
}
