/*
 * Runs its reactionCollection only when every required condition passes
 * AllConditions.CheckCondition.
 */
using UnityEngine;

public class ConditionCollection : ScriptableObject
{
	public string description;
	public Condition[] requiredConditions = new Condition[0];

	public ReactionCollection reactionCollection;

	public bool CheckAndReact ()
	{
		for (int i = 0; i < requiredConditions.Length; i++)
		{
			// The first failure returns false without reacting, and an empty array returns true.
			if (!AllConditions.CheckCondition (requiredConditions[i]))
				return false;
		}

		if (reactionCollection)
		{
			reactionCollection.React ();
		}

		return true;
	}
}
