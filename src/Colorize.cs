/*
 * Recursively sets the material color of the object's renderer and of the renderers below it;
 * objects without a Renderer are skipped, but their children are still visited.
 */
using UnityEngine;

public class Colorize
{
    public static void ColorizeGameObject(GameObject go, Color color)
    {
        // recursion
        Renderer r = go.GetComponent<Renderer>();
        if (null != r)
        {
            r.material.color = color;
        }

		foreach(Transform tr in go.transform)
        {
            ColorizeGameObject(tr.gameObject,color);

            if (tr.childCount > 1)
            {
                ColorizeGameObject(tr.gameObject, color);
            }
        }
    }
}
