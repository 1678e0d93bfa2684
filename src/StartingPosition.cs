/*
 * Keeps a static registry of enabled StartingPosition components so that a spawn point can be
 * looked up by name; enabling registers a component and disabling removes it.
 */
using System.Collections.Generic;
using UnityEngine;

public class StartingPosition : MonoBehaviour
{
    public string startingPointName;
    static List<StartingPosition> allStartingPositions = new List<StartingPosition>();

    private void OnEnable()
    {
        allStartingPositions.Add(this);
    }
    private void OnDisable()
    {
        allStartingPositions.Remove(this);
    }

    /// <summary>
    /// Linear search that returns the first match in registration order, or null when no name
    /// matches.
    /// </summary>
    public static Transform FindStartingPosition(string pointName)
    {
        for (int i = 0; i < allStartingPositions.Count; i++)
        {
            if (allStartingPositions[i].startingPointName == pointName)
            {
                return allStartingPositions[i].transform;
            }
        }
        return null;
    }
}
