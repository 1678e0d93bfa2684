// Stand-in for Unity's Animator (Mecanim) - not the real engine. It keeps the state last played
// and the parameters; there are no controllers, curves or animation events.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		string state = "";
		string transition = "";
		float transitionEnd;
		readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		readonly Dictionary<int, float> floats = new Dictionary<int, float>();

		public float speed = 1f;

		public static int StringToHash(string name)
		{
			// FNV-1a, so a name gives the same number on every run.
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				return h;
			}
		}

		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			state = stateName;
			transition = "";
			EngineHost.See($"anim {gameObject.name}: {stateName}");
		}

		public void CrossFade(string stateName, float normalizedTransitionDuration, int layer = -1, float normalizedTimeOffset = float.NegativeInfinity)
		{
			transition = state + " -> " + stateName;
			transitionEnd = Time.time + normalizedTransitionDuration;
			state = stateName;
			EngineHost.See($"anim {gameObject.name}: {stateName}");
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) =>
			new AnimatorTransitionInfo(Time.time < transitionEnd ? transition : "");

		public void SetBool(string name, bool value) => bools[StringToHash(name)] = value;
		public bool GetBool(string name) => bools.TryGetValue(StringToHash(name), out bool v) && v;
		public void SetFloat(string name, float value) => floats[StringToHash(name)] = value;
		// A trigger is kept as a set bool (GetBool reads it, as in the engine).
		public void SetTrigger(int id) => bools[id] = true;
	}

	public struct AnimatorStateInfo
	{
		readonly string name;
		internal AnimatorStateInfo(string name) { this.name = name; }
		public bool IsName(string name) => name != "" && (name == this.name || name == "Base Layer." + this.name);
	}

	public struct AnimatorTransitionInfo
	{
		readonly string name;
		internal AnimatorTransitionInfo(string name) { this.name = name; }
		public bool IsName(string name) => this.name != "" && name == this.name;
	}
}
