// Stand-in for Unity's audio (AudioSource, AudioClip, AudioListener, AudioReverbFilter) - not the
// real engine. It keeps state only and plays no sound; a source plays until it is stopped.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool ignoreListenerPause;
		public bool ignoreListenerVolume;
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void PlayDelayed(float delay) => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	// The listener is a component; its volume and pause are global, as in the engine.
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;

		internal static void ResetState() { volume = 1f; pause = false; }
	}

	public class AudioReverbFilter : Behaviour
	{
		public float decayTime = 1f;
	}
}

namespace UnityEngine.Audio
{
	// src/ imports this namespace without using a type of it; the mixer group marks it.
	public class AudioMixerGroup : Object
	{
	}
}
