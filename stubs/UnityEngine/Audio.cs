// Stand-in for the engine's AudioClip and AudioSource: nothing is heard, the source keeps its flags.
using System.Collections.Generic;

namespace UnityEngine {
	public class AudioClip : Object {
		// Host side: a blank clip with a name.
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, mute;
		bool playing;
		// Host side: every clip started by Play or PlayOneShot, in order.
		public readonly List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying { get { return playing; } }
		public void Play() { playing = true; played.Add(clip); }
		public void PlayOneShot(AudioClip clip) { playing = true; played.Add(clip); }
		public void Stop() { playing = false; }
	}
}
