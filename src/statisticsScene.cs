/*
 * Shows a STATISTICS title and the printable statistics text; Escape leaves to the credits scene.
 */
using UnityEngine;


public class statisticsScene : MonoBehaviour
{
	void Start()
	{
		Escape esc = gameObject.AddComponent<Escape>();
		esc.NeedConfirmation = false;
		esc.WhereTo = options.s_Credits;
	}

	void OnGUI ()
	{
		Rect r = MR.SR( 0.1f, 0.1f, 0.8f, 0.1f );
		GUI.Label( r, "STATISTICS", OurStyles.LABELCJ( 20 ) );

		r = MR.SR( 0.1f, 0.2f, 0.8f, 0.75f );
		GUI.Label( r, Statistics.GetPrintable(), OurStyles.LABELLJ( 16 ) );
	}
}
