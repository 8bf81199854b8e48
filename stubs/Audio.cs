// Stand-in for the Unity engine API: audio and UI. There is no audio device: a source keeps its
// state and prints what it plays, with its volume.
namespace UnityEngine
{
    /// <summary>
    /// A named clip with no samples.
    /// </summary>
    public class AudioClip
    {
        public readonly string name;

        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Component
    {
        private float _volume = 1;

        public float volume
        {
            get { return _volume; }
            set { _volume = Mathf.Clamp(value, 0, 1); }
        }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            MonoBehaviour.print(gameObject.name + " plays at volume " + volume);
        }

        public void Stop()
        {
            isPlaying = false;
            MonoBehaviour.print(gameObject.name + " stops");
        }

        public void PlayOneShot(AudioClip clip)
        {
            MonoBehaviour.print(gameObject.name + " plays " + clip.name + " once at volume " + volume);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public float value;
        public float minValue;
        public float maxValue = 1;
    }
}
