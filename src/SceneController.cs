using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fades the fader sprite to opaque, then loads the scene a SceneReaction names. Requests made
/// while a fade runs are ignored.
/// </summary>
public class SceneController : MonoBehaviour
{
	public SpriteRenderer faderSprite;
	public float fadeDuration = 1f;

	bool isFading;


	public void FadeAndLoadScene (SceneReaction sceneReaction)
	{
		if (!isFading)
			StartCoroutine (FadeAndSwitchScenes (sceneReaction.sceneName));
	}


	IEnumerator FadeAndSwitchScenes (string sceneName)
	{
		isFading = true;

		Color faderColor = faderSprite.color;
		float startAlpha = faderColor.a;

		for (float t = 0f; t < fadeDuration; t += Time.deltaTime)
		{
			faderColor.a = Mathf.Lerp (startAlpha, 1f, t / fadeDuration);
			faderSprite.color = faderColor;
			yield return null;
		}

		faderColor.a = 1f;
		faderSprite.color = faderColor;

		isFading = false;
		SceneManager.LoadScene (sceneName);
	}
}
