// The engine's part: builds the level, sends the engine's messages, feeds the player's moves, shows the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Awake and Start have already run when the constructor returns, so the first printout shows the
// starting labels.
var level = new Level();
Console.WriteLine(level);
// Reads one command per line until end of input or until a script calls Application.Quit, printing
// the level after each line.
for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null; Console.WriteLine(level))
{
    // The appended empty word means a blank line still yields words[0], which matches no command,
    // and hit or click with no argument passes an empty name.
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Append("").ToArray();
    // Invariant culture makes a value such as 0.5 parse with a dot whatever the machine's locale.
    if (words[0] == "axis") Input.axes[words[1]] = float.Parse(words[2], CultureInfo.InvariantCulture);
    if (words[0] == "wait") level.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
    if (words[0] == "hit") level.Hit(words[1]);
    if (words[0] == "click") level.menu.SendMessage(words[1]);
}

public class Level
{
    public readonly GameObject ball = new("ball"), menu = new("menu button");
    /// <summary>
    /// Each target's tag equals its name, which is what Hit matches on.
    /// </summary>
    public readonly GameObject[] targets = new[] { "Paddle", "Brick1", "Brick2", "Brick3", "DeadZone", "MegaFloor" }
        .Select(tag => new GameObject(tag) { tag = tag }).ToArray();
    public GameObject paddle => targets[0];
    public readonly Ball game;

    public Level()
    {
        // Hit passes a target's Collider, so each target needs one.
        foreach (var target in targets) target.AddComponent<Collider>();
        ball.AddComponent<Rigidbody>();
        game = ball.AddComponent<Ball>();
        (game.timeText, game.scoreDisplayer, game.livesText) = (new Text(), new Text(), new Text());
        game.winDisplay = new("winDisplay") { activeSelf = false };
        game.loseDisplay = new("loseDisplay") { activeSelf = false };
        game.levelUp = new("levelUp") { activeSelf = false };
        game.megaLoss = new("megaLoss") { activeSelf = false };
        (game.cheater, game.DeadZone) = (new("cheater"), targets[4]);
        (game.currentTime, game.maxScore, game.speed, game.bounceForce) = (0, 3, 10, 100);
        paddle.AddComponent<Rigidbody>();
        paddle.AddComponent<Paddle>().paddleSpeed = 10;
        menu.AddComponent<Buttons>();
        // Fields are set first, as the Inspector would, then Awake runs before Start, matching the
        // engine's order.
        Send("Awake");
        Send("Start");
    }

    void Send(string message)
    {
        // Only ball, paddle and menu get these messages, since the other targets carry just a
        // Collider.
        foreach (var script in new[] { ball, paddle, menu }) script.SendMessage(message);
    }

    // Runs that many seconds of fixed steps: FixedUpdate, then Update, then the clock moves on.
    public void Wait(float seconds)
    {
        // Rounding turns a float ratio like 1 / 0.02 into a whole 50 steps, and a time under half
        // a step runs none.
        for (var steps = MathF.Round(seconds / Time.fixedDeltaTime); steps > 0; steps--)
        {
            Send("FixedUpdate");
            Send("Update");
            Time.Step();
        }
    }

    // The ball touches the shown object with that tag, if there is one.
    public void Hit(string tag)
    {
        // Inactive targets are skipped, so a brick that has been hidden cannot be hit again.
        var target = targets.FirstOrDefault(t => t.tag == tag && t.activeSelf);
        if (target != null) ball.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
    }

    public override string ToString() =>
        $"{game.timeText.text} | {game.livesText.text} | {game.scoreDisplayer.text} | shown: {Names(o => o.activeSelf, game.winDisplay, game.loseDisplay, game.levelUp, game.megaLoss, game.cheater)}\n" +
        $"velocity: ball {ball.GetComponent<Rigidbody>().velocity}, paddle {paddle.GetComponent<Rigidbody>().velocity}\n" +
        $"sounds played: {Names(o => o.GetComponent<AudioSource>().isPlaying, paddle, menu)} | scene: {Application.loadedLevelName} | quit: {Application.hasQuit}";

    /// <summary>
    /// Joins the names of the objects that pass the filter, for example "winDisplay, levelUp".
    /// </summary>
    static string Names(Func<GameObject, bool> which, params GameObject[] objects) => string.Join(", ", objects.Where(which).Select(o => o.name));
}
