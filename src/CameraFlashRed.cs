/*
 * Sets the main camera background to red that fades from full to zero over half a second (red = 1
 * - 2·age), then restores black and destroys its own object.
 */
using UnityEngine;

public class CameraFlashRed : MonoBehaviour
{
    private float FlashLength;
    private float age;

    void Start()
    {
        FlashLength = 0.5f;
        age = 0;


    }
    void Update()
    {
        Camera.main.backgroundColor = new Color(1.0f - (2.0f * age), 0.0f, 0.0f);
        age += Time.deltaTime;
        if (age >= FlashLength)
        {
            Camera.main.backgroundColor = Color.black;
            Destroy(gameObject);
        }


    }

}
