using System.Collections;
using UnityEngine;

/// <summary>
/// Shows "Loading..." for a frame, then loads the level.
/// </summary>
public class Loading : MonoBehaviour
{
	string levelName;

	public static void GotoLevel( string levelName )
	{
		new GameObject( "Loading" ).AddComponent<Loading>().levelName = levelName;
	}

	IEnumerator Start()
	{
		yield return null;
		Application.LoadLevel( levelName );
	}

	void OnGUI()
	{
		GUI.Label( MR.SR( 0.2f, 0.35f, 0.6f, 0.1f ), "Loading...", OurStyles.LABELCJ( 14 ) );
	}
}
