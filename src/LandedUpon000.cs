/*
 * Base component whose virtual LandedUpon does nothing until a subclass overrides it.
 */
using UnityEngine;

public class LandedUpon000 : MonoBehaviour
{


    public virtual void LandedUpon( GameObject owner )
    {
    }
}
