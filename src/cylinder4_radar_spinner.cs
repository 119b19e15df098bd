using UnityEngine;

/// <summary>
/// Spin my radar and do a couple other fancy things.
/// </summary>
public class cylinder4_radar_spinner : MonoBehaviour
{
    public Transform RadarBaseRoot;

    // Use this for initialization
    void Start()
    {
        // Create new parent at correct location
        GameObject goParent = new GameObject("cylinder4_radar_spinner.Start();");

        goParent.transform.position = RadarBaseRoot.transform.position;
        // Unlike the airport spinner, the pivot keeps the original parent, so it moves with it.
        goParent.transform.SetParent(RadarBaseRoot.parent);
        RadarBaseRoot.SetParent(goParent.transform);
        // Drops the radar's own local rotation so it spins flat around the pivot's Z axis.
        RadarBaseRoot.transform.localRotation = Quaternion.identity;

        RadarBaseRoot = goParent.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // One full turn per second.
        RadarBaseRoot.localRotation = Quaternion.Euler(0.0f, 0.0f, -360.0f * Time.time);
    }
}
