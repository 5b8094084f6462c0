/*
 * Plays a level scene under the Level2 script through Game's command strings and checks its
 * statics, saved PlayerPrefs and drawn GUI. A try is counted when the bird hits a wall, or about
 * two seconds after it comes to rest. The clear and fail screens appear two seconds after their
 * cause, and buttons along y 610 or y 380 choose what loads next.
 */
using UnityEngine;
using Xunit;

/// <summary>A level with the Level2 projectile script.</summary>
public class BoxLevelTests
{
    [Fact]
    public void PressOnTheProjectileDragsItAndARestOrALongPullLaunchesIt()
    {
        var game = new Game("load Level4 Level2", "run 0.5", "click 500 300");
        Assert.False(Level2.isPlaying);
        // A pull of (-3, -1) launches at (45, 15): fifteen units of speed per unit of pull,
        // pointing away from the drag.
        game.Do("drag Bird -3 -1");
        Assert.True(Level2.isPlaying);
        Assert.Equal(45, game["Bird"].rigidbody.velocity.x, 1);
        Assert.Equal(15, game["Bird"].rigidbody.velocity.y, 1);
        game.Do("run 1.6");
        // The 1.6 s of rest wait end the try: the bird goes back to the origin, the count becomes
        // 1 and the third spare-bird sprite hides.
        Assert.Equal(Vector3.zero, game.At("Bird"));
        Assert.Equal(1, Level2.playedChance);
        Assert.False(game["extraPlayer3"].renderer.enabled);

        // Past 4 units from the grab point it flies from there, not from where the mouse ends.
        game.Do("drag Bird 0 8");
        Assert.True(Level2.isPlaying);
        Assert.True(game.At("Bird").y < 4.8f);
        // A pull held at four units, at fifteen per unit, gives 60 downward, so the speed passes
        // -50.
        Assert.True(game["Bird"].rigidbody.velocity.y < -50);
        game.Do("hit Bird sidewall", "run 0.1");
        Assert.Equal(2, Level2.playedChance);
        Assert.False(game["extraPlayer2"].renderer.enabled);

        // Touching the Ground starts the rest wait: the count is still 2 at 1.9 s and turns 3 at
        // 2.1 s.
        game.Do("drag Bird -2 0", "hit Bird Ground", "run 1.9");
        Assert.Equal(2, Level2.playedChance);
        game.Do("run 0.2");
        Assert.Equal(3, Level2.playedChance);
        Assert.False(game["extraPlayer1"].renderer.enabled);

        // A try reset at a wall while resting is not counted again by its rest's wait.
        game.Do("drag Bird -2 0", "hit Bird Ground", "run 1", "hit Bird sidewall", "run 1.1");
        // Only the wall reset is counted, so four tries, not five.
        Assert.Equal(4, Level2.playedChance);
    }

    /// <summary>
    /// Scores Box and then Flappy1, and waits past the two-second delay so the cleared screen is
    /// showing.
    /// </summary>
    static void Win(Game game)
    {
        game.Do("run 0.5", "drag Bird -2 0", "hit Bird Box", "run 0.1", "hit Bird Flappy1", "run 2.2");
    }

    [Fact]
    public void TwoScoredObjectsClearTheLevelAndFourEmptyTriesFailIt()
    {
        var game = new Game("load Level4 Level2", "run 0.5", "drag Bird -2 0", "hit Bird Box");
        Assert.Equal(1, Level2.scoreObjects);
        Assert.Equal("box4", game["Bird"].renderer.material.name);
        Assert.InRange(Level2.totalScore, 4999.3f, 4999.5f);
        game.Do("run 0.1", "hit Bird Flappy1", "run 1.9");
        Assert.Null(game["Box"]);
        Assert.Null(game["Flappy1"]);
        Assert.Equal(2, Level2.scoreObjects);
        Assert.False(game.Drawn("levelCleared"));
        game.Do("run 0.2");
        Assert.True(game.Drawn("levelCleared"));
        game.Do("run 2");
        // After the count-up, the two score labels on the cleared screen show the same number.
        Assert.Equal(game.Label(535, 425), game.Label(535, 375));
        Assert.True(game.Drawn("Star3", 373, 239));
        // The saved stars value equals the tries counted at the clear.
        Assert.Equal(Level2.playedChance, PlayerPrefs.GetInt("Level1 Stars"));

        game = new Game("load Level4 Level2", "run 0.5");
        for (var tries = 0; tries < 4; tries++) game.Do("drag Bird -2 0", "hit Bird sidewall", "run 0.1");
        Assert.Equal(4, Level2.playedChance);
        game.Do("run 2.1");
        Assert.True(game.Drawn("levelFailed"));
        Assert.False(game["Bird"].renderer.enabled);
        game.Do("click 550 610", "run 0.1");
        Assert.Equal("Level4", game.Scene);
        Assert.False(game.Drawn("levelFailed"));
    }

    [Fact]
    public void ClearedScreenGoesHomeReplaysOrLoadsTheNextLevel()
    {
        var game = new Game("load Level4 Level2");
        Win(game);
        // On the cleared screen the 600 button loads Level2 here, 500 replays with scoreObjects
        // back at zero, and 400 goes home.
        game.Do("click 600 610");
        Assert.Equal("Level2", game.Scene);
        Win(game);
        game.Do("click 500 610");
        Assert.Equal("Level2", game.Scene);
        Assert.Equal(0, Level2.scoreObjects);
        Win(game);
        game.Do("click 400 610");
        Assert.Equal("Level_Home", game.Scene);
    }

    [Fact]
    public void PauseMenuAndCameraArrowsWork()
    {
        var game = new Game("load Level4 Level2", "run 1", "drag Bird -2 0", "hit Bird Box", "click 40 40");
        // The 40 40 corner button pauses with timeScale at zero. 400 380 resumes, 500 380 restarts
        // with score, tries and Box restored, and 600 380 goes home.
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.Drawn("pauseMenu"));
        game.Do("click 400 380", "run 0.1");
        Assert.Equal(1, Time.timeScale);
        game.Do("click 40 40", "click 500 380", "run 2.5");
        Assert.Equal(0, Level2.totalScore);
        Assert.Equal(0, Level2.playedChance);
        Assert.NotNull(game["Box"]);

        // The arrows in this level sit at y 685.
        game.AssertArrowsPan(685);
        game.Do("click 40 40", "click 600 380");
        Assert.Equal("Level_Home", game.Scene);
    }
}
