using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Key/value strings kept in memory, such as the starting position a SceneReaction saves for the
/// scene it loads. A key saved again keeps only its latest value.
/// </summary>
public class SaveData : ResettableScriptableObject
{
	public List<string> keys = new List<string> ();
	public List<string> values = new List<string> ();


	public override void Reset ()
	{
		keys.Clear ();
		values.Clear ();
	}


	public void Save (string key, string value)
	{
		int index = keys.IndexOf (key);

		if (index >= 0)
		{
			values[index] = value;
		}
		else
		{
			keys.Add (key);
			values.Add (value);
		}
	}
}
