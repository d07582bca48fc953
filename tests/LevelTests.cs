/*
 * Plays the Level0 scene through the shared Play driver, which wipes saved prefs before each test,
 * and checks what the level does as it runs. Each test seeds PlayerPrefs with Save before Open,
 * because the level reads those keys when it starts. It then sends commands and waits through Do,
 * and reads the results back from scene objects, saved keys and Time.timeScale. Timed stages are
 * traced by waiting just past their lengths, so the wait values depend on each other across tests.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelTests : Play
{
    [Fact]
    public void StartingSpawnsTheLevelRestoresSettingsAndCountsDown()
    {
        // Level0 reads these at start: CurrentLevel 3 spawns the Level3 prefab and label, Sound 0
        // hides the sounds object, and GraphicsControls 3 maps to quality level 5.
        Save("CurrentLevel", 3);
        Save("Sound", 0);
        Save("GraphicsControls", 3);
        Open("Level0", "wait 1");
        Assert.True(Shown("constructionCity(Clone)"));
        Assert.True(Shown("Level3(Clone)"));
        Assert.Equal("Level 3", TextOf("levelNo"));
        Assert.False(Shown("sounds"));
        Assert.Equal(5, Quality);
        // The countdown starts at 1 : 29, as the restart check further down shows, so one second
        // of waiting leaves 1 : 28.
        Assert.Equal("1 : 28", TextOf("TimeTextCar"));
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevel()
    {
        Open("Level0", "wait 81");
        // 89 seconds minus the 81 waited leaves 0 : 08, and the next 9.1 seconds carry the timer
        // past zero.
        Assert.Equal("0 : 08", TextOf("TimeTextCar"));
        Do("wait 9.1");
        Assert.True(Get<Image>("failed").enabled);
        Do("wait 2");
        // Failure runs in timed stages: after 2 more seconds plzWait replaces the failed image,
        // and 2 seconds after that the dialog appears with time frozen.
        Assert.True(Get<Image>("plzWait").enabled);
        Assert.False(Get<Image>("failed").enabled);
        Do("wait 2");
        Assert.True(Shown("GameFailDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ParkingCompletesTheLevelWithItsReward()
    {
        // CurrentLevel equals totalLevels here, so completing raises totalLevels from 2 to 3 and
        // adds the 1000 reward to the 100 saved, giving 1100.
        Save("CurrentLevel", 2);
        Save("totalLevels", 2);
        Save("UsersCash", 100);
        Open("Level0", "enter ParkingPositionScript Bus0");
        Assert.False(Shown("GameButton0"));
        Assert.Equal(new Color(0, 255, 255, 255), Get<ParticleSystem>("Particles0").startColor);
        // Completion is staged too: the bus is locked after 0.5 seconds, the completed image shows
        // after 5 more, and the dialog after 4 more.
        Do("wait 0.5");
        Assert.Equal(RigidbodyConstraints.FreezePositionX, Get<Rigidbody>("Bus0").constraints);
        Do("wait 5");
        Assert.True(Get<Image>("completed").enabled);
        Do("wait 4");
        Assert.True(Shown("GameCompleteDialog"));
        Assert.Equal("1000", TextOf("RewardText"));
        Assert.Equal(1100, Saved("UsersCash"));
        Assert.Equal(3, Saved("totalLevels"));
        Assert.Equal(0, Time.timeScale);
        Assert.NotEqual(0, GameObject.Find("CoM").transform.rotation.y);
    }

    [Fact]
    public void ReplayingAnEarlierLevelPaysButUnlocksNothing()
    {
        Save("totalLevels", 3);
        // 9.5 seconds covers the 0.5 + 5 + 4 stages above. CurrentLevel is unsaved, so it reads as
        // 0, below totalLevels 3; cash rises from nothing to 500 and totalLevels stays put.
        Open("Level0", "enter ParkingPositionScript Bus0", "wait 9.5");
        Assert.Equal(500, Saved("UsersCash"));
        Assert.Equal(3, Saved("totalLevels"));
    }

    [Fact]
    public void HittingHurdlesFailsTheLevelOnce()
    {
        // The second hit arrives before any time passes, and the expected timing is the same as
        // for one hit: failed image after 1 second, dialog after 4 more.
        Open("Level0", "hit Bus0 Hurdle", "hit Bus0 Hurdle");
        Assert.False(Shown("GameButton0"));
        Do("wait 1");
        Assert.True(Get<Image>("failed").enabled);
        Do("wait 4");
        Assert.True(Shown("GameFailDialog"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void PauseFreezesShowsAnAdAndEachButtonUnfreezes()
    {
        Assert.Contains("Google Mobile Ads: an interstitial was shown", Open("Level0", "PauseMenuScript PauseButtonClicked"));
        Assert.True(Shown("PauseDialog"));
        Assert.Equal(0, Time.timeScale);
        // With timeScale at 0, a 2-second wait must leave the countdown text unchanged; after
        // resuming, the same wait must change it.
        string time = TextOf("TimeTextCar");
        Do("wait 2");
        Assert.Equal(time, TextOf("TimeTextCar"));
        Do("PauseMenuScript ResumeButtonClicked", "wait 2");
        Assert.False(Shown("PauseDialog"));
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(time, TextOf("TimeTextCar"));
        Do("PauseMenuScript PauseButtonClicked", "PauseMenuScript RestartButtonClicked");
        Assert.Equal("1 : 29", TextOf("TimeTextCar"));
        Assert.Equal(1, Time.timeScale);
        // Opening MainMenu first leaves Unity Ads initialised, so the home button's ad prints the
        // Unity Ads line. The first pause, with ads left uninitialised by Play, printed an
        // interstitial instead.
        Open("MainMenu");
        Assert.Contains("Unity Ads: an ad was shown", Open("Level0", "PauseMenuScript PauseButtonClicked", "PauseMenuScript HomeButtonClicked"));
        Assert.Equal("MainMenu", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void PauseMenuSettingsSaveAndSwitchAndAreRestored()
    {
        // Controls 3 and GraphicsControls 3 make the pause menu open with GameButton9 shown and
        // high marked white.
        Save("Controls", 3);
        Save("GraphicsControls", 3);
        Open("Level0", "PauseMenuScript PauseButtonClicked");
        Assert.True(Shown("GameButton9"));
        Assert.False(Shown("GameButton0"));
        Assert.Equal(Color.white, Colour("high"));
        Do("PauseMenuScript SteeringOptionClicked");
        Assert.Equal(1, Saved("Controls"));
        Assert.True(Shown("GameButton2"));
        Assert.False(Shown("GameButton9"));
        Assert.Equal(Color.yellow, Colour("steering"));
        Do("PauseMenuScript ButtonsOptionClicked");
        Assert.Equal(2, Saved("Controls"));
        Assert.True(Shown("GameButton0"));
        Assert.False(Shown("GameButton2"));
        Do("PauseMenuScript tiltButtonClicked");
        Assert.Equal(3, Saved("Controls"));
        Assert.False(Shown("GameButton4"));
        // The first toggle saves 0 and hides sounds, with soundOFF in Lit and soundON in Grey; the
        // second toggle swaps the colours back.
        Do("PauseMenuScript soundON_OFFClick");
        Assert.Equal(0, Saved("Sound"));
        Assert.False(Shown("sounds"));
        Assert.Equal(Lit, Colour("soundOFF"));
        Assert.Equal(Grey, Colour("soundON"));
        Do("PauseMenuScript soundON_OFFClick");
        Assert.Equal(Lit, Colour("soundON"));
        Assert.Equal(Grey, Colour("soundOFF"));
        // Each graphics button saves 1, 2 or 3 and maps it to quality level 0, 2 or 5.
        foreach ((string click, int saved, int quality) in new[] { ("lowClick", 1, 0), ("middleClick", 2, 2), ("highClick", 3, 5) })
        {
            Do("PauseMenuScript " + click);
            Assert.Equal(saved, Saved("GraphicsControls"));
            Assert.Equal(quality, Quality);
        }
    }

    [Fact]
    public void ResultDialogButtonsLeaveTheLevelAndUnfreeze()
    {
        foreach ((string button, string scene) in new[] { ("restartButtonClicked", "Level0"), ("missionbuttonclicked", "LevelSelection"), ("garageButtonClicked", "BusSelection"), ("HomeButtonClicked", "MainMenu") })
        {
            // Each pass reopens Level0 so that a fresh fail dialog appears; 5.1 seconds is just
            // past the 1 + 4 seconds the fail sequence takes.
            Open("Level0", "hit Bus0 Hurdle", "wait 5.1", "GameFailDialog " + button);
            Assert.Equal(scene, Scene);
            Assert.False(Shown("GameFailDialog"));
            Assert.Equal(1, Time.timeScale);
        }
        // Next on the fail dialog still advances: CurrentLevel 4 becomes 5, and Level5 is spawned
        // without a scene change.
        Save("CurrentLevel", 4);
        Open("Level0", "hit Bus0 Hurdle", "wait 5.1");
        Assert.Contains("OpenURL https://itunes.apple.com/", Do("GameFailDialog rateusbutton"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio\n", Do("GameFailDialog moreapps"));
        Do("GameFailDialog NextButtonClicked");
        Assert.Equal(5, Saved("CurrentLevel"));
        Assert.True(Shown("Level5(Clone)"));
        Assert.Equal(1, Time.timeScale);
        // From CurrentLevel 10, Next on the complete dialog saves 11 but loads BusSelection
        // instead of spawning the next level.
        Save("CurrentLevel", 10);
        Open("Level0", "enter ParkingPositionScript Bus0", "wait 9.5", "GameCompleteDialog NextButtonClicked");
        Assert.Equal(11, Saved("CurrentLevel"));
        Assert.Equal("BusSelection", Scene);
    }

    [Fact]
    public void NitroButtonAndPickupBoostTheBus()
    {
        // Holding BoostBtn pushes the bus past 5 units per second within a second and plays Turbo.
        // After release the sound stops, and the speed is expected to stay exactly the same a
        // second later.
        Open("Level0", "GameplayScript BoostBtn true", "wait 1");
        Rigidbody bus = Get<Rigidbody>("Bus0");
        Assert.True(bus.velocity.z > 5);
        Assert.True(Get<AudioSource>("Turbo").isPlaying);
        Do("GameplayScript BoostBtn false");
        float speed = bus.velocity.z;
        Do("wait 1");
        Assert.Equal(speed, bus.velocity.z);
        Assert.False(Get<AudioSource>("Turbo").isPlaying);
        // The Nitro pickup adds more than 5 on top of that speed, widens the camera to 80 and
        // hides the pickup's mesh. Leaving it and releasing the nitro button removes Nitro and
        // restores 60.
        Do("enter Bus0 Nitro", "wait 1");
        Assert.True(bus.velocity.z > speed + 5);
        Assert.Equal(80, Camera.main.fieldOfView);
        Assert.False(Get<MeshRenderer>("Nitro").enabled);
        Assert.False(Shown("FireMobile"));
        Do("exit Bus0 Nitro", "Bus0 NitroButtonClickedUp1", "wait 1");
        Assert.False(Shown("Nitro"));
        Assert.Equal(60, Camera.main.fieldOfView);
    }

    [Fact]
    public void RampZonesMoveTheFollowCamera()
    {
        Open("Level0", "enter Bus0 SlideCol", "wait 1");
        SmoothFollow follow = Get<SmoothFollow>("Main Camera");
        // Ranges instead of exact values allow for SmoothFollow still easing toward its targets
        // when the wait ends.
        Assert.InRange(follow.distance, 5.16f, 5.3f);
        Assert.InRange(follow.height, 7.08f, 7.2f);
        Do("enter Bus0 midCol", "wait 2");
        Assert.InRange(follow.distance, 8.97f, 9.1f);
        Assert.InRange(follow.height, -0.3f, -0.16f);
    }

    [Fact]
    public void ReachingAWaypointPointsTheArrowAtTheNext()
    {
        // Entering Waypoint0 hides it, shows Waypoint1 and turns the SmootthhLook arrow; parking
        // later hides the arrow.
        Open("Level0", "enter Bus0 Waypoint0", "wait 1");
        Assert.False(Shown("Waypoint0"));
        Assert.True(Shown("Waypoint1"));
        Assert.True(GameObject.Find("SmootthhLook").transform.rotation.y > 0.2f);
        Do("enter ParkingPositionScript Bus0");
        Assert.False(Shown("SmootthhLook"));
    }

    [Fact]
    public void SparksParkingPointsSoundAndMovingPane()
    {
        Open("Level0", "stay Bus0 Remp");
        Assert.True(Shown("sparkAndSmoke"));
        Do("exit Bus0 Remp");
        Assert.False(Shown("sparkAndSmoke"));
        // counter is static and Play does not reset it, so the check compares against the value
        // read just before the parking point.
        int counted = GameplayScript.counter;
        Do("enter ParkingPoint0 Bus0");
        Assert.False(Shown("ParkingPoint0"));
        Assert.Equal(counted + 1, GameplayScript.counter);
        // The sound trigger plays soundFX, and the 2-second wait lets the pane drop below -10 and
        // its animator set open.
        Do("soundFX soundEffects", "wait 2");
        Assert.True(Get<AudioSource>("soundFX").isPlaying);
        Assert.True(GameObject.Find("panMoveScript").transform.position.y < -10);
        Assert.True(Get<Animator>("paneScript").bools["open"]);
    }
}
