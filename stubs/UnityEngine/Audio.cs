// Stand-in for Unity: audio clips and sources (no sound is made; a source plays for its clip's length unless looping)
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		bool mPlaying;
		float mEnd;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public int timeSamples { get; set; }
		public bool isPlaying { get { return mPlaying && (loop || Time.time <= mEnd); } }
		public void Play() { PlayDelayed(0f); }
		public void PlayDelayed(float delay) { mPlaying = clip != null; mEnd = Time.time + delay + (clip != null ? clip.length / System.Math.Max(pitch, 0.01f) : 0f); }
		public void Pause() { mPlaying = false; }
		public void Stop() { mPlaying = false; timeSamples = 0; }
	}
}
