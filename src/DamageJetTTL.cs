using UnityEngine;

public class DamageJetTTL : MonoBehaviour {
	
	float age;
	public float maxAge;
	
	// Use this for initialization
	void Start () {
		age = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// A zero maxAge means none was set; a random lifetime of 1 to 2 seconds is then chosen
		// once.
		if (maxAge == 0)
			maxAge = Random.Range(1f,2f);
		age += Time.deltaTime;
		if (age >= maxAge)
		{
			// Unregisters the jet before destroying it, so the manager's list holds no destroyed
			// objects.
			DamageManager.RemoveDamageJet(gameObject);
			Destroy (gameObject);
			return;
		}
	}
}
