/// <summary>
/// Level kinds for a maker, with CANCEL at -1 and INVALID at zero.
/// </summary>
public enum CMLevelType
{
	CANCEL = -1,
	INVALID = 0,

	CREATE = 1,
	PREFAB = 2,
	SHEDIT = 3,
	USER = 4
};
