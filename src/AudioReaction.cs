/*
 * Assigns the clip and plays it, letting the AudioSource apply the delay in seconds rather than
 * running a coroutine.
 */
using UnityEngine;

public class AudioReaction : Reaction
{
	public AudioSource audioSource;
	public AudioClip audioClip;
	public float delay;


	protected override void ImmediateReaction ()
	{
		audioSource.clip = audioClip;
		audioSource.PlayDelayed (delay);
	}
}
