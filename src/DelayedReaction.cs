/*
 * Adds a cached wait before ImmediateReaction, which runs as a coroutine on the caller's
 * MonoBehaviour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class DelayedReaction : Reaction
{
	public float delay;

	protected WaitForSeconds wait;

	/// <summary>
	/// These hide the base methods rather than override them, so they run only when called through
	/// a DelayedReaction-typed reference; calls through a Reaction reference reach the base Init
	/// and React.
	/// </summary>
	public new void Init ()
	{
		wait = new WaitForSeconds (delay);

		SpecificInit ();
	}


	public new void React (MonoBehaviour monoBehaviour)
	{
		monoBehaviour.StartCoroutine (ReactCoroutine ());
	}


	protected IEnumerator ReactCoroutine ()
	{
		yield return wait;

		ImmediateReaction ();
	}
}
