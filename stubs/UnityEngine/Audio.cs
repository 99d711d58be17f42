// Stand-in for Unity's audio (a device, not rebuilt): playing records the clip, nothing is heard.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public AudioClip lastPlayed { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
            lastPlayed = clip;
        }

        public void PlayOneShot(AudioClip oneShot) { lastPlayed = oneShot; }

        public void Stop() { isPlaying = false; }
    }
}
