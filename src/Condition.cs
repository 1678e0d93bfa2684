/*
 * Asset holding one named boolean flag, which ConditionReaction writes at runtime, plus an integer
 * hash.
 */
using UnityEngine;

public class Condition : ScriptableObject
{
	public string description;
	public bool satisfied;

	public int hash;

}
