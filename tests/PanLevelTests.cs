/*
 * Plays Level2 and Level3 scenes under the EggMasher script, where a pan moves up and down, and
 * checks how throws end, what they score, and the clear, fail and pause screens. Each throw that
 * ends adds one to playedChance and hides a spare-bird sprite, starting from the first. A throw
 * ends on leaving bounds, at a wall, two seconds after resting on the pan, or by fast-forward.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>A level with the EggMasher projectile script.</summary>
public class PanLevelTests
{
    [Fact]
    public void PanSweepsAndEachThrowEndsOffBoundsAtAWallAtRestOrByFastForward()
    {
        var game = new Game("load Level2 EggMasher");
        float low = 99, high = -99;
        for (var frame = 0; frame < 30 * 60; frame++)
        {
            game.Do("run 0.02");
            low = Math.Min(low, game.At("Pan").y);
            high = Math.Max(high, game.At("Pan").y);
        }
        // Over 36 s the pan's y stays between 0 and 14.
        Assert.InRange(low, -0.1f, 0);
        Assert.InRange(high, 14, 14.1f);

        Assert.True(game["Bird"].GetComponent<Collider>().isTrigger);
        game.Do("drag Bird -2 0");
        // The bird's collider is a trigger until it is thrown.
        Assert.False(game["Bird"].GetComponent<Collider>().isTrigger);
        Assert.Equal(2 * 800f / 60, game["Bird"].rigidbody.velocity.x, 2);
        Assert.True(game.Printed("sound throwSound 0.5"));
        // With nothing hit, the throw leaves bounds within 3.2 s and is ended.
        game.Do("run 3.2");
        Assert.Equal(Vector3.zero, game.At("Bird"));
        Assert.Equal(1, EggMasher.playedChance);
        Assert.False(game["extraPlayer1"].renderer.enabled);

        game.Do("drag Bird -2 0", "hit Bird sidewall", "run 0.1");
        Assert.Equal(2, EggMasher.playedChance);
        Assert.False(game["extraPlayer2"].renderer.enabled);

        game.Do("drag Bird -2 0", "hit Bird Pan", "run 1.9");
        // Landing on the Pan starts the two-second rest wait.
        Assert.Equal(2, EggMasher.playedChance);
        game.Do("run 0.2");
        Assert.Equal(3, EggMasher.playedChance);
        Assert.False(game["extraPlayer3"].renderer.enabled);

        game.Do("drag Bird 0 -3", "run 7.9");
        Assert.False(game.Drawn("fastForwardBtn"));
        game.Do("run 0.2");
        Assert.True(game.Drawn("fastForwardBtn", 15, 690));
        game.Do("click 40 720");
        // The fast-forward click counts the throw only once a frame has run.
        Assert.Equal(3, EggMasher.playedChance);
        game.Do("run 0.02");
        Assert.Equal(4, EggMasher.playedChance);
        Assert.Equal(Vector3.zero, game.At("Bird"));

        // A throw reset at a wall while resting is not reset again by its rest's wait.
        game.Do("drag Bird -2 0", "hit Bird Pan", "run 1", "hit Bird sidewall", "drag Bird -2 0", "run 1.1");
        Assert.Equal(5, EggMasher.playedChance);
        // The second drag has already launched again, so the bird is away from the origin.
        Assert.NotEqual(Vector3.zero, game.At("Bird"));
    }

    [Fact]
    public void PanShowsItsOmeletteTheBowlScoresTheGroundDoesNotAndAFlappyScores()
    {
        var game = new Game("load Level2 EggMasher", "run 1", "drag Bird -2 0", "hit Bird Pan");
        Assert.True(game["OmletePan"].renderer.enabled);
        // Hitting the Pan shows OmletePan in place of Hero and scores nothing; both swap back
        // after the rest wait.
        Assert.False(game["Hero"].renderer.enabled);
        Assert.Equal(0, EggMasher.totalScore);
        game.Do("run 2.1");
        Assert.False(game["OmletePan"].renderer.enabled);
        Assert.True(game["Hero"].renderer.enabled);

        game.Do("drag Bird -2 0", "hit Bird Bowl");
        Assert.True(game["Omlete"].renderer.enabled);
        // The Bowl scores about 4996.5 and shows the Omlete; the Ground shows it too but adds
        // nothing.
        Assert.InRange(EggMasher.totalScore, 4996, 4997);
        var afterBowl = EggMasher.totalScore;
        game.Do("run 2.1", "drag Bird -2 0", "hit Bird Ground");
        Assert.True(game["Omlete"].renderer.enabled);
        Assert.Equal(afterBowl, EggMasher.totalScore);

        game.Do("run 2.1", "drag Bird -2 0", "hit Bird Flappy1");
        Assert.Equal(1, EggMasher.scoreObjects);
        // A Flappy adds about 4993 on top of the bowl's score.
        Assert.InRange(EggMasher.totalScore - afterBowl, 4992, 4994);
    }

    [Fact]
    public void EggInTheNestClearsTheLevelAndABrokenEggFailsIt()
    {
        var game = new Game("load Level3 EggMasher", "run 0.5", "drag Bird -2 0", "hit Bird Bowl", "run 2.1", "hit Egg Nest", "run 1.9");
        Assert.False(game.Drawn("levelCleared"));
        game.Do("run 0.2");
        Assert.True(game.Drawn("levelCleared"));
        Assert.Equal(0, Time.timeScale);
        game.Do("run 2");
        Assert.Equal(game.Label(535, 425), game.Label(535, 375));
        Assert.Equal(PlayerPrefs.GetInt("Player Score").ToString(), game.Label(535, 425));
        Assert.Single(game.Lines("sound levelClearedSound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level3Cleared"));
        // One counted throw before the clear saves 1 as Level3 Stars.
        Assert.Equal(1, PlayerPrefs.GetInt("Level3 Stars"));
        game.Do("click 500 520");
        // The cleared screen's 500 520 button opens one share link.
        Assert.Single(game.Lines("open https://www.facebook.com/sharer/"));
        game.Do("click 600 610");
        // Next from Level3 loads Level4; 500 610 replays it and 400 610 goes home.
        Assert.Equal("Level4", game.Scene);
        game.Do("run 0.1", "hit Egg Nest", "run 2.1", "click 500 610");
        Assert.Equal("Level4", game.Scene);
        game.Do("run 0.1", "hit Egg Nest", "run 2.1", "click 400 610");
        Assert.Equal("Level_Home", game.Scene);

        game.Do("load Level3 EggMasher", "run 0.1", "hit Egg Crate", "run 1.9");
        Assert.False(game.Drawn("levelFailed"));
        game.Do("run 0.2");
        // An egg hitting the Crate breaks it, and two seconds later the failed screen follows with
        // the bird hidden.
        Assert.True(game.Drawn("levelFailed"));
        Assert.False(game["Bird"].renderer.enabled);
        Assert.Single(game.Lines("sound levelFailedSound"));
        game.Do("click 550 610", "run 0.1");
        Assert.Equal("Level3", game.Scene);
        Assert.False(game.Drawn("levelFailed"));
        game.Do("hit Egg Ground", "run 2.1", "click 450 610");
        Assert.Equal("Level_Home", game.Scene);
    }

    [Fact]
    public void PauseMenuAndCameraArrowsWorkAsInTheCageLevel()
    {
        var game = new Game("load Level2 EggMasher", "run 1", "hit Bird Flappy1", "click 40 40");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.Drawn("pauseMenu"));
        game.Do("click 400 380", "run 0.1");
        Assert.Equal(1, Time.timeScale);
        game.Do("click 40 40", "click 500 380", "run 0.1");
        Assert.Equal(0, EggMasher.totalScore);
        Assert.NotNull(game["Flappy1"]);

        // The arrows here sit at y 690, as in the cage level.
        game.AssertArrowsPan(690);
        game.Do("click 40 40", "click 600 380");
        Assert.Equal("Level_Home", game.Scene);
    }

    [Fact]
    public void PanLeftWhileRisingStillMovesInTheNextLevel()
    {
        var game = new Game("load Level2 EggMasher");
        for (var i = 0; i < 80 && !EggMasher.moveUp; i++) game.Do("run 0.5");
        Assert.True(EggMasher.moveUp);
        // Going home and then loading Level3 while moveUp is set must still leave the pan moving.
        game.Do("click 40 40", "click 600 380", "load Level3 EggMasher", "run 1");
        Assert.NotEqual(7, game.At("Pan").y);
    }
}
