/*
 * After the inherited delay, sets a component's enabled flag to enabledState.
 */
using UnityEngine;

public class BehaviourReaction : DelayedReaction
{
	public Behaviour behaviour;
	public bool enabledState;
	
	
	protected override void ImmediateReaction ()
	{
		behaviour.enabled = enabledState;
	}
}
