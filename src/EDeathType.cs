/// <summary>
/// Enumeration with one member, DEATH_TYPE_NORMAL.
/// </summary>
public enum EDeathType
{
	DEATH_TYPE_NORMAL
}
