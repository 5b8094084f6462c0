/*
 * Drives the Level1, Level2 and Level15 scenes under the default Bullet script and checks the
 * cage, shots, scoring, saving, menus, camera, ads and cloud. Every test starts a new Game, which
 * first restores the scripts' statics. A shot ends by a tap on the prompt shown two seconds in, by
 * a 15 s timeout or by the fast-forward button. Each ended shot adds one to playedChance and hides
 * one spare-bird sprite, counting down from the third.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>A level with the default projectile script, Bullet. Level2 skips the instructions.</summary>
public class CageLevelTests
{
    [Fact]
    public void Level1OpensWithInstructionsAndFrozenTimeUntilATap()
    {
        var game = new Game("load Level1", "run 1");
        Assert.True(game.Drawn("InstructionBox"));
        // Level1 holds timeScale at zero while the instructions show, so a second of running
        // leaves the cage where it was.
        Assert.Equal(0, Time.timeScale);
        var cage = game.At("MainCage").x;
        game.Do("run 1");
        Assert.Equal(cage, game.At("MainCage").x);
        game.Do("click 500 300", "run 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.Drawn("InstructionBox"));
        Assert.True(game.Drawn("levelName"));
        Assert.NotEqual(cage, game.At("MainCage").x);

        // Level2 skips the instructions, so time runs from the start.
        game.Do("load Level2", "run 1");
        Assert.False(game.Drawn("InstructionBox"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void CageSweepsAndEachShotEndsByTapTimeoutOrFastForward()
    {
        var game = new Game("load Level2");
        float low = 99, high = 0;
        // 1800 steps of 0.02 s run 36 s, enough to reach both ends of the sweep; the cage's x
        // stays between 20 and 31.
        for (var frame = 0; frame < 30 * 60; frame++)
        {
            game.Do("run 0.02");
            low = Math.Min(low, game.At("MainCage").x);
            high = Math.Max(high, game.At("MainCage").x);
        }
        Assert.InRange(low, 19.9f, 20);
        Assert.InRange(high, 31, 31.1f);

        game.Do("drag Bird -2 0");
        // A pull of 2 units launches at 2 × 800 / 60 ≈ 26.67, and the throw sound plays at volume
        // 0.5.
        Assert.Equal(2 * 800f / 60, game["Bird"].rigidbody.velocity.x, 2);
        Assert.True(game.Printed("sound throwSound 0.5"));
        game.Do("run 1.9");
        // The tap prompt appears two seconds after the launch, and the tap that follows ends the
        // shot.
        Assert.False(game.Drawn("TapNextText"));
        game.Do("run 0.2");
        Assert.True(game.Drawn("TapNextText"));
        game.Do("click 500 300", "run 0.1");
        Assert.Equal(Vector3.zero, game.At("Bird"));
        Assert.Equal(1, Bullet.playedChance);
        Assert.False(game["extraPlayer3"].renderer.enabled);

        // A shot still going at 15 s ends by itself, and its prompt goes with it: a later tap
        // counts no shot that was never played.
        game.Do("drag Bird -2 0", "run 15.2");
        Assert.Equal(Vector3.zero, game.At("Bird"));
        Assert.Equal(2, Bullet.playedChance);
        Assert.False(game.Drawn("TapNextText"));
        game.Do("click 500 300");
        Assert.Equal(2, Bullet.playedChance);
        Assert.False(game["extraPlayer2"].renderer.enabled);

        game.Do("drag Bird -2 0", "run 7.9");
        Assert.False(game.Drawn("fastForwardBtn"));
        game.Do("run 0.2");
        // The fast-forward button shows after eight seconds, drawn at (15, 690); a click at 40 720
        // lands on it and ends the shot.
        Assert.True(game.Drawn("fastForwardBtn", 15, 690));
        game.Do("click 40 720", "run 0.1");
        Assert.Equal(3, Bullet.playedChance);
        Assert.False(game["extraPlayer1"].renderer.enabled);
    }

    [Fact]
    public void OnlyAPressWithinOneUnitDragsAndThePullIsClamped()
    {
        // Layout points 1.5 and 0.8 world units right of the bird (one unit is 38.4 px).
        var game = new Game("load Level2", "run 0.1", "click 185.6 614.4");
        Assert.False(Bullet.isPlaying);
        // Only the press 0.8 units away, within one unit of the bird, starts a shot.
        game.Do("click 158.72 614.4");
        Assert.True(Bullet.isPlaying);

        game = new Game("load Level2", "run 0.1", "drag Bird -5 0");
        // A pull of 5 units stops at 2.2, and the launch speed follows the clamped pull: 2.2 × 800
        // / 60 ≈ 29.33.
        Assert.Equal(-2.2f, game.At("Bird").x, 3);
        Assert.Equal(2.2f * 800 / 60, game["Bird"].rigidbody.velocity.x, 2);
    }

    [Fact]
    public void FlappyHitByBirdOrObstacleScoresAndTheCountUpSavesAHigherScore()
    {
        var game = new Game("load Level2", "run 1", "hit Bird Flappy1");
        // A Flappy hit by the bird scores about 4999, and one hit by Obstacle scores the same,
        // about 9998 together.
        Assert.InRange(Bullet.totalScore, 4998.9f, 4999.1f);
        game.Do("run 0.1", "hit Obstacle Flappy2", "run 3");
        Assert.Null(game["Flappy1"]);
        Assert.Null(game["Flappy2"]);
        Assert.Equal(2, Bullet.scoreObjects);
        Assert.InRange(Bullet.totalScore, 9997.9f, 9998.1f);
        var shown = int.Parse(game.Label(891, 30));
        // The number shown after three seconds may pass the total by up to 100, and that shown
        // number is the one saved.
        Assert.InRange(shown, 9997, 9998 + 100);
        Assert.Equal(shown, PlayerPrefs.GetInt("Player Score"));

        game = new Game();
        // A saved Player Score of 20000 outranks 4999, so the label shows the new score but the
        // saved value stays.
        PlayerPrefs.SetInt("Player Score", 20000);
        game.Do("load Level2", "run 1", "hit Bird Flappy1", "run 3");
        Assert.Equal("4999", game.Label(891, 30));
        Assert.Equal(20000, PlayerPrefs.GetInt("Player Score"));
    }

    /// <summary>
    /// Breaks the cage with the bird, puts the egg in the nest, and waits four seconds for the
    /// cleared screen and its count-up.
    /// </summary>
    static void Win(Game game)
    {
        game.Do("run 0.5", "drag Bird -2 0", "hit Bird Cage", "run 1", "hit Egg Nest", "run 4");
    }

    /// <summary>A shot that hits this part of the cage: the base goes, the egg falls, the cage stops.</summary>
    static Game BreakCage(string level, string part)
    {
        var game = new Game("load " + level, "run 0.5", "drag Bird -2 0", "hit Bird " + part, "run 0.5");
        var cage = game.At("MainCage").x;
        Assert.Null(game["Cagebase"]);
        // Half a second after the hit the egg has fallen below y 8, and from then on the cage's x
        // stays put.
        Assert.True(game.At("Egg").y < 8);
        game.Do("run 0.5");
        Assert.Equal(cage, game.At("MainCage").x);
        return game;
    }

    [Fact]
    public void EggInTheNestClearsTheLevelSavesItAndItsButtonsLeadOn()
    {
        var game = BreakCage("Level15", "Cage").Do("hit Egg Nest");
        // The egg reaching the nest scores about 4998; the cleared screen comes two seconds later
        // and stops time.
        Assert.InRange(Bullet.totalScore, 4997, 4999);
        game.Do("run 1.9");
        Assert.False(game.Drawn("levelCleared"));
        game.Do("run 0.2");
        Assert.True(game.Drawn("levelCleared"));
        Assert.Equal(0, Time.timeScale);
        game.Do("run 2");
        Assert.Equal(game.Label(535, 425), game.Label(535, 375));
        Assert.Equal(PlayerPrefs.GetInt("Player Score").ToString(), game.Label(535, 425));
        Assert.True(game.Drawn("NewText"));
        Assert.True(game.Drawn("Star3", 373, 239));
        Assert.Single(game.Lines("sound levelClearedSound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level15Cleared"));
        // Level15Cleared is set, but the stars value saved is zero because no shot had been
        // counted yet, even though Star3 is drawn.
        Assert.Equal(0, PlayerPrefs.GetInt("Level15 Stars"));

        game.Do("click 600 610");
        // Next from Level15 loads Level1, whose instructions need the tap at 500 300 before
        // shooting.
        Assert.Equal("Level1", game.Scene);
        game.Do("run 0.1", "click 500 300");
        // Two shots spent before winning save 2 as Level1 Stars and draw Star2.
        for (var shot = 0; shot < 2; shot++) game.Do("drag Bird -2 0", "run 2.1", "click 500 300");
        Win(game);
        Assert.True(game.Drawn("Star2", 373, 239));
        Assert.Equal(2, PlayerPrefs.GetInt("Level1 Stars"));
        game.Do("click 500 610");
        Assert.Equal("Level1", game.Scene);
        game.Do("run 0.1", "click 500 300");
        Win(game);
        // Going home and then tapping empty space opens the level picker, where level2 now shows
        // because Level1 was cleared.
        game.Do("click 400 610", "click 500 300");
        Assert.Equal("Level_Home", game.Scene);
        Assert.True(game.Drawn("level2"));
    }

    [Fact]
    public void HittingTheCageBaseAlsoBreaksTheCage()
    {
        BreakCage("Level2", "Cagebase");
    }

    [Fact]
    public void BrokenEggOrFourthSpentShotFailsTheLevel()
    {
        var game = new Game("load Level2", "run 0.5", "hit Egg Ground");
        // The egg striking the ground swaps it for the Omlete sprite; the failed screen follows
        // two seconds later and plays its sound once.
        Assert.True(game["Omlete"].renderer.enabled);
        Assert.False(game["Egg"].renderer.enabled);
        game.Do("run 1.9");
        Assert.False(game.Drawn("levelFailed"));
        game.Do("run 0.2");
        Assert.True(game.Drawn("levelFailed"));
        Assert.Single(game.Lines("sound levelFailedSound"));
        game.Do("click 550 610", "run 0.5");
        Assert.Equal("Level2", game.Scene);
        Assert.False(game.Drawn("levelFailed"));

        // Four ended shots use every try, and 2.1 s later the fail screen shows with the bird
        // hidden; its 450 610 button goes home.
        for (var shot = 0; shot < 4; shot++) game.Do("drag Bird -2 0", "run 2.1", "click 500 300");
        Assert.Equal(4, Bullet.playedChance);
        game.Do("run 2.1");
        Assert.True(game.Drawn("levelFailed"));
        Assert.False(game["Bird"].renderer.enabled);
        game.Do("click 450 610");
        Assert.Equal("Level_Home", game.Scene);
    }

    [Fact]
    public void PauseFreezesAndItsMenuResumesRestartsOrGoesHome()
    {
        // The shot ended by its tap makes playedChance 1 before pausing, so the restart can be
        // seen to clear it.
        var game = new Game("load Level2", "run 1", "hit Bird Flappy1", "drag Bird -2 0", "run 2.1", "click 500 300");
        Assert.Equal(1, Bullet.playedChance);
        game.Do("click 40 40");
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.Drawn("pauseMenu"));
        var cage = game.At("MainCage").x;
        // While paused, the cage does not move.
        game.Do("run 1");
        Assert.Equal(cage, game.At("MainCage").x);
        game.Do("click 400 380", "run 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(game.Drawn("pauseMenu"));

        game.Do("click 40 40", "click 500 380");
        Assert.Equal("Level2", game.Scene);
        Assert.Equal(0, Bullet.totalScore);
        Assert.Equal(0, Bullet.playedChance);
        game.Do("run 1");
        Assert.True(game["extraPlayer3"].renderer.enabled);
        Assert.NotNull(game["Flappy1"]);
        // After the restart, the spare sprite, Flappy1 and the cage's motion are all back.
        Assert.NotEqual(25, game.At("MainCage").x);

        game.Do("click 40 40", "click 600 380");
        Assert.Equal("Level_Home", game.Scene);
    }

    [Fact]
    public void RestartWhileTheCageMovesLeftLeavesItMoving()
    {
        var game = new Game("load Level2");
        // Runs half seconds, at most 20 s, until Bullet.moveLeft is set; the restart must still
        // leave the cage moving from there.
        for (var i = 0; i < 40 && !Bullet.moveLeft; i++) game.Do("run 0.5");
        Assert.True(Bullet.moveLeft);
        game.Do("click 40 40", "click 500 380", "run 1");
        Assert.NotEqual(25, game.At("MainCage").x);
    }

    [Fact]
    public void CameraEasesPansByItsArrowsAndFollowsTheShotPastTheMiddleWall()
    {
        // Target1 starts pulling only one second in.
        var game = new Game("load Level2", "click 950 700", "run 0.8");
        Assert.True(game.At("Main Camera").x > 50);

        game = new Game("load Level2", "run 0.1");
        game.AssertArrowsPan(690);
        game.Do("drag Bird -2 0", "run 0.5");
        // Right after a shot the camera is near x 10; once the bird hits middlewall it follows to
        // between 50 and 65.
        Assert.InRange(game.At("Main Camera").x, 9.9f, 10.1f);
        game.Do("hit Bird middlewall", "run 2");
        Assert.InRange(game.At("Main Camera").x, 50, 65);
    }

    [Fact]
    public void BannerHidesInAShotAndEverySixthLevelStartShowsTheInterstitial()
    {
        var game = new Game("load Level2", "run 0.1");
        Assert.False(game["InterstitialAd"].active);
        game.Do("drag Bird -2 0", "run 1.9");
        Assert.True(game["BannerAd"].active);
        game.Do("run 0.2");
        // The banner hides while the tap prompt is up and returns after the tap.
        Assert.False(game["BannerAd"].active);
        game.Do("click 500 300");
        Assert.True(game["BannerAd"].active);

        for (var start = 1; start <= 6; start++)
        {
            // Each load counts one start in Playedtimes. Only the sixth shows the interstitial,
            // and the banner stays on through each fail screen.
            if (start > 1) game.Do("load Level2", "run 0.1");
            game.Do("hit Egg Ground", "run 2.1");
            Assert.Equal(start, PlayerPrefs.GetInt("Playedtimes"));
            Assert.Equal(start == 6, game["InterstitialAd"].active);
            Assert.True(game["BannerAd"].active);
        }
    }

    [Fact]
    public void CloudDriftsRightAndWrapsBackAtANewHeight()
    {
        var game = new Game("load Level2", "run 0.1");
        var start = game.At("Cloud").x;
        game.Do("run 1");
        Assert.True(game.At("Cloud").x > start);
        game.Do("run 5");
        // By 6.1 s the cloud has wrapped to an x between -20 and -15, at a height between 10 and
        // 20.
        Assert.InRange(game.At("Cloud").x, -20, -15);
        Assert.InRange(game.At("Cloud").y, 10, 20);
    }
}
