using UnityEngine;

/// <summary>
/// Runs its reactions in order. DelayedReaction hides Init and React, so each reaction is called
/// through its own type: a delayed one then waits its delay in a coroutine on this behaviour.
/// Every reaction is initialised right before it reacts, so its scene lookups are current.
/// </summary>
public class ReactionCollection : MonoBehaviour
{
	public Reaction[] reactions = new Reaction[0];


	public void React ()
	{
		for (int i = 0; i < reactions.Length; i++)
		{
			DelayedReaction delayedReaction = reactions[i] as DelayedReaction;

			if (delayedReaction)
			{
				delayedReaction.Init ();
				delayedReaction.React (this);
			}
			else
			{
				reactions[i].Init ();
				reactions[i].React (this);
			}
		}
	}
}
