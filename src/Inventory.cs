using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items the player holds. PickedUpItemReaction and LostItemReaction find it in the scene.
/// </summary>
public class Inventory : MonoBehaviour
{
	public List<Item> items = new List<Item> ();


	public void AddItem (Item itemToAdd)
	{
		items.Add (itemToAdd);
	}


	public void RemoveItem (Item itemToRemove)
	{
		items.Remove (itemToRemove);
	}
}
