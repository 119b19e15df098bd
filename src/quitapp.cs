/*
 * Quit confirmation scene: Y or Yes quits the app, while N, Escape or No reloads the main menu.
 * The No and Yes buttons are each 40% of the title width, two title heights below it, at its left
 * and right edges.
 */
using UnityEngine;

public class quitapp : MonoBehaviour
{
	void DoQuit()
	{
		Application.Quit();
	}

	void DoReturnToGame()
	{
		Application.LoadLevel( "mainmenu" );
	}

	void Update()
	{
		if( Input.GetKeyDown( KeyCode.Y ) )
		{
			DoQuit();
		}
		if( Input.GetKeyDown( KeyCode.N) || Input.GetKeyDown( KeyCode.Escape ) )
		{
			DoReturnToGame();
		}
	}

	void OnGUI()
	{
		Rect r = MR.SR( 0.20f, 0.20f, 0.60f, 0.14f );
		GUI.Label( r, "Confirm Quit Impulse One?", OurStyles.LABELCJ( 20 )  );

		Rect rb = r;
		rb.width = r.width * 0.4f;
		rb.y += rb.height * 2;

		if( GUI.Button( rb, "No!", OurStyles.BUTTONBASE( 20 ) ) )
		{
			DoReturnToGame();
		}

		rb.x = r.x + r.width - rb.width;

		if( GUI.Button( rb, "Yes", OurStyles.BUTTONBASE( 20 ) ) )
		{
			DoQuit();
		}
	}
}
