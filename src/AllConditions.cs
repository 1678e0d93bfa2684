using UnityEngine;

/// <summary>
/// The game's own copies of its Conditions. ConditionCollection checks a required condition
/// statically, so the one instance is reached through Instance: assigned, or else found among
/// the loaded objects.
/// </summary>
public class AllConditions : ResettableScriptableObject
{
	public Condition[] conditions = new Condition[0];

	static AllConditions instance;

	public static AllConditions Instance
	{
		get
		{
			if (!instance)
				instance = FindObjectOfType <AllConditions> ();
			return instance;
		}
		set
		{
			instance = value;
		}
	}


	public override void Reset ()
	{
		for (int i = 0; i < conditions.Length; i++)
		{
			conditions[i].satisfied = false;
		}
	}


	/// <summary>
	/// Passes when the game's copy with the same hash has the satisfied state the required
	/// condition asks for; a condition the game does not hold never passes.
	/// </summary>
	public static bool CheckCondition (Condition requiredCondition)
	{
		Condition[] allConditions = Instance.conditions;

		for (int i = 0; i < allConditions.Length; i++)
		{
			if (allConditions[i].hash == requiredCondition.hash)
				return allConditions[i].satisfied == requiredCondition.satisfied;
		}

		return false;
	}
}
