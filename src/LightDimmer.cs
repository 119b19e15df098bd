/*
 * Fades the attached Light linearly from its starting intensity to 0.2 over 15 seconds of unscaled
 * time, then holds it there; the component removes itself if no Light exists.
 */
using UnityEngine;

public class LightDimmer : MonoBehaviour {
	private const float targetIntensity = 0.2f;
	private const float fadeTime = 15f;

	private float originalIntensity;
	private float age;

	private Light myLight;

	private void Start() {
		myLight = gameObject.GetComponent<Light>();
		if (myLight == null) {
			Destroy(this);
			return;
		}

		age = 0f;
		originalIntensity = myLight.intensity;
	}

	private void Update() {
		age += Time.unscaledDeltaTime;
		if (age >= fadeTime) {
			age = fadeTime;
		}

		var progress = age / fadeTime;

		myLight.intensity = originalIntensity * (1 - progress) + targetIntensity * progress;
	}
}
