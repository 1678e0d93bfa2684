/*
 * Shows a coloured message through the TextManager found in Init; delay is passed to
 * DisplayMessage instead of postponing the reaction itself.
 */
using UnityEngine;

public class TextReaction : Reaction
{
	public string message;
	public Color textColor = Color.white;
	public float delay;

	TextManager textManager;

	protected override void SpecificInit ()
	{
		textManager = FindObjectOfType <TextManager> ();
	}

	protected override void ImmediateReaction ()
	{
		textManager.DisplayMessage (message, textColor, delay);
	}
}
