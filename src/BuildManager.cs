using UnityEngine;

/// <summary>
/// Build settings. Is_Test turns on the test-build logging; a release build leaves it false.
/// </summary>
public static class BuildManager 
{
	public static bool Is_Test = false;
}
