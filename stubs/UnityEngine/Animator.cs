// Stand-in for the Unity engine: keeps animation parameters. With rootMotion set (by a placeholder
// prefab) it moves its object forward at the float parameter "speed" in units per second, standing in
// for walk and run clips.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : MonoBehaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly HashSet<string> triggers = new HashSet<string>();

        public bool rootMotion;

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0;
        public void SetTrigger(string name) => triggers.Add(name);

        void Update()
        {
            if (rootMotion) transform.position += transform.forward * GetFloat("speed") * Time.deltaTime;
        }
    }
}
