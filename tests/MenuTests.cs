/*
 * Drives the garage, level selection and loading screens through the `Example` helpers and checks
 * saved `PlayerPrefs` values, which UI objects are active and which scene is loaded. Each test
 * inherits the `Scene` reset, so saved points, cars and levels start empty.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Example;

public class MenuTests : Scene
{
    [Fact]
    public void GarageBuysTheNextCarAndPlaysIt()
    {
        PlayerPrefs.SetInt("TotalPoints", 1000);
        PlayerPrefs.SetString("storeScene", "asd 1");
        var g = CarSelection();
        // From this start, the test expects one `Right` call, given two seconds, to leave the
        // garage at x 94.
        g.transform.position = new Vector3(77.97f, 0, 0);
        Run(0.1f);
        g.Right();
        Run(2f);
        Assert.Equal(94f, g.transform.position.x);
        Assert.True(g.F1Bar.activeSelf && !g.ferraiBar.activeSelf && !g.hummerBar.activeSelf);
        Assert.True(g.buy.activeSelf && !g.play.activeSelf);
        // Buying at 800 from 1000 points should leave 200, which is checked both on the label and
        // in the saved total.
        Assert.Equal(new[] { "Price: 800 dollars" }, GUI.boxes);
        g.buyButton();
        Run(0.1f);
        Assert.Equal("200", g.aasd.text);
        Assert.Equal(200, PlayerPrefs.GetInt("TotalPoints"));
        // A saved 1 under `car1` marks the second car as bought.
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.True(g.play.activeSelf && !g.buy.activeSelf);
        Assert.Empty(GUI.boxes);
        g.playButton();
        // One `Right` from counter 0 gives counter 1, so `carsID` is saved as 1 before the scene
        // stored at the top loads.
        Assert.Equal(1, PlayerPrefs.GetInt("carsID"));
        Assert.Equal("asd 1", Application.loadedLevelName);
    }

    [Fact]
    public void GarageCounterStaysOnTheThreeCars()
    {
        var g = CarSelection();
        Run(0.1f);
        // Three steps each way stop at 2 and 0, so the counter is held to the three cars.
        for (int i = 0; i < 3; i++) g.Right();
        Assert.Equal(2, g.counter);
        Assert.True(g.hummerBar.activeSelf && !g.F1Bar.activeSelf);
        for (int i = 0; i < 3; i++) g.Left();
        Assert.Equal(0, g.counter);
        Assert.True(g.ferraiBar.activeSelf && !g.F1Bar.activeSelf);
    }

    [Fact]
    public void TooFewCoinsBuyNothing()
    {
        PlayerPrefs.SetInt("TotalPoints", 1000);
        var g = CarSelection();
        Run(0.1f);
        g.Right();
        g.Right();
        // Two `Right` calls select the third car; with 1000 points the purchase must leave the
        // points, `car2` and the buy button unchanged.
        g.buyButton();
        Run(0.1f);
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalPoints"));
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        Assert.True(g.buy.activeSelf);
    }

    [Fact]
    public void BackAndEscapeOpenModeSelection()
    {
        // Reloading "asd" first ensures each case starts away from modeselection, so the final
        // assert sees a new load.
        void Opens(System.Action back)
        {
            Application.LoadLevel("asd");
            back();
            Run(0.1f);
            Assert.Equal("modeselection", Application.loadedLevelName);
        }
        Opens(() => CarSelection().backButton());
        Opens(() => LevelSelection().backLevel());
        Opens(() => { CarSelection(); Run(0.1f); Host.Press(KeyCode.Escape); });
        Opens(() => { LevelSelection(); Run(0.1f); Host.Press(KeyCode.Escape); });
    }

    [Theory]
    [InlineData("level1", "asd")]
    [InlineData("level2", "asd 1")]
    [InlineData("level3", "asd 2")]
    [InlineData("level4", "asd 3")]
    [InlineData("level5", "asd 4")]
    [InlineData("level6", "asd 5")]
    [InlineData("level7", "asd 6")]
    [InlineData("level8", "asd 7")]
    public void LevelButtonOpensTheGarageForItsScene(string button, string scene)
    {
        var s = LevelSelection();
        Run(0.1f);
        // Each button method is called by name, and level n should store scene "asd" with n minus
        // 1, for example level3 gives "asd 2".
        typeof(levelselection).GetMethod(button).Invoke(s, null);
        Assert.Equal(scene, PlayerPrefs.GetString("storeScene"));
        Assert.Equal("car selection", Application.loadedLevelName);
    }

    [Fact]
    public void SavedValuesLockAndUnlockLevels()
    {
        PlayerPrefs.SetInt("level2", 1);
        // `level9` is saved as 1, yet `l9`'s image is expected to stay disabled.
        PlayerPrefs.SetInt("level9", 1);
        var s = LevelSelection();
        Run(0.1f);
        Assert.False(s.ll2.activeSelf);
        Assert.True(s.l2.GetComponent<Image>().enabled);
        Assert.True(s.ll3.activeSelf);
        Assert.False(s.l3.GetComponent<Image>().enabled);
        Assert.False(s.l9.GetComponent<Image>().enabled);
        // Changing the saved value from 1 to 2 should still keep the lock `ll2` hidden.
        PlayerPrefs.SetInt("level2", 2);
        Run(0.1f);
        Assert.False(s.ll2.activeSelf);
    }

    [Fact]
    public void LoadingScreensAskForAnAdThenLoadTheNextScene()
    {
        // The count is read first because each of the two loading screens should ask for one
        // interstitial.
        int ads = AdsManager.Instance.interstitials;
        Go("loading").AddComponent<fakeLoading>();
        Run(1.8f);
        Assert.Equal("asd", Application.loadedLevelName);
        // `fakeLoading` shows "asd" by 1.8 s and "asd 1" by 2.1 s.
        Run(0.3f);
        Assert.Equal("asd 1", Application.loadedLevelName);
        Go("loading").AddComponent<survivalFakeLoadingScript>();
        Run(2.1f);
        Assert.Equal("car selection", Application.loadedLevelName);
        Assert.Equal(ads + 2, AdsManager.Instance.interstitials);
    }
}
