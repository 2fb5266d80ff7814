// A stand-in for the Unity engine, not Unity: nothing is heard or drawn here. Sound, animation and
// art keep what they were told, so that a run can show and check it.
namespace UnityEngine
{
    /// <summary>A blank placeholder for a sound.</summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;

        /// <summary>Its clip plays on awake, as an engine sound does, until stopped.</summary>
        public bool isPlaying = true;

        /// <summary>Stand-in only: the clip last played once over it.</summary>
        public AudioClip lastOneShot;

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    public class Animation : Behaviour
    {
        /// <summary>Stand-in only: the clip last played or faded to.</summary>
        public string playing;

        public void Play(string animation) => playing = animation;

        public void CrossFade(string animation, float fadeLength = 0.3f) => playing = animation;
    }

    /// <summary>A blank placeholder for an image.</summary>
    public class Texture : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];
    }
}
