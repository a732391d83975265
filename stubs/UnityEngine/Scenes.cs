// Stand-in for UnityEngine.SceneManagement: the build list the host sets; a load takes effect at the
// end of the frame (see Engine), then sceneLoaded is raised and the host builds the scene there.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
  public enum LoadSceneMode { Single, Additive }

  public struct Scene {
    public string name { get; internal set; }
    public int buildIndex { get; internal set; }
  }

  public static class SceneManager {
    public static List<string> buildList = new List<string>();
    static Scene active = new Scene { name = "", buildIndex = -1 };
    public static event Action<Scene, LoadSceneMode> sceneLoaded;

    public static Scene GetActiveScene() { return active; }
    public static void LoadScene(string sceneName) { LoadScene(IndexOf(sceneName)); }
    public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }
    public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(IndexOf(sceneName)); }
    public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) {
      var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
      Engine.loads.Add(op);
      return op;
    }

    static int IndexOf(string sceneName) {
      int index = buildList.IndexOf(sceneName);
      if (index < 0) throw new ArgumentException("Scene '" + sceneName + "' is not in the build list");
      return index;
    }
    internal static void Activate(int index) {
      active = new Scene { name = buildList[index], buildIndex = index };
      sceneLoaded?.Invoke(active, LoadSceneMode.Single);
    }
    internal static void Reset() { active = new Scene { name = "", buildIndex = -1 }; }
  }
}
