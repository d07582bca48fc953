/*
 * Drives the MainMenu and LevelSelection scenes through the shared Play driver and checks the
 * menus that lead into a level. The tests cover settings, ads, store links, exit, and the mode and
 * video buttons. Most tests seed PlayerPrefs, open MainMenu with a chain of button commands, then
 * read saved keys, quality level, visibility and image colours or sprite names. Ad behaviour
 * depends on Advertisement state, which Play resets, so some tests change isInitialized or
 * showResult partway through.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void OpeningRestoresSoundAndGraphicsAndShowsOnlyTheMenuButtons()
    {
        // Saved sound and graphics apply as soon as the menu opens: Sound 0 hides sounds and
        // GraphicsControls 3 gives quality 5. Opening the menu also leaves Unity Ads ready.
        Save("Sound", 0);
        Save("GraphicsControls", 3);
        Open("MainMenu");
        Assert.False(Shown("sounds"));
        Assert.Equal(5, Quality);
        Assert.True(Advertisement.IsReady());
        Assert.True(Shown("MainMenuButtons"));
        // Every overlay starts hidden, so only MainMenuButtons is visible.
        Assert.All(new[] { "SettingScriptNew", "RateUsDialog", "ExitDialog", "ModeSelectionHandlerScript", "SettingMenu" }, n => Assert.False(Shown(n)));
    }

    [Fact]
    public void PlayOpensLevelSelectionAndBackButtonsReturn()
    {
        // Play swaps the menu for mode selection and stops the camera's animator. levelBackBtn
        // reverses that, and busSelectionBackBtn reopens mode selection.
        Open("MainMenu", "MainMenuScriptHandler PlayButtonClicked");
        Assert.True(Shown("ModeSelectionHandlerScript"));
        Assert.False(Shown("MainMenuButtons"));
        Assert.False(Get<Animator>("Main Camera").enabled);
        Do("MainMenuScriptHandler levelBackBtn");
        Assert.True(Shown("MainMenuButtons"));
        Assert.False(Shown("ModeSelectionHandlerScript"));
        Do("MainMenuScriptHandler busSelectionBackBtn");
        Assert.True(Shown("ModeSelectionHandlerScript"));
    }

    [Fact]
    public void RateUsOpensTheStorePageOrClosesLater()
    {
        Open("MainMenu", "MainMenuScriptHandler ShowRateDialog");
        Assert.True(Shown("RateUsDialog"));
        // Like prints an OpenURL line and closes the dialog; Later closes it without opening
        // anything.
        Assert.Contains("OpenURL market://details?id=com.example.ramptracks", Do("MainMenuScriptHandler LikeButtonClicked"));
        Assert.False(Shown("RateUsDialog"));
        Do("MainMenuScriptHandler ShowRateDialog", "MainMenuScriptHandler LaterButtonClicked");
        Assert.False(Shown("RateUsDialog"));
        Assert.True(Shown("MainMenuButtons"));
    }

    [Fact]
    public void MoreAppsOpensThePublisherSearch()
    {
        Assert.Contains("OpenURL market://search?q=pub:Example Studio", Open("MainMenu", "MainMenuScriptHandler MoreAppsButtonClicked"));
    }

    [Fact]
    public void EscapeShowsAnAdAndTheExitDialog()
    {
        // With Unity Ads ready, Escape prints a Unity Ads line before showing the exit dialog.
        Assert.Contains("Unity Ads: an ad was shown", Open("MainMenu", "key Escape"));
        Assert.True(Shown("ExitDialog"));
        Do("MainMenuScriptHandler NoButtonClicked");
        Assert.False(Shown("ExitDialog"));
        Assert.True(Shown("MainMenuButtons"));
        // Clearing isInitialized makes the exit dialog fall back to a Google Mobile Ads
        // interstitial; Yes then quits the application.
        Advertisement.isInitialized = false;
        Assert.Contains("Google Mobile Ads: an interstitial was shown", Do("MainMenuScriptHandler ShowExitDialog"));
        Do("MainMenuScriptHandler YesButtonClicked");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SettingsPanelHighlightsTheSavedChoicesAndOkCloses()
    {
        Save("Sound", 0);
        Save("GraphicsControls", 2);
        Save("Controls", 3);
        Open("MainMenu", "MainMenuScriptHandler optionBtnCick");
        // The panel marks sound and graphics choices white and the rest Grey, but marks controls
        // yellow and the rest white. Here that is soundOFF, medium for GraphicsControls 2, and
        // tilt for Controls 3.
        Assert.Equal(Color.white, Colour("soundOFF"));
        Assert.Equal(Grey, Colour("soundON"));
        Assert.Equal(Color.white, Colour("medium"));
        Assert.Equal(Grey, Colour("low"));
        Assert.Equal(Color.yellow, Colour("tilt"));
        Assert.Equal(Color.white, Colour("btnOptions"));
        Do("SettingScriptNew okBtnCick");
        Assert.False(Shown("SettingScriptNew"));
        Assert.True(Shown("MainMenuButtons"));
    }

    [Fact]
    public void SoundToggleSavesAndSwitchesTheMusic()
    {
        // From a fresh install the first toggle saves 0 and hides sounds, and the second saves 1
        // and shows them again.
        Open("MainMenu", "MainMenuScriptHandler optionBtnCick", "SettingScriptNew soundON_OFFClick");
        Assert.Equal(0, Saved("Sound"));
        Assert.False(Shown("sounds"));
        Assert.Equal(Color.white, Colour("soundOFF"));
        Assert.Equal(Grey, Colour("soundON"));
        Do("SettingScriptNew soundON_OFFClick");
        Assert.Equal(1, Saved("Sound"));
        Assert.True(Shown("sounds"));
        Assert.Equal(Color.white, Colour("soundON"));
    }

    [Theory]
    [InlineData("lowClick", 1, 0, "low")]
    [InlineData("middleClick", 2, 2, "medium")]
    [InlineData("highClick", 3, 5, "high")]
    public void GraphicsChoiceSavesSetsQualityAndHighlights(string click, int saved, int quality, string chosen)
    {
        Open("MainMenu", "MainMenuScriptHandler optionBtnCick", "SettingScriptNew " + click);
        Assert.Equal(saved, Saved("GraphicsControls"));
        Assert.Equal(quality, Quality);
        // Exactly the two unchosen buttons must be Grey.
        Assert.All(new[] { "low", "medium", "high" }, n => Assert.Equal(n != chosen, Colour(n).Equals(Grey)));
    }

    [Theory]
    [InlineData("steeringOptionClick", 1, "steering")]
    [InlineData("btnOptionClick", 2, "btnOptions")]
    [InlineData("tiltbOptionClick", 3, "tilt")]
    public void ControlsChoiceSavesAndHighlights(string click, int saved, string chosen)
    {
        Open("MainMenu", "MainMenuScriptHandler optionBtnCick", "SettingScriptNew " + click);
        Assert.Equal(saved, Saved("Controls"));
        // The chosen control is yellow and the other two are white, matching the highlight shown
        // when the panel opens.
        Assert.All(new[] { "steering", "btnOptions", "tilt" }, n => Assert.Equal(n == chosen ? Color.yellow : Color.white, Colour(n)));
    }

    [Fact]
    public void EscapeOnTheSettingsScreenQuits()
    {
        // Escape with the settings panel open quits at once, while from the plain menu it shows
        // the exit dialog.
        Open("MainMenu", "MainMenuScriptHandler optionBtnCick", "key Escape");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SettingDialogShowsTheCashAndBackCloses()
    {
        Save("UsersCash", 1500);
        Open("MainMenu", "SettingButtonHandler SettingButtonClicked");
        Assert.True(Shown("SettingMenu"));
        Assert.True(Shown("Back"));
        Assert.False(Shown("setting"));
        // The cash label puts a space before the amount.
        Assert.Equal(" 1500", TextOf("Totalcash"));
        Do("SettingButtonHandler BackButton");
        Assert.False(Shown("SettingMenu"));
        Assert.False(Shown("Back"));
        Assert.True(Shown("setting"));
    }

    [Fact]
    public void GraphicsArrowsStepRoundFromTheSavedChoice()
    {
        Save("GraphicsControls", 3);
        Open("MainMenu", "SettingButtonHandler SettingButtonClicked");
        Assert.Equal("high", SpriteOf("Graphics"));
        // The arrows wrap around. From 3, Right goes to 1 (low, quality 0), Left from 1 wraps to 3
        // (high, quality 5), and Left again steps to 2 (medium, quality 2).
        foreach ((string arrow, int saved, string sprite, int quality) in new[] { ("Right", 1, "low", 0), ("Left", 3, "high", 5), ("Left", 2, "medium", 2) })
        {
            Do("SettingButtonHandler " + arrow + "ButtonGraphics");
            Assert.Equal(saved, Saved("GraphicsControls"));
            Assert.Equal(sprite, SpriteOf("Graphics"));
            Assert.Equal(quality, Quality);
        }
    }

    [Fact]
    public void MusicArrowsSwitchTheMenuMusicFromTheSavedChoice()
    {
        // MusicControl 2 mutes MMSound. Right saves 1, sets volume 1 and shows the On sprite, and
        // Left saves 2 and mutes again.
        Save("MusicControl", 2);
        Open("MainMenu", "SettingButtonHandler SettingButtonClicked");
        Assert.Equal(0, Get<AudioSource>("MMSound").volume);
        Do("SettingButtonHandler RightButtonMusic");
        Assert.Equal(1, Saved("MusicControl"));
        Assert.Equal(1, Get<AudioSource>("MMSound").volume);
        Assert.Equal("On", SpriteOf("On"));
        Do("SettingButtonHandler LeftButtonMusic");
        Assert.Equal(2, Saved("MusicControl"));
        Assert.Equal(0, Get<AudioSource>("MMSound").volume);
    }

    [Fact]
    public void SpeedUnitArrowsSwitchFromTheSavedChoice()
    {
        // Speed units follow the same pattern: 1 shows the mph sprite and 2 shows kmh.
        Save("MatricsControl", 2);
        Open("MainMenu", "SettingButtonHandler SettingButtonClicked", "SettingButtonHandler RightButtonMatrics");
        Assert.Equal(1, Saved("MatricsControl"));
        Assert.Equal("mph", SpriteOf("Matrics"));
        Do("SettingButtonHandler LeftButtonMatrics");
        Assert.Equal(2, Saved("MatricsControl"));
        Assert.Equal("kmh", SpriteOf("Matrics"));
    }

    [Fact]
    public void ModeScreenShowsCashAndLevelProgress()
    {
        Save("UsersCash", 700);
        Save("CurrentLevel", 3);
        Open("LevelSelection");
        Assert.Equal("700", TextOf("usercashText"));
        // The progress label shows the saved CurrentLevel over 30.
        Assert.Equal("3/30", TextOf("levelText"));
    }

    [Fact]
    public void ModeButtonsSaveTheModeAndLoadTheirScenes()
    {
        // Hard saves mode 3 and loads LevelSelection. The easy and normal buttons, pressed in that
        // loaded scene, save 1 and 2, and back loads BusSelection.
        Open("MainMenu", "MainMenuScriptHandler PlayButtonClicked", "ModeSelectionHandlerScript hardmodeButtonClicked");
        Assert.Equal(3, Saved("ModeSelection"));
        Assert.Equal("LevelSelection", Scene);
        foreach ((string mode, int saved) in new[] { ("easy", 1), ("normal", 2) })
        {
            Do("ModeSelectionHandlerScript " + mode + "modeButtonClicked");
            Assert.Equal(saved, Saved("ModeSelection"));
        }
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Sample+Studio+Works", Do("ModeSelectionHandlerScript moreAppClicked"));
        Do("ModeSelectionHandlerScript backButtonClicked");
        Assert.Equal("BusSelection", Scene);
    }

    [Fact]
    public void ModeScreenVideoPaysOnlyWhenFinished()
    {
        // With Play's default Finished result, the video pays 500 into empty cash and updates the
        // label; a Skipped result pays nothing.
        Open("MainMenu", "MainMenuScriptHandler PlayButtonClicked", "ModeSelectionHandlerScript watchVideoButton");
        Assert.Equal(500, Saved("UsersCash"));
        Assert.Equal("500", TextOf("usercashText"));
        Advertisement.showResult = ShowResult.Skipped;
        Do("ModeSelectionHandlerScript watchVideoButton");
        Assert.Equal(500, Saved("UsersCash"));
    }
}
