/*
 * A pole hazard. Create spawns it at pos with the loaded model, adds a trigger box, finds the
 * S-shaped part, and scales everything by 0.7. Start waits until anything enters the trigger,
 * spawns sparks at the S, waits a random 0.8–1.6 seconds, then swings the S forever.
 */
using UnityEngine;
using System.Collections;

public class ocds1 : MonoBehaviour
{
	const float minSwingHeight = 30f;
	const float swingDecayRate = 30f;

    private Transform theS;
    private bool tripped;

	public static ocds1 Create( Vector3 pos )
	{
		ocds1 o1 = new GameObject("ocds1.Create();").AddComponent<ocds1>();
        o1.transform.position = pos;
		GameObject printedmodel = GameObject.Instantiate( Resources.Load("Models/ocds1/ocds1") ) as GameObject;
		printedmodel.transform.SetParent( o1.transform );
		printedmodel.transform.localPosition = Vector3.zero;

		// add the Trigger
		BoxCollider bc = o1.gameObject.AddComponent<BoxCollider>();
		bc.transform.SetParent(o1.transform);
		// The box trigger takes no collider argument in OnTriggerEnter, so any entry trips it.
		bc.size = new Vector3( 40, 6, 20);
		bc.isTrigger = true;

		// get reference to the s-shaped thang
		Transform HaPoleBase = printedmodel.transform.GetChild(0);
		o1.theS = HaPoleBase.transform.GetChild(0);
        
        o1.transform.localScale *= 0.7f; // this doesn't scale the sparks?

		return o1;
	}

    void OnTriggerEnter()
    {
        tripped = true;
    }

	IEnumerator Start()
	{
        // wait for trigger
        while (!tripped)
        {
            yield return null;
        }

        // spark!
        GameObject gops = GameObject.Instantiate(Resources.Load<GameObject>("Prefabs/ocds1_sparks")) as GameObject;
        ParticleSystem ps = gops.GetComponent<ParticleSystem>();
        ps.enableEmission = false;
        ps.transform.position = theS.transform.position;
        ps.enableEmission = true;
        // With Unity's default gravity of 9.81, this is about 3.26.
        ps.gravityModifier = Mathf.Abs(32f / Physics.gravity.magnitude);

        // wind up and swing the pole down
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.8f, 1.6f));
        for (float T = 0;; T += Time.deltaTime)
        {
			// The swing amplitude starts at 180 and drops by 30 each second to the floor of 30
			// after 5 seconds; at T = 0, angle = 180 − 180 × cos 0 = 0. The loop never exits.
			float swingHeight = 180f - T * swingDecayRate;
			if( swingHeight < minSwingHeight) swingHeight = minSwingHeight;
			float angle = 180f - swingHeight * Mathf.Cos(T * 3f);
			theS.transform.localRotation = Quaternion.Euler(0, angle, 0);
            yield return null;
        }
	}
}
