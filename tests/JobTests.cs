/*
 * Drives the game scripts through Level by setting axes, touching objects, clicking buttons and
 * stepping the clock, then checks labels, velocities, shown objects, sounds and scenes. Each test
 * gets a newly started Level, but Time, Input and Application are static and carry over unless
 * cleared.
 */
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's clock, input and scene, run one at a time.
public class JobTests
{
    readonly Level level = new();
    Ball game => level.game;
    Vector3 BallVelocity => level.ball.GetComponent<Rigidbody>().velocity;

    /// <summary>
    /// Axes set by an earlier test would otherwise still steer this one.
    /// </summary>
    public JobTests() => Input.axes.Clear();

    [Fact]
    public void ClockShowsOneBelowTheInspectorValueThenTicksEachSecond()
    {
        Assert.Equal("Time: -1", game.timeText.text);
        level.Wait(1);
        Assert.Equal("Time: 0", game.timeText.text);
    }

    [Fact]
    public void FixedStepShowsLabelsAndSteersTheBall()
    {
        (Input.axes["Horizontal"], Input.axes["Vertical"]) = (1, -0.5f);
        level.Wait(Time.fixedDeltaTime);
        Assert.Equal("Lives: 1 Score: 0/3", game.livesText.text + " " + game.scoreDisplayer.text);
        // Horizontal feeds x and Vertical feeds z, so (1, 0, -0.5) * 10 over one 0.02 step gives
        // velocity (0.2, 0, -0.1).
        Assert.Equal(new Vector3(1, 0, -0.5f) * 10 * Time.fixedDeltaTime, BallVelocity);
    }

    [Theory]
    [InlineData("Brick1", 0, -1, "Score: 1/3 Lives: 1")]
    [InlineData("Brick2", 0, 1, "Score: 1/3 Lives: 1")]
    [InlineData("Brick3", 1, 0, "Score: 1/3 Lives: 1")]
    [InlineData("DeadZone", 0, 1, "Score: 0/3 Lives: 0")]
    [InlineData("Paddle", 0, 1, "Score: 0/3 Lives: 1")]
    [InlineData("MegaFloor", 0, 0, "Score: 0/3 Lives: 0")]
    [InlineData("Wall", 0, 0, "Score: 0/3 Lives: 1")]
    public void TouchScoresOrTakesALifeAndPushesTheBall(string tag, float x, float z, string labels)
    {
        // The object sits outside Level's targets, so tags such as Wall can be touched and the
        // active check in Hit is bypassed.
        var target = new GameObject { tag = tag }.AddComponent<Collider>();
        level.ball.SendMessage("OnTriggerEnter", target);
        level.Wait(Time.fixedDeltaTime);
        // With bounceForce 100 over one step, Brick1 gives (0, 0, -2), while MegaFloor and Wall
        // leave the ball still because the axes are zero.
        Assert.Equal(new Vector3(x, 0, z) * 100 * Time.fixedDeltaTime, BallVelocity);
        Assert.Equal(labels, game.scoreDisplayer.text + " " + game.livesText.text);
        Assert.Equal(!tag.StartsWith("Brick"), target.gameObject.activeSelf);
        Assert.Equal(tag == "MegaFloor", game.megaLoss.activeSelf && !game.cheater.activeSelf);
    }

    [Theory]
    [InlineData(false, true)]
    [InlineData(true, true)]
    [InlineData(true, false)]
    public void WinOrLossStopsTheBallAndTheClock(bool lastLifeLost, bool maxScore)
    {
        if (maxScore) foreach (var brick in new[] { "Brick1", "Brick2", "Brick3" }) level.Hit(brick);
        if (lastLifeLost) level.Hit("DeadZone");
        level.Wait(Time.fixedDeltaTime);
        var time = game.timeText.text;
        // After the first step, 100 more steps must not change the clock label.
        level.Wait(2);
        Assert.Equal(time, game.timeText.text);
        Assert.Equal(0, game.speed);
        // When both happen, the data expects the win.
        Assert.Equal(maxScore, game.winDisplay.activeSelf && game.levelUp.activeSelf);
        Assert.Equal(!maxScore, game.loseDisplay.activeSelf);
    }

    [Fact]
    public void PaddlePlaysItsSoundAndMovesSidewaysOnly()
    {
        Assert.True(level.paddle.GetComponent<AudioSource>().isPlaying);
        (Input.axes["Horizontal"], Input.axes["Vertical"]) = (-1, 1);
        level.Wait(Time.fixedDeltaTime);
        // Vertical is 1, yet only x moves: -1 * paddleSpeed 10 over 0.02 gives (-0.2, 0, 0).
        Assert.Equal(new Vector3(-10, 0, 0) * Time.fixedDeltaTime, level.paddle.GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void ButtonsLoadTheirScenesPlayTheSoundAndQuit()
    {
        var sound = level.menu.GetComponent<AudioSource>();
        string Click(string button)
        {
            level.menu.SendMessage(button);
            return Application.loadedLevelName;
        }
        Assert.Equal("Main Menu", Click("returnToMenu"));
        Assert.True(sound.isPlaying);
        sound.isPlaying = false;
        Assert.Equal("Help Menu", Click("help"));
        Assert.True(sound.isPlaying);
        Assert.Equal("BreakOut Winner BreakOut", Click("start") + " " + Click("Victory") + " " + Click("restartButt"));
        // LVLn loads BreakOut n-1, so LVL2 gives BreakOut 1 and LVL10 gives BreakOut 9.
        for (int n = 2; n <= 10; n++) Assert.Equal("BreakOut " + (n - 1), Click("LVL" + n));
        Click("exit");
        Assert.True(Application.hasQuit);
    }
}
