/// <summary>
/// Spot markers use separate bits, so they can be combined with bitwise OR.
/// </summary>
public enum CMSpotFlag 
{
	NONE = 0,
	START = 1,
	PAYLOAD = 2,
	GOAL = 4
};
