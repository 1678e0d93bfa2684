using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a message on a TextMesh once its delay has passed, for a time that grows with its
/// length. A later message replaces an earlier one and is not cleared by the earlier one's time.
/// </summary>
public class TextManager : MonoBehaviour
{
	public TextMesh messageText;
	public float displayTimePerCharacter = 0.1f;
	public float additionalDisplayTime = 0.5f;

	int messagesShown;


	public void DisplayMessage (string message, Color textColor, float delay)
	{
		StartCoroutine (ShowMessage (message, textColor, delay));
	}


	IEnumerator ShowMessage (string message, Color textColor, float delay)
	{
		yield return new WaitForSeconds (delay);

		messageText.text = message;
		messageText.color = textColor;
		int shown = ++messagesShown;

		yield return new WaitForSeconds (message.Length * displayTimePerCharacter + additionalDisplayTime);

		if (shown == messagesShown)
			messageText.text = string.Empty;
	}
}
