using UnityEngine;

/// <summary>
/// Destroys its object after a time to live.
/// </summary>
public class TTL : MonoBehaviour
{
	float seconds;

	public static void Attach( GameObject go, float seconds )
	{
		go.AddComponent<TTL>().seconds = seconds;
	}

	void Update()
	{
		seconds -= Time.deltaTime;
		if( seconds <= 0 )
		{
			Destroy( gameObject );
		}
	}
}
