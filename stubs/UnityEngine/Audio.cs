// Stand-in for the Unity engine: AudioSource and AudioClip; they hold the clip set and sound nothing.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public void Play() { }

        public void Stop() { }
    }
}
