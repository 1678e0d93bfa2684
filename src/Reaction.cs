using UnityEngine;

/// <summary>
/// Base for reactions: Init runs the SpecificInit hook, and React runs ImmediateReaction at once,
/// ignoring its MonoBehaviour argument.
/// </summary>
public abstract class Reaction : ScriptableObject
{
	public void Init ()
	{
		SpecificInit ();
	}
	
	
	public void React (MonoBehaviour monoBehaviour)
	{
		ImmediateReaction ();
	}

	protected virtual void SpecificInit()
	{
	}

	protected abstract void ImmediateReaction();
}
