/*
 * Animated plasma surface. Start gives this renderer its own copy of the plasma material and
 * scales the mesh UVs by the object's X/Y scale. Update then moves the texture offset around a
 * circle and pulses its tiling.
 */
using UnityEngine;

public class PlasmaSwirling1 : MonoBehaviour
{
    Material mtl;

    // Use this for initialization
    void Start()
    {
        // The instantiated copy keeps the per-frame offset and scale changes off the shared asset.
        mtl=Instantiate(Resources.Load("Textures/plasmas/Materials/plasma_translucent")) as Material;
        GetComponent<Renderer>().material=mtl;

        //fix uv scaling
        MeshFilter mf=this.gameObject.GetComponent<MeshFilter>();
        Vector2[] uvs=new Vector2[mf.mesh.uv.Length];
        for(int i=0;i<mf.mesh.uv.Length;i++)
        {
            uvs[i]=new Vector2(mf.mesh.uv[i].x*transform.localScale.x,mf.mesh.uv[i].y*transform.localScale.y);
            // For example, UV (1,1) on an object scaled (20,5) becomes (20,5) and then (2,0.5)
            // after the divide.
            uvs[i]/=10;
        }
        mf.mesh.uv=uvs;
        mf.mesh.RecalculateNormals();
    }

    // Update is called once per frame
    void Update()
    {
        float w=Time.time*1;
        float v=Time.time*1.4f+2*Mathf.Sin(Time.time*2.4f);
        // The offset traces a unit circle, one turn about every 6.28 seconds.
        mtl.mainTextureOffset=new Vector2(Mathf.Cos(w),Mathf.Sin(w));
        // Each scale component swings between 0.1 and 0.3.
        mtl.mainTextureScale=
            new Vector2(
                1f*(0.2f+0.1f*Mathf.Cos(v)),
                1f*(0.2f+0.1f*Mathf.Sin(v)));
    }
}
