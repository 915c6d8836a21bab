// Stand-in for Unity: Animator (no controller asset: the state last played runs at the animator's speed as a clip of
// one second, or as the clip that its controller gives for an int parameter's value, whose curves set float fields of
// the scripts under the animator's object each frame and whose events call its scripts as the clip passes their times)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int nameHash;
		public float normalizedTime;
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationCurve
	{
		float mT0, mV0, mT1, mV1;
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { mT0 = timeStart, mV0 = valueStart, mT1 = timeEnd, mV1 = valueEnd };
		}
		public float Evaluate(float time) { return Mathf.Lerp(mV0, mV1, (time - mT0) / (mT1 - mT0)); }
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public AnimationEvent[] events = new AnimationEvent[0];
		internal readonly List<(string path, Type type, string property, AnimationCurve curve)> mCurves = new List<(string, Type, string, AnimationCurve)>();
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { mCurves.Add((relativePath, type, propertyName, curve)); }
	}

	public class Animator : Behaviour
	{
		AnimatorStateInfo mState;
		readonly Dictionary<int, object> mParameters = new Dictionary<int, object>();
		float mPlayedAt, mSpeed = 1f, mEventsDone;
		AnimationClip mClip;
		/// <summary>The animators that were given a controller's clip: the only ones whose events the player loop fires.</summary>
		internal static readonly List<Animator> sWithClips = new List<Animator>();
		/// <summary>The controller asset's part (host prefabs): the state and clip that a value of an int parameter plays.</summary>
		public List<(int parameter, int value, int state, AnimationClip clip)> controller = new List<(int, int, int, AnimationClip)>();

		public float speed { get { return mSpeed; } set { mState.normalizedTime = Elapsed(); mPlayedAt = Time.time; mSpeed = value; } }

		float Elapsed() { return mState.normalizedTime + (Time.time - mPlayedAt) * mSpeed / (mClip != null ? mClip.length : 1f); }

		/// <summary>FNV-1a hash of the name, the same for the same name on every run.</summary>
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			mState.nameHash = stateNameHash; mState.normalizedTime = normalizedTime; mPlayedAt = Time.time; mClip = null; mEventsDone = -1f;
		}
		public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash); }
		public void StopPlayback() { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { AnimatorStateInfo s = mState; s.normalizedTime = Elapsed(); return s; }
		public void SetBool(string name, bool value) { mParameters[StringToHash(name)] = value; }
		public void SetInteger(int id, int value)
		{
			mParameters[id] = value;
			foreach (var t in controller) if (t.parameter == id && t.value == value) { Play(t.state); mClip = t.clip; if (!sWithClips.Contains(this)) sWithClips.Add(this); }
		}

		/// <summary>Once a frame (the engine's player loop): the playing clip's curves sampled, then its events whose time has come.</summary>
		internal void FireEvents()
		{
			if (mClip == null) return;
			AnimationClip clip = mClip;
			float done = mEventsDone, now = Elapsed() * clip.length;
			mEventsDone = now;
			foreach (var c in clip.mCurves)
				if (transform.Find(c.path)?.GetComponent(c.type) is Component target) c.type.GetField(c.property).SetValue(target, c.curve.Evaluate(now));
			// An event that plays another state ends this clip's events.
			foreach (AnimationEvent e in clip.events)
				if (mClip == clip && e.time > done && e.time <= now) gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
