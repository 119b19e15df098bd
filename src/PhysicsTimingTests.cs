/*
 * Physics test scene. While supported is on, FixedUpdate pushes each listed rigidbody up with a
 * force equal to its weight, applied at an offset point so it hovers but can also turn. The OnGUI
 * button toggles supported, which lets the bodies fall freely.
 */
using UnityEngine;

public class PhysicsTimingTests : MonoBehaviour
{
    public GameObject[] keepAlofts;

    //(if true use animal-balloon-gravity)
    //(if false let them crash)
    bool supported;

    void Start()
    {
        supported=true;
        gameObject.AddComponent<Escape>();
    }

    void FixedUpdate()
    {
        if(supported)
        {
            foreach(GameObject go in keepAlofts)
            {
                if(go.GetComponent<Rigidbody>()!=null)
                {
                    // Subtracting (-0.1,0,0) puts the force point 0.1 units along world +X from
                    // the transform position, so the lift also adds torque.
                    Vector3 p0=go.transform.position - new Vector3(-0.1f,0,0);
                    // Negated gravity times mass cancels gravity: mass 2 under (0,-9.81,0) gets
                    // (0,19.62,0).
                    go.GetComponent<Rigidbody>().AddForceAtPosition(-Physics.gravity*go.GetComponent<Rigidbody>().mass,p0);
                }
            }
        }

    }

    void OnGUI()
    {
        string btn=supported?"Off-center\nanti-Gravity":"Unsupported\nFree-Fall";

        if(GUI.Button(
            new Rect(
                0.6f*Screen.width,
                0.9f*Screen.height,
                0.4f*Screen.width,
                0.1f*Screen.height),
            btn,
            OurStyles.BUTTONBASE(12)))
        {
            supported=!supported;
        }



    }
}
