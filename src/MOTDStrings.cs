using UnityEngine;

/// <summary>
/// Draws a message of the day in r0, taking a new one every few seconds.
/// </summary>
public class MOTDStrings : MonoBehaviour
{
	const float Interval = 5f;

	public Rect r0;

	string message;
	float age;

	void Start()
	{
		message = WitticismFactory.NowYouFunnyToo();
	}

	void Update()
	{
		age += Time.unscaledDeltaTime;
		if( age >= Interval )
		{
			age = 0;
			message = WitticismFactory.NowYouFunnyToo();
		}
	}

	void OnGUI()
	{
		GUI.color = new Color( 0.7f, 0.7f, 0.7f );
		GUI.Label( r0, message, OurStyles.LABELCJ( 12 ) );
	}
}
