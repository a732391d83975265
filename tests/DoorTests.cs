/*
 * Runs the boarding and leaving door scenes through Do command strings and checks the outcome
 * through active objects, scene names and PlayerPrefs. Board sets SELECTED_TRAIN and loadlevel,
 * then loads _Door, so each boarding test starts with the chosen train. The last test loads _Door1
 * directly, with distance and time prefs already set.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DoorTests : Play {
  static Dooropen Door { get { return Get<Dooropen>(); } }

  static void Board(int train) {
    Do("prefs SELECTED_TRAIN=" + train + " loadlevel=1", "load _Door");
  }

  [Fact]
  public void PassengerBoardsThenTheLevelLoads() {
    Board(1);
    Assert.NotNull(Active("DowntownTrain_1"));
    Assert.Null(Active("VictoriaTrain_2"));
    Do("click Dooropen.OpenTheDoor", "wait 4");
    Assert.Null(Active("womenwalk5"));
    Assert.NotNull(Active("womenwalk5_sitting"));
    Assert.True(Door.Close_DoorButton.GetComponent<Image>().enabled);
    // The scene is still _Door after wait 3.5 and is _Level1 one second later, so the switch is
    // expected between 3.5 and 4.5 seconds after DoorClosed.
    Do("click Dooropen.DoorClosed", "wait 3.5");
    Assert.Equal("_Door", Scene());
    Do("wait 1");
    Assert.Equal("_Level1", Scene());
    Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_LEVEL"));
    NoErrors();
  }

  [Fact]
  public void EveryTrainsPassengerReachesTheirSeat() {
    // Train 1 is covered above, and here trains 2 to 6 each pair with the sitting passenger that
    // should be active after the door opens.
    foreach (var (train, sitting) in new[] { (2, "womenwalk2_sitting"), (3, "womenwalk3_sitting"), (4, "womenwalk4_sitting"), (5, "manwalk_sitting"), (6, "womenwalk6_sitting") }) {
      Board(train);
      Do("click Dooropen.OpenTheDoor", "wait 4");
      Assert.NotNull(Active(sitting));
    }
  }

  [Fact]
  public void DoorPauseMenu() {
    Board(1);
    Do("click Dooropen.PauseGame");
    Assert.NotNull(Active("PausePanel"));
    Assert.Equal(0, Time.timeScale);
    Assert.True(AudioListener.pause);
    Do("click Dooropen.PauseSoundButton");
    Assert.Equal("OFF", PlayerPrefs.GetString("SOUND"));
    Assert.NotNull(Active("sound_off"));
    Do("click Dooropen.Continue_Door");
    Assert.Null(Active("PausePanel"));
    Assert.Equal(1, Time.timeScale);
    Assert.False(AudioListener.pause);
    Do("click Dooropen.PauseGame", "click Dooropen.Retry_Door");
    Assert.Equal("_Door", Scene());
    Assert.False(AudioListener.pause);
    Do("click Dooropen.Home_Door");
    Assert.Equal("Main Menu", Scene());
  }

  [Fact]
  public void PassengerLeavesThenTheLevelShowsItsResult() {
    // DoorOut is expected to copy Distance and Timetime into TempDistance and TempTime as soon as
    // the door opens, before any wait.
    Do("prefs SELECTED_TRAIN=1 loadlevel=1 Distance=01.50 Timetime=02_00", "load _Door1", "click DoorOut.OpenTheDoor");
    Assert.Equal("01.50", PlayerPrefs.GetString("TempDistance"));
    Assert.Equal("02_00", PlayerPrefs.GetString("TempTime"));
    Do("wait 7.5");
    Assert.Null(Active("SittingPass5"));
    Assert.Equal("_Door1", Scene());
    Do("wait 1");
    Assert.Equal("_Level1", Scene());
    Do("wait 1");
    Assert.NotNull(Active("_levelCompletePanel"));
    // The result panel shows the saved distance with a suffix, so 01.50 becomes 01.50 Km.
    Assert.Equal("01.50 Km", Text("_levelCmpltDistanceValue"));
  }
}
