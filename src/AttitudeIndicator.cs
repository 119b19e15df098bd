/*
 * Draws the attitude texture each GUI pass as a square 14% of the screen width, centered
 * horizontally and turned about its center by this object's z angle; resetting GUI.matrix first
 * stops rotations from stacking.
 */
using UnityEngine;

public class AttitudeIndicator : MonoBehaviour
{
    private void OnGUI()
    {
        float sizeOfIndicator = Screen.width * 0.14f;
        Rect indicatorRect = MR.SR(0.0f, 0.01f, 0.0f, 0.0f);
        indicatorRect.width = sizeOfIndicator;
        indicatorRect.height = sizeOfIndicator;
        indicatorRect.x = (MR.W - indicatorRect.width) / 2;   // center it within the screen width

        GUI.matrix = Matrix4x4.identity;
        GUIUtility.RotateAroundPivot(this.transform.rotation.eulerAngles.z, indicatorRect.center);

        GUI.DrawTexture(indicatorRect, LAZY.t2d_attitude_indicator);
    }
}
