/*
 * After the delay inherited from DelayedReaction, fires an Animator trigger whose name is hashed
 * once in SpecificInit.
 */
using UnityEngine;

public class AnimationReaction : DelayedReaction
{
	public Animator animator;
	public string trigger;

	int triggerHash;

	protected override void SpecificInit ()
	{
		triggerHash = Animator.StringToHash (trigger);
	}
	
	
	protected override void ImmediateReaction ()
	{
		animator.SetTrigger (triggerHash);
	}
}
