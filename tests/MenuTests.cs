using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {
  [Fact]
  public void FirstStartSetsUpAGuestWithTwoHundredCoins() {
    Host.Run("wait 0.1");
    Assert.Equal(1, PlayerPrefs.GetInt("COMPLETED_LEVEL"));
    Assert.Equal(200, PlayerPrefs.GetInt("TOTAL_COIN"));
    Assert.Equal(1, PlayerPrefs.GetInt("SELECTED_TRAIN"));
    Assert.Equal("ON", PlayerPrefs.GetString("SOUND"));
    Assert.Equal("Welcome Guest", GameObject.FindWithTag("profile_name").GetComponent<Text>().text);
    Assert.Equal("200", Active("_totalCoins").GetComponent<Text>().text);
    Assert.NotNull(Active("Lock 2"));
    Assert.Empty(Engine.errors);
  }
}
