/*
 * Checks the home screen's settings strip, share strip and level picker, including that clicks on
 * their buttons never open the picker beneath them.
 */
using UnityEngine;
using Xunit;

public class HomeTests
{
    [Fact]
    public void SettingsStripOpensInfoAndMutesWithoutFallingThrough()
    {
        // The corner button at 25 700 opens the settings strip; 40 630 opens the info panel and
        // 800 160 closes it.
        var game = new Game("load Level_Home", "click 25 700");
        Assert.True(game.Drawn("settingSoundOn"));
        game.Do("click 40 630");
        Assert.True(game.Drawn("info"));
        game.Do("click 800 160");
        Assert.False(game.Drawn("info"));

        game.Do("click 40 570");
        // 40 570 toggles mute through AudioListener.volume, between 0 and 1.
        Assert.Equal(0, AudioListener.volume);
        Assert.True(game.Drawn("settingSoundOff"));
        game.Do("click 40 570");
        Assert.Equal(1, AudioListener.volume);
        Assert.False(game.Drawn("settingSoundOff"));

        game.Do("click 40 630", "click 25 700");
        Assert.False(game.Drawn("settingSoundOn"));
        Assert.False(game.Drawn("info"));
        // Closing the strip also closes info, and none of these clicks reached the picker.
        Assert.False(game.Drawn("levelSelect"));

        game.Do("click 25 700", "click 40 570", "load Level2", "drag Bird -2 0");
        // The mute carries into a level: the throw sound plays at volume 0.
        Assert.True(game.Printed("sound throwSound 0"));
    }

    [Fact]
    public void ShareStripOpensFromItsCornerAndEachButtonOpensItsLink()
    {
        var game = new Game("load Level_Home", "click 950 700");
        Assert.True(game.Drawn("moreMenu"));
        Assert.True(game.Drawn("moreIconDown", 934, 685));

        // The four buttons in the open strip each print one open line, in order from top to
        // bottom.
        game.Do("click 960 440", "click 960 500", "click 960 570", "click 960 630");
        var links = game.Lines("open ");
        Assert.Equal(4, links.Length);
        Assert.StartsWith("open https://pinterest.com/", links[0]);
        Assert.StartsWith("open https://plus.google.com/", links[1]);
        Assert.StartsWith("open https://twitter.com/", links[2]);
        Assert.StartsWith("open https://www.facebook.com/", links[3]);

        game.Do("click 950 700");
        Assert.False(game.Drawn("moreMenu"));
        Assert.True(game.Drawn("moreIconUp", 934, 685));
        Assert.False(game.Drawn("levelSelect"));
    }

    [Fact]
    public void PickerOpensOnEmptySpaceAndOffersOnlyUnlockedLevels()
    {
        var game = new Game("load Level_Home", "click 25 700", "click 40 630", "click 500 300");
        Assert.True(game.Drawn("levelSelect"));
        Assert.True(game.Drawn("star0", 266, 240));
        Assert.False(game.Drawn("level2"));
        // With Level1 not cleared, the second slot loads nothing.
        game.Do("click 400 220");
        Assert.Equal("Level_Home", game.Scene);
        game.Do("click 800 160");
        Assert.False(game.Drawn("levelSelect"));
        Assert.True(game.Drawn("settingSoundOn"));
        Assert.False(game.Drawn("info"));

        // Progress saved by earlier play.
        PlayerPrefs.SetInt("Level1Cleared", 1);
        PlayerPrefs.SetInt("Level1 Stars", 1);
        PlayerPrefs.SetInt("Level2 Stars", 4);
        game.Do("click 500 300");
        // A saved stars value of 1 draws star3 and one of 4 draws star1; a cleared Level1 unlocks
        // level2 but not level3.
        Assert.True(game.Drawn("star3", 266, 240));
        Assert.True(game.Drawn("level2"));
        Assert.True(game.Drawn("star1", 378, 240));
        Assert.False(game.Drawn("level3"));
        game.Do("click 400 220");
        Assert.Equal("Level2", game.Scene);
        // Choosing level2 loads it and saves 2 as Current Level.
        Assert.Equal(2, PlayerPrefs.GetInt("Current Level"));
    }
}
