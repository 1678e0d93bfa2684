/*
 * Base for ScriptableObjects whose subclasses must supply their own Reset method.
 */
using UnityEngine;

public abstract class ResettableScriptableObject : ScriptableObject
{
    public abstract void Reset();
}
