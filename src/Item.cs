/*
 * Inventory item asset that holds only a sprite and can be created from Unity's Assets > Create
 * menu.
 */
using UnityEngine;

[CreateAssetMenu]
public class Item : ScriptableObject
{
	public Sprite sprite;
}
