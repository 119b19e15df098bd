// Stand-in for the Unity engine: a sound source; no sound is made, isPlaying follows Play and Stop,
// a one-shot is printed.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => PlayerLoop.Print("sound once " + (clip ? clip.name : "(no clip)"));
    }
}
