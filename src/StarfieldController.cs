/*
 * Create hangs an empty child on the given parent, and its Start spawns 100 collider-less quads at
 * random local x and y within ±400 and local z 400, each scaled 0.5 to 2, so they move with the
 * parent.
 */
using UnityEngine;

/// <summary>
/// Stars far behind the play plane, carried along by their parent (the camera).
/// </summary>
public class StarfieldController : MonoBehaviour
{
	const int StarCount = 100;
	const float Distance = 400f;

	public static void Create( Transform parent )
	{
		GameObject go = new GameObject( "Starfield" );
		go.transform.SetParent( parent, false );
		go.AddComponent<StarfieldController>();
	}

	void Start()
	{
		for( int i = 0; i < StarCount; i++ )
		{
			GameObject star = GameObject.CreatePrimitive( PrimitiveType.Quad );
			Destroy( star.GetComponent<Collider>() );
			star.transform.SetParent( transform, false );
			star.transform.localPosition = new Vector3( Random.Range( -Distance, Distance ), Random.Range( -Distance, Distance ), Distance );
			star.transform.localScale = Vector3.one * Random.Range( 0.5f, 2f );
		}
	}
}
