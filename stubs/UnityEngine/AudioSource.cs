// Stand-in for UnityEngine.AudioSource: keeps clip, loop and playing state; nothing is heard.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField]
        private AudioClip _clip;

        [SerializeField]
        private bool _loop;

        [SerializeField]
        private bool _playOnAwake = true;

        public AudioClip clip
        {
            get { return _clip; }
            set { _clip = value; }
        }

        public bool isPlaying { get; private set; }

        public bool loop
        {
            get { return _loop; }
            set { _loop = value; }
        }

        public bool playOnAwake
        {
            get { return _playOnAwake; }
            set { _playOnAwake = value; }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }
}
