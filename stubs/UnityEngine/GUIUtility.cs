// Stand-in for the Unity engine: GUI matrix helpers.
namespace UnityEngine
{
    public class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) =>
            About(pivotPoint, Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one));

        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) =>
            About(pivotPoint, Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(scale.x, scale.y, 1)));

        static void About(Vector2 pivot, Matrix4x4 m) =>
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, Vector3.one) * m
                * Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
    }
}
