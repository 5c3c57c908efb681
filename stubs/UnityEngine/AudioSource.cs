// Stand-in for the Unity engine (UnityEngine): AudioSource, holding its clip and state; plays nothing.
namespace UnityEngine {
	public class AudioSource : Behaviour {
		private float m_Volume = 1f;

		public AudioClip clip { get; set; }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = clip != null;
		}

		public void PlayDelayed(float delay) {
			Play();
		}

		public void Pause() {
			isPlaying = false;
		}
	}
}
