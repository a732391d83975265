/*
 * Checks game rules at their limits: the speed achievement cap, the last level, the ends of the
 * level grid, exact-price purchases, the unlock frontier and the station stop. Level jumps
 * straight into a level with the chosen prefs.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Play {
  [Fact]
  public void SpeedAchievementCountsTrainFourCompletionsUpToThree() {
    // Each completion with train 4 adds one, up to 3, so the fourth leaves the count at 3. A
    // completion with train 1 does not change it.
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
    // Level 9 leads to _Level10, and NextScene from level 10 returns to Main Menu. Reload is added
    // again after the first scene change.
    Do("add Reloader Reload", "click Reload.NextScene", "wait 0.1");
    Assert.Equal("_Level10", Scene());
    Do("add Reloader Reload", "click Reload.NextScene", "wait 0.1");
    Assert.Equal("Main Menu", Scene());
  }

  [Fact]
  public void LevelGridStopsAtItsEnds() {
    var ui = Get<UIController>();
    Do("click UIController.LevelLeftMoveButton");
    Assert.Equal(0, ui._moveValueLevelGrid);
    // Twelve right steps of -1300 stop at -11700, nine steps in, which is the tenth level's slot.
    for (int i = 0; i < 12; i++) Do("click UIController.LevelRightMoveButton");
    Assert.Equal(-11700, ui._moveValueLevelGrid);
    Do("prefs COMPLETED_LEVEL=10", "click LevelLockUnlock.PlaySelectLevel");
    Assert.Equal(10, PlayerPrefs.GetInt("loadlevel"));
  }

  [Fact]
  public void ExactPriceBuysAndOwnedTrainsAreNotChargedAgain() {
    // An exact 8000 buys train 5, leaving 0. Choosing it again charges nothing and opens no store.
    Do("prefs TOTAL_COIN=8000", "click TrainShop.Train5");
    Assert.Equal(1, PlayerPrefs.GetInt("TRAIN5"));
    Assert.Equal(0, PlayerPrefs.GetInt("TOTAL_COIN"));
    Do("click TrainShop.Train1", "click TrainShop.Train5");
    Assert.Equal(5, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    Assert.Equal(0, PlayerPrefs.GetInt("TOTAL_COIN"));
    Assert.Null(Active("_StorePanel"));
  }

  [Fact]
  public void CompletionUnlocksOnlyAtTheFrontierAndStopsAtTen() {
    Do("prefs COMPLETED_LEVEL=5");
    // Replaying level 3 below the frontier of 5 leaves it at 5. Finishing level 10 keeps it at 10
    // and hides the next button.
    Level(3);
    Do("click LevelComplete.InvokeCalling");
    Assert.Equal(5, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
    Assert.NotNull(Active("_nextButton"));
    Do("prefs COMPLETED_LEVEL=10");
    Level(10);
    Do("click LevelComplete.InvokeCalling");
    Assert.Equal(10, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
    Assert.Null(Active("_nextButton"));
    Do("load Main Menu");
    Assert.Null(Active("Lock 10"));
    Do("prefs COMPLETED_LEVEL=3", "load Main Menu");
    Assert.Null(Active("Lock 3"));
    Assert.NotNull(Active("Lock 4"));
  }

  [Fact]
  public void StationNeedsTheTrainStoppedAndNoFail() {
    Level(1);
    // Arriving at the station while the slider keeps the train moving, or after FailPoint is hit,
    // leaves the level unfinished.
    Do("slide MySpeedController._mySlider 5", "wait 2", "trigger complete_point stay player_engine", "wait 0.1");
    Assert.Equal("_Level1", Scene());
    Level(1);
    Do("trigger FailPoint enter player_engine", "wait 0.1", "trigger complete_point stay player_engine", "wait 0.1");
    Assert.Equal("_Level1", Scene());
  }
}
