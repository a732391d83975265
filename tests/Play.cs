/*
 * Base for the test classes. Each test starts a new run, drives it with text commands through
 * Host.Run, and reads back objects, text and the active scene name. Level writes the prefs a level
 * scene reads and then loads that scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A new run of the host for each test, and the steps a player takes.</summary>
public abstract class Play {
  protected Play() { Scenes.Start(); }

  protected static void Do(params string[] lines) { foreach (var line in lines) Host.Run(line); }
  protected static T Get<T>() where T : Object { return Object.FindObjectOfType<T>(); }
  protected static GameObject Active(string name) { return GameObject.Find(name); }
  protected static string Text(string name) { return Active(name).GetComponent<Text>().text; }
  protected static string Scene() { return SceneManager.GetActiveScene().name; }

  protected static void Level(int level, int train = 1) {
    Do("prefs SELECTED_LEVEL=" + level + " SELECTED_TRAIN=" + train + " loadlevel=" + level, "load _Level" + level, "wait 0.1");
  }

  protected static void NoErrors() { Assert.True(Engine.errors.Count == 0, string.Join("\n", Engine.errors.Take(3))); }
}
