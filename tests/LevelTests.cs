/*
 * Plays levels through menu commands and engine waits, then checks the timer, target and bullet
 * labels, the saved progress and which panels are shown. xUnit makes a new test object for each
 * test, and the base constructor deletes all saved values, so progress comes only from Save calls
 * or from play. Waits move game time forward, which lets timeouts and delayed panels be checked at
 * set points. A Time.timeScale of 0 marks a frozen game.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Found anew on each use, so it reads whichever Guns object the current level holds.
    /// </summary>
    static GunHanddle Guns => Script<GunHanddle>("Guns");

    [Fact]
    public void LevelSelectionOpensLocksUpToSavedLevelAndLoadsTheChosenLevel()
    {
        Save("Once", 1);
        Save("Level", 3);
        // Collects the build index of each scene built: the menu, level selection and level scene
        // give 0, 2 and 3.
        var laidOut = new List<int>();
        Start(laidOut.Add);
        Do("Menu play");
        Assert.False(Shown("LevelLock3"));
        Assert.True(Shown("LevelLock4"));

        // Only 0.1 seconds pass, so the loading screen and its partly filled slider are still up.
        string printed = Printing("LevelSelection Paly 2", "wait 0.1");
        Assert.Contains("shows an interstitial", printed);
        Assert.Equal(2, Saved("CurrentLevel"));
        Assert.True(Shown("Loading"));
        Assert.False(Shown("LevelsPanel"));
        Assert.True(Script<UnityEngine.UI.Slider>("LoadingSlider").value > 0);

        Do("wait 0.2");
        // Levels share the level1 scene, and only the LevelNumber label tells which level was
        // chosen.
        Assert.Equal("level1", Scene);
        Assert.Equal("2", Text("LevelNumber"));
        Assert.Equal(new[] { 0, 2, 3 }, laidOut);
    }

    [Fact]
    public void ChosenGunIsSavedAndPlayed()
    {
        Start();
        Do("Menu weponSelection");

        // The argument 3 is saved as CurrentGUN 2, and Guns[2] becomes the current gun with 8
        // bullets.
        string printed = Printing("PlayBack playLevel 3");

        Assert.Equal(2, Saved("CurrentGUN"));
        Assert.Equal("level1", Scene);
        Assert.Contains("shows an interstitial", printed);
        Assert.Same(Guns.Guns[2], Guns.CurrentGun);
        Assert.Equal("8", Text("Bullets"));
    }

    [Fact]
    public void LevelCountsDownAndCompletesWhenNoTargetsAreLeft()
    {
        Start();
        PlayLevel(2);
        // The label reads one second under the level's time: 115 - 1 = 114 seconds, shown as
        // 01:54, and ten more seconds give 01:44.
        Assert.Equal("01:54", Text("Timer"));
        Assert.Equal("3/3", Text("Targets"));
        Assert.Equal("5", Text("Bullets"));
        Do("wait 10");
        Assert.Equal("01:44", Text("Timer"));

        // Zeroing the static target count ends the level without any shooting.
        GameManager.birds = 0;
        Do("wait 0.1");
        Assert.Equal("0/3", Text("Targets"));
        Assert.False(Shown("GamePlay"));
        Assert.False(Shown("GamePlay2"));
        // Both gameplay panels close at once, but LevelComplete waits about three seconds and
        // comes with an interstitial.
        Assert.False(Shown("LevelComplete"));
        string printed = Printing("wait 3.1");
        Assert.True(Shown("LevelComplete"));
        Assert.Contains("shows an interstitial", printed);
    }

    [Fact]
    public void EachLevelHasItsTimeTargetsObjectAndPosition()
    {
        // Per-level expected values, indexed by level minus one: total seconds, target count and
        // the number N of the PositionN object the player starts at.
        int[] seconds = { 120, 115, 110, 100, 95, 90, 85, 80, 75, 70, 65, 60 };
        int[] targets = { 2, 3, 4, 5, 6, 8, 10, 12, 14, 16, 18, 20 };
        int[] positions = { 1, 1, 1, 1, 2, 2, 3, 4, 5, 4, 6, 6 };
        Start();
        for (int level = 1; level <= 12; level++)
        {
            PlayLevel(level);
            // Level 7, for example, has 85 seconds, so 84 are left and the label reads 01:24.
            int left = seconds[level - 1] - 1;
            Assert.Equal($"{left / 60:00}:{left % 60:00}", Text("Timer"));
            Assert.Equal(targets[level - 1] + "/" + targets[level - 1], Text("Targets"));
            // Exactly one of the Level1 to Level12 objects may be active: the one for the level
            // played.
            Assert.Equal(new[] { "Level" + level }, Enumerable.Range(1, 12).Select(i => "Level" + i).Where(Shown));
            Assert.Equal(GameObject.Find("Position" + positions[level - 1]).transform.position, GameObject.Find("Player").transform.position);
            Do("GameManager home");
        }
    }

    [Fact]
    public void LevelOutsideOneToTwelveTimesOutAtOnce()
    {
        Start();
        // Past the twelve levels, the time-out panel is expected at once and the game frozen.
        PlayLevel(13);

        Assert.True(Shown("WatchVideoPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TimeOutOffersVideoThatAddsTenSecondsAndResumes()
    {
        Start();
        PlayLevel(1);
        // GameObject.Find skips inactive objects, so these two are switched on through the
        // engine's object list. The test can then see the time-out hide them and the video bring
        // them back.
        Engine.Objects.First(o => o.name == "CrossHair").SetActive(true);
        Engine.Objects.First(o => o.name == "ZoomSlider").SetActive(true);

        Do("wait 120");
        Assert.True(Shown("WatchVideoPanel"));
        Assert.True(Shown("GamePlay2"));
        Assert.False(Shown("GamePlay"));
        Assert.False(Shown("CrossHair"));
        // Reward 1 marks the time offer, and the bullet offer below saves 2.
        Assert.Equal(1, Saved("Reward"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Script<AS_ActionCamera>("ActionCamera").HaveAnotherTimeSytem);
        // With time scale 0 the timer stays at 00:00 through later waits.
        Do("wait 5");
        Assert.Equal("00:00", Text("Timer"));

        Do("GameManager watchVideo");
        Assert.Equal("00:10", Text("Timer"));
        Assert.False(Shown("WatchVideoPanel"));
        Assert.True(Shown("GamePlay"));
        Assert.True(Shown("CrossHair"));
        Assert.True(Shown("ZoomSlider"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Script<AS_ActionCamera>("ActionCamera").HaveAnotherTimeSytem);
    }

    [Fact]
    public void OutOfBulletsOffersVideoAfterThreeSecondsThatAddsTwoBullets()
    {
        Start();
        PlayLevel(1);
        Guns.CurrentGun.Clip = 0;

        // With an empty clip the bullet offer needs about three seconds: 2.9 is too early and 3.2
        // is past it.
        Do("wait 2.9");
        Assert.False(Shown("BulletVideoPanel"));
        Do("wait 0.3");
        Assert.True(Shown("BulletVideoPanel"));
        Assert.False(Shown("WatchVideoPanel"));
        Assert.Equal(2, Saved("Reward"));
        Assert.Equal(0, Time.timeScale);

        Do("GameManager watchVideo");
        Assert.Equal("2", Text("Bullets"));
        Assert.False(Shown("BulletVideoPanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TargetHitWhileWaitingOnLastBulletCompletesTheLevel()
    {
        Start();
        PlayLevel(1);
        Guns.CurrentGun.Clip = 0;

        // The targets reach zero during the three-second wait, so the level completes instead of
        // offering bullets.
        Do("wait 1");
        GameManager.birds = 0;
        Do("wait 3.2");

        Assert.False(Shown("BulletVideoPanel"));
        Assert.True(Shown("LevelComplete"));
    }

    [Fact]
    public void AddTimeAndAddBulletResumePlay()
    {
        Start();
        PlayLevel(1);
        // From 00:00, AddTime 30 leaves 00:30 and play resumes without the video panel.
        Do("wait 120", "GameManager AddTime 30");
        Assert.Equal("00:30", Text("Timer"));
        Assert.False(Shown("WatchVideoPanel"));
        Assert.Equal(1, Time.timeScale);

        Guns.CurrentGun.Clip = 0;
        Do("wait 3.2", "GameManager addBullet 3");
        Assert.Equal("3", Text("Bullets"));
        Assert.False(Shown("BulletVideoPanel"));
        Assert.True(Shown("Fire"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SkippingTheVideoFailsTheLevelWithAUnityAd()
    {
        Start();
        PlayLevel(1);
        Do("wait 120");

        string printed = Printing("GameManager SkipVideo");

        Assert.True(Shown("LevelFailed"));
        Assert.False(Shown("WatchVideoPanel"));
        Assert.Contains("Unity Ads shows video", printed);
    }

    [Fact]
    public void NextRaisesTheSavedLevelWhenTheNewLevelPassesIt()
    {
        Start();
        PlayLevel(1);

        // Next from level 1 raises both the current and the highest saved level to 2 and reloads
        // level1 showing 2.
        Do("GameManager next");

        Assert.Equal(2, Saved("CurrentLevel"));
        Assert.Equal(2, Saved("Level"));
        Assert.Equal("level1", Scene);
        Assert.Equal("2", Text("LevelNumber"));

        // Raising the saved progress to 12 opens the last level. Next there stays on 12 and
        // replays its 60 - 1 = 59 second label.
        Save("Level", 12);
        Do("GameManager home");
        PlayLevel(12);
        Do("GameManager next");
        Assert.Equal(12, Saved("CurrentLevel"));
        Assert.Equal("00:59", Text("Timer"));
        Do("GameManager homeComplete");
        Assert.Equal(12, Saved("Level"));
        Assert.False(Shown("LevelLock12"));
    }

    [Fact]
    public void ReplayedLevelWonDoesNotOpenALevelNeverWon()
    {
        // Level 2 is already reached, so finishing level 1 again must not raise any saved level
        // past 2.
        Save("Once", 1);
        Save("Level", 2);
        Start();
        PlayLevel(1);

        Do("GameManager homeComplete");

        Assert.Equal(2, Saved("CurrentLevel"));
        Assert.Equal(2, Saved("Level"));
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void ZoomSliderSetsTheZoomStepOfAllFiveGuns()
    {
        Start();
        PlayLevel(1);

        // 0.45 on the slider is expected to give zoom step 4 on every gun, not only the current
        // one.
        Do("set ZoomSlider 0.45", "GameManager onChangeValue");

        Assert.All(Guns.Guns, gun => Assert.Equal(4, gun.IndexZoom));
    }

    [Fact]
    public void PauseFreezesOnlyAtFullSpeedAndResumeShowsScopeOnlyWhenZoomed()
    {
        Start();
        PlayLevel(1);

        // The first pause comes at full speed and shows an interstitial. Pausing again at time
        // scale 0 shows none.
        string printed = Printing("Pause pause");
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("Fire"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Script<AS_ActionCamera>("ActionCamera").HaveAnotherTimeSytem);
        Assert.Contains("shows an interstitial", printed);
        Assert.DoesNotContain("interstitial", Printing("Pause pause"));

        Do("Pause resume");
        Assert.False(Shown("PausePanel"));
        Assert.True(Shown("Fire"));
        Assert.False(Shown("CrossHair"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Script<AS_ActionCamera>("ActionCamera").HaveAnotherTimeSytem);

        // With the fifth gun zooming, resume brings back the cross hair and the zoom slider.
        Guns.Guns[4].Zooming = true;
        Do("Pause pause", "Pause resume");
        Assert.True(Shown("CrossHair"));
        Assert.True(Shown("ZoomSlider"));
    }
}
