// Stand-ins for the ad services, plain. Unity Ads: the rewarded video has loaded, and is ready,
// 3 s into the run (unscaled time), and plays to the end. Google Mobile Ads and Chartboost:
// interstitials load, show and close; nothing is shown.
using System;

namespace UnityEngine.Advertisements {
  public enum ShowResult { Failed, Skipped, Finished }
  public class ShowOptions { public Action<ShowResult> resultCallback; }
  public static class Advertisement {
    public static bool IsReady(string placementId) { return Time.unscaledTime >= 3; }
    public static void Show(string placementId, ShowOptions options) { options?.resultCallback?.Invoke(ShowResult.Finished); }
  }
}

namespace UnityEngine.Video {
  // Placeholder only, so that its using line compiles.
  public class VideoPlayer { }
}

namespace UnityEngine.AI {
  // Placeholder only, so that its using line compiles.
  public class NavMeshAgent { }
}

namespace GoogleMobileAds.Api {
  public class AdRequest {
    public class Builder {
      public Builder AddExtra(string key, string value) { return this; }
      public AdRequest Build() { return new AdRequest(); }
    }
  }
  public class InterstitialAd {
    bool loaded;
    public event EventHandler<EventArgs> OnAdClosed;
    public InterstitialAd(string adUnitId) { }
    public void LoadAd(AdRequest request) { loaded = true; }
    public bool IsLoaded() { return loaded; }
    public void Show() { loaded = false; OnAdClosed?.Invoke(this, EventArgs.Empty); }
    public void Destroy() { loaded = false; }
  }
}

namespace ChartboostSDK {
  public class CBLocation {
    public static readonly CBLocation Default = new CBLocation();
  }
  public static class Chartboost {
    static bool cached;
    public static void setAutoCacheAds(bool autoCacheAds) { }
    public static void cacheInterstitial(CBLocation location) { cached = true; }
    public static bool hasInterstitial(CBLocation location) { return cached; }
    public static void showInterstitial(CBLocation location) { cached = false; }
  }
}
