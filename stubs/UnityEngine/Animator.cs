// Stand-in for Unity: Animator (no controller runs; it keeps the state last played and the parameters set)
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		public int nameHash;
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		AnimatorStateInfo mState;
		readonly Dictionary<int, object> mParameters = new Dictionary<int, object>();
		public float speed { get; set; } = 1f;

		/// <summary>FNV-1a hash of the name, the same for the same name on every run.</summary>
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}

		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer, float normalizedTime) { mState.nameHash = stateNameHash; mState.normalizedTime = normalizedTime; }
		public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash); }
		public void StopPlayback() { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return mState; }
		public void SetBool(string name, bool value) { mParameters[StringToHash(name)] = value; }
		public void SetInteger(int id, int value) { mParameters[id] = value; }
	}
}
