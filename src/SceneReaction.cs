/*
 * Stores the next start point in the player's save data, then passes this reaction, with its
 * public sceneName, to the SceneController's FadeAndLoadScene.
 */
using UnityEngine;

public class SceneReaction : Reaction
{
	public string sceneName;
	public string startingPointInLoadedScene;

	public SaveData playerSaveData;

	SceneController sceneController;


	protected override void SpecificInit ()
	{
		// Looked up once in Init, so reacting before Init leaves it null.
		sceneController = FindObjectOfType <SceneController> ();
	}


	protected override void ImmediateReaction ()
	{
		playerSaveData.Save ("starting position", startingPointInLoadedScene);

		sceneController.FadeAndLoadScene (this);
	}
}
