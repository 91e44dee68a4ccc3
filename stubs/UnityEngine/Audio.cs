// Stand-ins for Unity's UnityEngine.AudioSource and AudioListener (engine stand-in; not Unity's code).
// Playing a clip writes "sound: <clip name>" to the engine output while AudioListener.volume > 0.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { PlayOneShot(clip); }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null && AudioListener.volume > 0 && enabled && gameObject.activeInHierarchy)
                EngineHost.Write("sound: " + clip.name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
