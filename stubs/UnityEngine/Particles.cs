// Stand-in for Unity: ParticleSystem (no particles are made; it keeps its settings and plays for its duration)
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool mPlaying;
		float mStart;
		public float duration { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startDelay { get; set; }
		public bool loop { get; set; } = true;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public bool isStopped { get { return !mPlaying || (!loop && Time.time > mStart + startDelay + duration + startLifetime); } }
		public void Play() { mPlaying = true; mStart = Time.time; }
		public void Clear() { }
	}
}
