/*
 * After the inherited delay, activates or deactivates the target GameObject according to
 * activeState.
 */
using UnityEngine;

public class GameObjectReaction : DelayedReaction
{
	public GameObject gameObject;
	public bool activeState;
	
	protected override void ImmediateReaction ()
	{
		gameObject.SetActive (activeState);
	}
}
