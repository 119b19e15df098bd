/*
 * Builds a four-legged table from a single leg. Start clones leg1 three times, mirroring its local
 * position across X and/or Z, and attaches Escape. Update sets the global gravity to a weaker
 * value every frame.
 */
using UnityEngine;

public class PhysicsMakeTable : MonoBehaviour
{
    public GameObject leg1;

    void Create1(int xs,int zs)
    {
        //(copy this one leg)
        Vector3 v3=leg1.transform.localPosition;
        // A sign flip mirrors the leg: a leg at local (0.5,y,0.5) with xs -1 and zs 1 lands at
        // (-0.5,y,0.5).
        v3.x*=xs;
        v3.z*=zs;
        GameObject go=Instantiate(leg1) as GameObject;
        go.transform.position=leg1.transform.parent.position;
        go.transform.SetParent(this.transform);
        go.transform.localPosition=v3;
    }

    void Start()
    {
        Create1(-1,1);
        Create1(-1,-1);
        Create1(1,-1);
        gameObject.AddComponent<Escape>();
    }
    // Update is called once per frame
    void Update()
    {
        Physics.gravity=new Vector3(0,-4.81f,0);
    }
}
