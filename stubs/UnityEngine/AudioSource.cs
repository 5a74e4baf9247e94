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

        private bool _playing;

        // Silent while the source or its object is switched off; switched back on, it plays again
        // (as a source that plays on awake does, which is what the game makes).
        public bool isPlaying
        {
            get { return _playing && isActiveAndEnabled; }
        }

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
            _playing = true;
        }

        public void Stop()
        {
            _playing = false;
        }
    }
}
