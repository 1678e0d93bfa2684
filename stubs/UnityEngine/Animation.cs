// Stand-in for Unity's legacy Animation component - not the real engine. A clip played keeps
// playing until Stop or another Play; there are no curves and no animation events.
namespace UnityEngine
{
	public class Animation : Behaviour
	{
		string playing;

		public bool isPlaying => playing != null;

		public bool IsPlaying(string name) => playing == name;

		public bool Play(string animation)
		{
			playing = animation;
			EngineHost.See($"clip {gameObject.name}: {animation}");
			return true;
		}

		public void CrossFade(string animation, float fadeLength = 0.3f) => Play(animation);

		// A queued clip starts when the one playing ends; clips here never end by themselves, so it
		// starts only when nothing plays.
		public AnimationState PlayQueued(string animation)
		{
			if (playing == null) Play(animation);
			return new AnimationState();
		}

		public void Stop()
		{
			playing = null;
		}
	}

	public class AnimationState
	{
	}
}
