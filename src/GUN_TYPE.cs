/// <summary>
/// The guns that Constants keys its unlock map and preferences on.
/// </summary>
public enum GUN_TYPE
{
	AK47,
	M9GUN,
	HKGUN,
	M4A1,
	SNIPER
}
