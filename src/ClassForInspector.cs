/*
 * Serializable two-level GameObject arrays, per level then per position.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelGameObjects
{
	public TargetInPoitions[] _LevelObjects;
}

[Serializable]
public class TargetInPoitions
{
	public GameObject[] _TargetObjects;
}
