using UnityEngine;

/// <summary>
/// Spin my radar.
/// </summary>
public class airport1_radar_spinner : MonoBehaviour
{
    public Transform RadarBaseRoot;

    // Use this for initialization
    void Start()
    {
        // Create new parent at correct location
        GameObject goParent = new GameObject("airport_radar_spinner.Start();");

        // New pivot sits at the radar's position at scene root, since it gets no parent.
        goParent.transform.position = RadarBaseRoot.transform.position;
        // nobody has a parent, don't use parent
        RadarBaseRoot.SetParent(goParent.transform);

        // From here Update spins the pivot, not the original transform.
        RadarBaseRoot = goParent.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // 300 degrees per second about Y.
        RadarBaseRoot.localRotation = Quaternion.Euler(0.0f, 300.0f * Time.time, 0.0f);
    }
}
