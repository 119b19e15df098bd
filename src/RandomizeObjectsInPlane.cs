/*
 * Scatters copies of ObjectsToCreate as children across this object's local X/Y plane at z 0. Each
 * copy gets a random Z rotation, and the count is drawn between MinAndMaxCount.x and
 * MinAndMaxCount.y.
 */
using UnityEngine;

public class RandomizeObjectsInPlane : MonoBehaviour
{
    public GameObject ObjectsToCreate;
    public Vector2 MinAndMaxCount;

    void Start()
    {
        if(ObjectsToCreate==null)
        {
            Debug.LogError("LevelInitObjectsInPlane: failed to specify which object to create");
            return;
        }

        if(MinAndMaxCount==Vector2.zero)
        {
            Debug.LogWarning("LevelInitObjectsInPlane: failed to specify MinAndMaxCount; using defaults!");
        }

        // The extent is ten times the local scale: a scale of 2 allows positions from -10 to 10.
        float xs=transform.localScale.x*10;
        float ys=transform.localScale.y*10;

        // The count is a float, so the loop runs to its ceiling: a count of 3.2 creates 4 objects.
        float count=Random.Range(MinAndMaxCount.x,MinAndMaxCount.y);
        for(int k=0;k<count;k++)
        {
            Vector3 p1=new Vector3(
                Random.Range(-xs/2,xs/2),
                Random.Range(-ys/2,ys/2),
                0);

            GameObject go=Instantiate(ObjectsToCreate) as GameObject;
            go.transform.SetParent(this.gameObject.transform);
            go.transform.localPosition=p1;
            go.transform.localRotation=Quaternion.Euler(0,0,UnityEngine.Random.Range(0,360));
        }
    }
}
