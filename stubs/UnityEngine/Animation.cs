// Stand-in for Unity: legacy Animation (no clips are sampled; the state last played stays playing until it is
// stopped or replaced, and a queued state takes over once the current one has run its length)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationState
	{
		public string name { get; internal set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float length { get; internal set; }
	}

	public class Animation : Behaviour
	{
		[NonSerialized] Dictionary<string, AnimationState> mStates;
		string mPlaying, mQueued;
		float mStart;

		public AnimationState this[string name]
		{
			get
			{
				if (mStates == null) mStates = new Dictionary<string, AnimationState>();
				if (!mStates.TryGetValue(name, out AnimationState s)) mStates[name] = s = new AnimationState { name = name };
				return s;
			}
		}

		public bool Play(string animation) { this[animation].time = 0f; mPlaying = animation; mQueued = null; mStart = Time.time; return true; }
		public void CrossFade(string animation, float fadeLength) { if (mPlaying != animation) Play(animation); else mQueued = null; }
		public AnimationState CrossFadeQueued(string animation) { return CrossFadeQueued(animation, 0.3f); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { mQueued = animation; Settle(); return this[animation]; }

		public bool IsPlaying(string name) { Settle(); return mPlaying == name; }
		public void Stop() { mPlaying = mQueued = null; }
		public void Stop(string name) { if (mPlaying == name) mPlaying = null; if (mQueued == name) mQueued = null; }

		void Settle()
		{
			if (mQueued != null && (mPlaying == null || Time.time > mStart + this[mPlaying].length)) Play(mQueued);
		}
	}
}
