// Starts the host's scenes for a test, each with its own PlayerPrefs file.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestKit
{
    /// <summary>A fresh save file and a fixed random seed, then the host's session on that scene.</summary>
    public static Session Start(string scene, Action seed = null)
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "archery-test-" + Guid.NewGuid().ToString("N") + ".prefs");
        UnityEngine.Random.InitState(1);
        seed?.Invoke();
        return new Session(scene);
    }
}
