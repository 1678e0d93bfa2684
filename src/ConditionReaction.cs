/*
 * When reacting, writes the chosen value into a Condition asset's satisfied flag.
 */
using UnityEngine;

public class ConditionReaction : Reaction
{
	public Condition condition;
	public bool satisfied;


	protected override void ImmediateReaction ()
	{
		condition.satisfied = satisfied;
	}
}
