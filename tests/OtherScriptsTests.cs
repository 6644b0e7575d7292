/*
 * Places single scripts into the built scenes through Start's callback and checks each by what it
 * visibly does: scene loads, labels, printed sound, rotation after a wait, facing, filled cells
 * and a mask cut-off. Without a scene check the callback runs for every scene built, so those
 * scripts are placed again in each one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.UI.Extensions.Examples;
using Xunit;
using static Scenes;

public class OtherScriptsTests : GameTest
{
    [Fact]
    public void LoadersLoadTheSceneBehindTheirProgress()
    {
        Start(scene =>
        {
            if (scene == 0)
            {
                // The index passed to loadLevel picks the scene: 2 opens LevelSelection.
                Add<loaderScript>("Loader");
                var screen = Add<LoadingScreenScript>("LoadingScreen");
                screen.loadingScreenObj = Blank("LoadingPanel", false);
                screen.slider = Add<Slider>("LoadingBar");
            }
        });

        Do("Loader loadLevel 2", "wait 0.3");
        Assert.Equal("LevelSelection", Scene);

        // From the menu, LoadScreenSlider 1 shows the panel, fills the bar over time and then
        // opens GunSelection, build index 1.
        Do("LevelSelection Paly 1", "wait 0.3", "GameManager home", "LoadingScreen LoadScreenSlider 1");
        Assert.True(Shown("LoadingPanel"));
        Do("wait 0.1");
        Assert.True(Script<Slider>("LoadingBar").value > 0);
        Do("wait 0.2");
        Assert.Equal("GunSelection", Scene);
    }

    [Fact]
    public void LevelLabelShowsTheSceneBuildIndex()
    {
        // The label reads Level plus the build index: 0 in the menu and 1 in GunSelection.
        Start(scene => Add<Text>("Label").gameObject.AddComponent<LevelNumberScript>());
        Assert.Equal("Level0", Text("Label"));

        Do("Menu weponSelection");
        Assert.Equal("Level1", Text("Label"));
    }

    [Fact]
    public void ClickSoundPlaysItsClip()
    {
        Start(scene =>
        {
            var trigger = Add<SoundTrigger>("Trigger");
            trigger.SoundSource = Add<AudioSource>("Speaker");
            trigger.sound = new AudioClip { name = "click" };
        });

        Assert.Contains("Speaker plays click", Printing("Trigger sound1"));
    }

    [Fact]
    public void SpinnersTurnByDegreesPerSecond()
    {
        Start(scene =>
        {
            Add<RotateBehaviour>("Spinner").RotationAmount = new Vector3(0, 90, 0);
            Add<rotation>("Rotation");
            Add<mainCemraScript>("MenuCamera");
        });

        float Turned(string name) => GameObject.Find(name).transform.eulerAngles.y;
        float[] before = { Turned("Spinner"), Turned("Rotation"), Turned("MenuCamera") };

        Do("wait 1");

        // Over one second the three spinners turn 90, 20 and 3 degrees around y.
        Assert.Equal(90, Turned("Spinner") - before[0], 2);
        Assert.Equal(20, Turned("Rotation") - before[1], 2);
        Assert.Equal(3, Turned("MenuCamera") - before[2], 2);
    }

    [Fact]
    public void LookersTurnToFaceTheirTargetAndTheCameraOnlyAroundTheVerticalAxis()
    {
        Start(scene =>
        {
            Add<LookAtBehaviour>("Looker").Target = Blank("Target").transform;
            // A target at x = 10 lies along +x, which is a yaw of 90 degrees.
            GameObject.Find("Target").transform.position = new Vector3(10, 0, 0);
            Add<LookAtCameraBehaviour>("Billboard");
        });
        Do("wait 0.1");
        Assert.Equal(90, GameObject.Find("Looker").transform.eulerAngles.y, 2);
        // With no camera in the scene, the billboard keeps zero rotation.
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Billboard").transform.eulerAngles);

        // The camera sits 5 units higher and 10 behind, yet only the y angle changes, to 180,
        // while x and z stay at 0.
        Add<Camera>("Camera").transform.position = new Vector3(0, 5, -10);
        Do("wait 0.1");
        Assert.Equal(new Vector3(0, 180, 0), GameObject.Find("Billboard").transform.eulerAngles);
    }

    /// <summary>
    /// Puts a ScrollPositionController on the view's own object and points the view's private field
    /// at it, as a scene reference would.
    /// </summary>
    static TView PlaceScrollView<TView>(string name) where TView : Component
    {
        var view = Add<TView>(name);
        Serialize(view, "scrollPositionController", view.gameObject.AddComponent<ScrollPositionController>());
        return view;
    }

    [Fact]
    public void ExampleScenesFillTheirScrollViewsWithTwentyCells()
    {
        Start(scene =>
        {
            if (scene == 0)
            {
                Serialize(Add<Example01Scene>("Example01"), "scrollView", PlaceScrollView<Example01ScrollView>("ScrollView01"));
                Serialize(Add<Example02Scene>("Example02"), "scrollView", PlaceScrollView<Example02ScrollView>("ScrollView02"));
            }
        });

        // Each scene fills 20 cells, with messages Cell 0 to Cell 19.
        var cells01 = Script<Example01ScrollView>("ScrollView01").Cells;
        var cells02 = Script<Example02ScrollView>("ScrollView02").Cells;
        Assert.Equal(20, cells01.Count);
        Assert.Equal("Cell 19", cells01[19].Message);
        Assert.Equal(20, cells02.Count);
        Assert.Equal("Cell 0", cells02[0].Message);
    }

    [Fact]
    public void CooldownSetsTheSoftMaskCutOff()
    {
        Start(scene =>
        {
            if (scene == 0)
            {
                var effect = Add<CooldownEffect_SAUIM>("Cooldown");
                effect.cooldown = effect.gameObject.AddComponent<CooldownButton>();
                effect.cooldown.CooldownTimeout = 4;
            }
        });

        // Half of the 4-second timeout has passed, which gives a cut-off of 2 / 4 = 0.5.
        Do("wait 2");

        Assert.Equal(0.5f, Script<SoftMaskScript>("Cooldown").CutOff, 2);
    }
}
