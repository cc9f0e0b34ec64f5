// Stand-in for the engine's Animator, AnimatorStateInfo and StateMachineBehaviour: a store of parameters, no animation is played.
using System.Collections.Generic;

namespace UnityEngine {
	public class Animator : Behaviour {
		// Bools and triggers share one store: a set trigger reads true until it is reset.
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		Dictionary<string, float> floats = new Dictionary<string, float>();

		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public void SetBool(string name, bool value) { bools[name] = value; }
		public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public void SetTrigger(string name) { bools[name] = true; }
		public void ResetTrigger(string name) { bools[name] = false; }

		// There is no controller: these only compile (their one caller is never called).
		public int GetLayerIndex(string layerName) { return 0; }
		public bool HasState(int layerIndex, int stateID) { return false; }
		public static int StringToHash(string name) { return 0; }
	}

	public struct AnimatorStateInfo { }

	// A plain base class: the host calls the state callbacks itself when it needs them.
	public class StateMachineBehaviour {
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
