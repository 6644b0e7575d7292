/*
 * Covers the menu scene: first-run seeding of saved values, sound restored from saved values, the
 * date gate on ads, links, quitting, and the scene changes behind each button and the settings
 * screen. Input is typed commands only. Results are read from saved values, shown objects, printed
 * lines and the active scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstRunSeedsSavedValuesAndShowsBannerAndInterstitial()
    {
        Start();

        // With nothing saved, startup seeds Level, CurrentLevel, Unlocked and Sound at 1 and
        // CurrentGUN and Score at 0.
        Assert.Equal(new[] { 1, 1, 1, 0, 0, 1 }, new[] { "Level", "CurrentLevel", "Unlocked", "CurrentGUN", "Score", "Sound" }.Select(Saved));
        Assert.True(Shown("SoundOn"));
        Assert.False(Shown("SoundOff"));
        Assert.Contains("AdMob test mode on", Printed);
        Assert.Contains("AdMob (test) shows banner defaultBanner 320x50 at BOTTOM_CENTER", Printed);
        Assert.Contains("AdMob (test) shows an interstitial", Printed);
    }

    [Fact]
    public void LaterRunRestoresSoundAndKeepsProgress()
    {
        // Once set to 1 marks a later run, so seeding is skipped and these values stand.
        Save("Once", 1);
        Save("Sound", 0);
        Save("Level", 4);

        Start();

        Assert.True(Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));
        Assert.Equal(0, Script<AudioSource>("bgMusic").volume);
        Assert.Equal(4, Saved("Level"));
    }

    [Fact]
    public void NoAdsBeforeTheReleaseDate()
    {
        Start(scene =>
        {
            if (scene == 0)
            {
                // The year is set while scene 0 is being built. A year this far ahead must stop
                // every banner and interstitial.
                Script<AdsManager>("Ads").year = 9000;
            }
        });

        Assert.DoesNotContain("shows banner", Printed);
        Assert.DoesNotContain("interstitial", Printed);
    }

    [Fact]
    public void SoundToggleSavesSwapsIconsAndSetsMusicThatLevelsFollow()
    {
        Start();

        Do("Menu Sound 0");
        Assert.True(Shown("SoundOff"));
        Assert.False(Shown("SoundOn"));
        Assert.Equal(0, Saved("Sound"));
        Assert.Equal(0, Script<AudioSource>("bgMusic").volume);
        PlayLevel(1);
        // The level's Music source follows the Sound setting chosen in the menu.
        Assert.Equal(0, Script<AudioSource>("Music").volume);

        Do("Pause home", "Menu Sound 1");
        Assert.True(Shown("SoundOn"));
        Assert.Equal(1, Saved("Sound"));
        Assert.Equal(1, Script<AudioSource>("bgMusic").volume);
        PlayLevel(1);
        Assert.Equal(1, Script<AudioSource>("Music").volume);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Start();

        string printed = Printing("Menu rate", "Menu moreGames");

        Assert.Contains("Opens https://example.com/rate", printed);
        Assert.Contains("Opens https://example.com/more-games", printed);
    }

    [Fact]
    public void QuitAsksFirstThenShowsAnInterstitialAndQuits()
    {
        Start();

        Do("Menu Quit");
        Assert.True(Shown("QuitPanel"));
        Assert.False(Shown("MenuPanel"));
        Do("Menu No");
        Assert.False(Shown("QuitPanel"));
        Assert.True(Shown("MenuPanel"));
        // Answering No only swaps the panels back, and the app keeps running.
        Assert.False(Engine.HasQuit);

        string printed = Printing("Menu Quit", "Menu Yes");
        Assert.Contains("shows an interstitial", printed);
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void ButtonsMoveBetweenScreens()
    {
        Start();

        Do("Menu weponSelection");
        Assert.Equal("GunSelection", Scene);
        Do("PlayBack back");
        Assert.Equal("MenuAnimations", Scene);
        Do("Menu play");
        Assert.Equal("LevelSelection", Scene);
        Do("LevelSelection Paly 1", "wait 0.3");
        Assert.Equal("level1", Scene);
        var before = GameObject.Find("GameManager");
        Do("GameManager restart");
        Assert.Equal("level1", Scene);
        // A destroyed Unity object converts to false, so this shows that restart built a new
        // GameManager instead of keeping the old one.
        Assert.False(before);
        Do("GameManager levelSelection");
        Assert.Equal("LevelSelection", Scene);
        PlayLevel(1);
        Do("GameManager home");
        Assert.Equal("MenuAnimations", Scene);
        PlayLevel(1);
        before = GameObject.Find("GameManager");
        Do("Pause pause", "Pause PlayAgain");
        Assert.Equal("level1", Scene);
        Assert.False(before);
        // PlayAgain from the pause panel must restore time scale 1 along with the reload.
        Assert.Equal(1, Time.timeScale);
        Do("Pause pause", "Pause home");
        Assert.Equal("MenuAnimations", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SettingsSetVolumeSaveAndDeleteAllSavedData()
    {
        Start();

        // 0.5 on the slider shows on the label, sets the menu music and is saved under the
        // lower-case key sound.
        Do("set SoundSlider 0.5", "Settings _Update", "Settings Save");
        Assert.Equal("0.5", Text("SoundLabel"));
        Assert.Equal(0.5f, Script<AudioSource>("bgMusic").volume);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("sound"));

        Save("Level", 5);
        var menu = GameObject.Find("Menu");
        // Delete reloads the menu, destroying the old Menu object, and clears saved values. Level
        // then reads 1 again, as first-run seeding sets it.
        Do("Settings delete");
        Assert.False(menu);
        Assert.Equal("MenuAnimations", Scene);
        Assert.Equal(0, PlayerPrefs.GetFloat("sound"));
        Assert.Equal(1, Saved("Level"));
    }
}
