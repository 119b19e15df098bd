// Stand-in for the Unity engine: a 4x4 matrix, used for GUI.matrix.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        float[] m;

        float this[int r, int c]
        {
            // A default matrix reads as identity here; in Unity it is all zeros.
            get => m == null ? (r == c ? 1 : 0) : m[r * 4 + c];
            set { m ??= (float[])identity.m.Clone(); m[r * 4 + c] = value; }
        }

        public static Matrix4x4 identity
        {
            get
            {
                var i = new Matrix4x4 { m = new float[16] };
                for (int k = 0; k < 4; k++) i.m[k * 5] = 1;
                return i;
            }
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var p = new Matrix4x4 { m = new float[16] };
            for (int r = 0; r < 4; r++)
                for (int c = 0; c < 4; c++)
                {
                    float s = 0;
                    for (int k = 0; k < 4; k++) s += a[r, k] * b[k, c];
                    p.m[r * 4 + c] = s;
                }
            return p;
        }

        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            var t = identity;
            Vector3 cx = q * new Vector3(s.x, 0, 0), cy = q * new Vector3(0, s.y, 0), cz = q * new Vector3(0, 0, s.z);
            t[0, 0] = cx.x; t[1, 0] = cx.y; t[2, 0] = cx.z;
            t[0, 1] = cy.x; t[1, 1] = cy.y; t[2, 1] = cy.z;
            t[0, 2] = cz.x; t[1, 2] = cz.y; t[2, 2] = cz.z;
            t[0, 3] = pos.x; t[1, 3] = pos.y; t[2, 3] = pos.z;
            return t;
        }

        public Vector3 MultiplyPoint(Vector3 p) => new Vector3(
            this[0, 0] * p.x + this[0, 1] * p.y + this[0, 2] * p.z + this[0, 3],
            this[1, 0] * p.x + this[1, 1] * p.y + this[1, 2] * p.z + this[1, 3],
            this[2, 0] * p.x + this[2, 1] * p.y + this[2, 2] * p.z + this[2, 3]);
    }
}
