// Stand-in for Unity's Social API and Google Play Games sign-in: sign-in is refused, so the local
// user is never authenticated, has an empty name, and the game runs as a guest.
using System;

namespace UnityEngine.SocialPlatforms {
  public interface ILocalUser {
    void Authenticate(Action<bool> callback);
    bool authenticated { get; }
    string userName { get; }
  }
  class RefusedUser : ILocalUser {
    public void Authenticate(Action<bool> callback) { callback(false); }
    public bool authenticated { get { return false; } }
    public string userName { get { return ""; } }
  }
}

namespace UnityEngine.SocialPlatforms.GameCenter {
  // Placeholder only, so that its using line compiles.
  public class GameCenterPlatform { }
}

namespace UnityEngine {
  public static class Social {
    public static SocialPlatforms.ILocalUser localUser { get; } = new SocialPlatforms.RefusedUser();
    public static void ShowAchievementsUI() { }
    public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
  }
}

namespace GooglePlayGames.BasicApi {
  public class PlayGamesClientConfiguration {
    public class Builder {
      public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
    }
  }
}

namespace GooglePlayGames {
  public class PlayGamesPlatform {
    static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
    public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { }
    public static PlayGamesPlatform Activate() { return instance; }
    public string GetUserImageUrl() { return ""; }
  }
}
