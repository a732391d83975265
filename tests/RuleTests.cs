using UnityEngine;
using Xunit;

public class RuleTests : Play {
  [Fact]
  public void SpeedAchievementCountsTrainFourCompletionsUpToThree() {
    foreach (int expected in new[] { 1, 2, 3, 3 }) {
      Level(1, train: 4);
      Do("click LevelComplete.InvokeCalling");
      Assert.Equal(expected, PlayerPrefs.GetInt("MAX_SPEED_ACHIEVEMENT"));
    }
    Level(1, train: 1);
    Do("click LevelComplete.InvokeCalling");
    Assert.Equal(3, PlayerPrefs.GetInt("MAX_SPEED_ACHIEVEMENT"));
  }

  [Fact]
  public void ReloadNextSceneGoesFromLevelNineToTenAndFromTenToTheMenu() {
    Level(9);
    Do("add Reloader Reload", "click Reload.NextScene", "wait 0.1");
    Assert.Equal("_Level10", Scene());
    Do("add Reloader Reload", "click Reload.NextScene", "wait 0.1");
    Assert.Equal("Main Menu", Scene());
  }
}
