/*
 * Checks the menu-side behaviours: the settings cache, the cash display, the loader, item locking
 * and saving, the values published by the enabled level and vehicle, bike choice across scenes,
 * props, bought-version removal, leaderboards and time nagging. Most tests either load the start's
 * scenes and find objects by name, or make a lone object with Build. Build lets a test set fields
 * before the component is enabled, so whatever runs on enabling already sees those values.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
    /// <summary>
    /// Matches by name over the live objects, and since Destroy removes an object from
    /// Engine.objects at once, a destroyed object no longer counts.
    /// </summary>
    static bool Exists(string name)
    {
        return Engine.objects.Any(o => o.name == name);
    }

    /// <summary>
    /// A new GameObject starts active, and AddComponent on an active object enables the behaviour
    /// at once, so the object is switched off first. setUp then runs, and switching it back on
    /// enables the component with its fields already set.
    /// </summary>
    static T Build<T>(string name, Action<T> setUp = null) where T : MonoBehaviour, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        T component = gameObject.AddComponent<T>();
        setUp?.Invoke(component);
        gameObject.SetActive(true);
        return component;
    }

    [Fact]
    public void TheSettingsCacheWinsOverDirectWritesAndAnyNonZeroIntIsTrue()
    {
        // The first read gives 12345, and a later direct PlayerPrefs write of 80 must not show,
        // because the cached value is kept.
        Assert.Equal(12345, ConfigurationDirector.NetworkSettings.Port);
        PlayerPrefs.SetInt("Network.Port", 80);
        Assert.Equal(12345, ConfigurationDirector.NetworkSettings.Port);

        // Reading 5 as true shows that any nonzero int counts as enabled.
        PlayerPrefs.SetInt("Unlocks.Enabled", 5);
        Assert.True(ConfigurationDirector.Unlocks.Enabled);
    }

    [Fact]
    public void TheCashShowsOnAMoneyObjectOnly()
    {
        ConfigurationDirector.Player.Money = 1234567;
        Application.LoadLevel("MenuChooseCourse");
        // The "Label" object gets its Text after its DisplayPlayerData. After one frame only
        // "MoneyText" shows the cash, with group separators (1234567 becomes "$1,234,567"), and
        // Label stays "".
        Build<DisplayPlayerData>("Label").gameObject.AddComponent<Text>();
        Frames(1);
        Assert.Equal("Total Cash : $1,234,567", Find<Text>("MoneyText").text);
        Assert.Equal("", Find<Text>("Label").text);
    }

    [Fact]
    public void LoadMenuGoesThroughTheLoaderToTheMenu()
    {
        Application.LoadLevel("ThePark");
        // LoadMenu must create "Loader" at once, and one frame later the loader is gone and the
        // menu's "MoneyText" exists.
        Find<AdsMenu>("MenuButton").LoadMenu();
        Assert.True(Exists("Loader"));
        Frames(1);
        Assert.False(Exists("Loader"));
        Assert.True(Exists("MoneyText"));
    }

    [Fact]
    public void AnItemIsLockedUnlessItsKeyItsFlagOrTheGlobalUnlockSaysOtherwise()
    {
        // Four cases: no saved key is locked, an int 1 saved under the object's own name unlocks,
        // isAlreadyUnlocked set before enabling unlocks, and a global "Unlock" of 1 unlocks any
        // LevelStats.
        Assert.True(Build<Stats>("Locked").isLocked);
        PlayerPrefs.SetInt("OwnKey", 1);
        Assert.False(Build<Stats>("OwnKey").isLocked);
        Assert.False(Build<Stats>("Flagged", s => s.isAlreadyUnlocked = true).isLocked);
        PlayerPrefs.SetInt("Unlock", 1);
        Assert.False(Build<LevelStats>("AnyLevel").isLocked);
    }

    [Fact]
    public void UnlockThisItemIsSavedAtOnce()
    {
        // PLAYERPREFS_PATH points the saved values at a temporary file, so the tab-separated line
        // for "DirtBike" shows the unlock was written straight away. The finally block clears the
        // variable and deletes the file so later tests use the default store.
        string path = Path.GetTempFileName();
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", path);
        try
        {
            Stats item = Build<VehicleStats>("DirtBike");
            item.UnlockThisItem();
            Assert.False(item.isLocked);
            Assert.Contains("DirtBike\tint\t1", File.ReadAllLines(path));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", null);
            File.Delete(path);
        }
    }

    [Fact]
    public void TheEnabledLevelAndVehiclePublishTheirValues()
    {
        Application.LoadLevel("MenuChooseCourse");
        // After MenuChooseCourse loads, the first prize is 1000000 and StreetBike is current with
        // torque 2400. Enabling DirtBike republishes its own values: torque 3000, top speed 180
        // and nitro time 5.
        Assert.Equal(1000000, XPSettings.FirstPrize);
        Assert.Equal("StreetBike", XPSettings.currentBike);
        Assert.Equal(2400, XPSettings.engineTorque);

        Find<Transform>("DirtBike").gameObject.SetActive(true);
        Assert.Equal("DirtBike", XPSettings.currentBike);
        Assert.Equal(3000, XPSettings.engineTorque);
        Assert.Equal(180, XPSettings.topSpeed);
        Assert.Equal(5, XPSettings.NitroTime);
    }

    [Fact]
    public void TheBikeEnabledInTheMenuIsTheOneActiveInThePark()
    {
        // StreetBike is switched off and DirtBike on in the menu, and the park must open with the
        // same choice.
        Application.LoadLevel("MenuChooseCourse");
        Find<Transform>("StreetBike").gameObject.SetActive(false);
        Find<Transform>("DirtBike").gameObject.SetActive(true);
        Application.LoadLevel("ThePark");
        Assert.True(Find<Transform>("DirtBike").gameObject.activeSelf);
        Assert.False(Find<Transform>("StreetBike").gameObject.activeSelf);
    }

    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 2)]
    public void OnlyACrashBikeStopsAtTheFirstMatch(bool isCrashBike, int activated)
    {
        // Both objects are named "Bike" and so match currentBike: a crash bike stops after
        // enabling the first (1 active), otherwise both are enabled (2 active).
        XPSettings.currentBike = "Bike";
        GameObject[] bikes = { new GameObject("Bike"), new GameObject("Bike") };
        Array.ForEach(bikes, b => b.SetActive(false));
        Build<LoadNewBike>("Bikes", l => { l.bikes = bikes; l.isCrashBike = isCrashBike; });
        Assert.Equal(activated, bikes.Count(b => b.activeSelf));
    }

    [Fact]
    public void RandomPropLeavesOnePropActive()
    {
        Application.LoadLevel("ThePark");
        Frames(1);
        // Assert.Single with a predicate passes only if exactly one prop is active.
        Assert.Single(Find<RandomProp>("Props").props, p => p.activeSelf);
    }

    [Theory]
    [InlineData(false, false, true)]
    [InlineData(false, true, false)]
    [InlineData(true, false, false)]
    [InlineData(true, true, true)]
    public void RemoveIfBoughtKeepsAnObjectInOneVersionOnly(bool bought, bool removeIfNotBought, bool kept)
    {
        // The object is kept just when bought equals removeIfNotBought: false/false and true/true
        // keep it, and the mixed cases remove it.
        XPSettings.isBoughtVersion = bought;
        Build<RemoveIfBought>("Offer", r => r.removeIfNotBought = removeIfNotBought);
        Assert.Equal(kept, Exists("Offer"));
    }

    [Fact]
    public void TheFullVersionKeepsLockedLevelsAndPostsToPaidLeaderboards()
    {
        // In the unbought version the leaderboard takes the level's plain name. With the bought
        // version, TheCity stays in the menu and the leaderboard name gains "Paid".
        Application.LoadLevel("MenuChooseCourse");
        Application.LoadLevel("ThePark");
        Frames(1);
        Assert.False(Exists("TheCity"));
        Assert.Equal("ThePark", Find<XPPostAch>("Leaderboard").leaderBoardName);

        XPSettings.isBoughtVersion = true;
        Application.LoadLevel("MenuChooseCourse");
        Assert.True(Exists("TheCity"));
        Application.LoadLevel("ThePark");
        Frames(1);
        Assert.Equal("TheParkPaid", Find<XPPostAch>("Leaderboard").leaderBoardName);
    }

    [Fact]
    public void TimeNaggingMarksTheFirstLoadAndCountsMinutesSinceAnAction()
    {
        // The first XPTimeNagging marks isFirstLoad once a frame has run, and a second one in the
        // same run clears it, since the flag is static.
        Build<XPTimeNagging>("Nag");
        Frames(1);
        Assert.True(XPTimeNagging.isFirstLoad);
        Build<XPTimeNagging>("Nag");
        Frames(1);
        Assert.False(XPTimeNagging.isFirstLoad);

        // With nothing saved the result is -1. A time saved five minutes ago as DateTime.ToBinary
        // text gives 5, and SetNewTimeReset saves the present time, giving 0.
        Assert.Equal(-1, XPTimeNagging.GetTimeSinceLastAction("Gift"));
        PlayerPrefs.SetString("Gift", DateTime.Now.AddMinutes(-5).ToBinary().ToString());
        Assert.Equal(5, XPTimeNagging.GetTimeSinceLastAction("Gift"));
        XPTimeNagging.SetNewTimeReset("Gift");
        Assert.Equal(0, XPTimeNagging.GetTimeSinceLastAction("Gift"));
    }
}
