/*
 * Checks the Story scene that a new Game opens on: its timeline loads Level1 after about 24 s, and
 * its skip button loads Level1 at once.
 */
using UnityEngine;
using Xunit;

public class StoryTests
{
    [Fact]
    public void StoryRunsItsTimelineThenLoadsLevel1OrSkipsAtOnce()
    {
        var game = new Game("run 13.9");
        Assert.True(game.Drawn("skipButton", 835, 694));
        game.Do("run 10");
        Assert.Equal("Story", game.Scene);
        Assert.True(game.Drawn("playButton", 835, 694));
        Assert.InRange(game.At("Main Camera").x, 20, 30);
        game.Do("run 0.2");
        Assert.Equal("Level1", game.Scene);

        game = new Game("run 1", "click 835 694");
        Assert.Equal("Level1", game.Scene);
        Assert.True(game.Printed("LEVEL 1"));
    }
}
