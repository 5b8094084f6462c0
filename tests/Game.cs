using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the game in the example host, driven by the example's commands.</summary>
public class Game
{
    public readonly StringWriter Output = new StringWriter();
    readonly Host host;

    /// <summary>The scripts' statics as a new run of the app has them, read before any test plays.</summary>
    static readonly Dictionary<FieldInfo, object> firstValues = typeof(Bullet).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));

    public Game(params string[] commands)
    {
        foreach (var first in firstValues) first.Key.SetValue(null, first.Value);
        host = new Host(Output);
        Do(commands);
    }

    public Game Do(params string[] commands)
    {
        foreach (var command in commands) host.Run(command);
        return this;
    }

    public string Scene { get { return Engine.BuildList[Application.loadedLevel]; } }

    public GameObject this[string name] { get { return Engine.Objects.FirstOrDefault(o => o.name == name); } }

    public Vector3 At(string name) { return this[name].transform.position; }

    /// <summary>Whether the last GUI pass drew this texture or text (at this rect's corner, when given).</summary>
    public bool Drawn(string what, float x = -1, float y = -1)
    {
        return Engine.Drawn.Any(d => d.what == what && (x < 0 || (d.rect.x == x && d.rect.y == y)));
    }

    /// <summary>The text of the label that the last GUI pass drew at this corner.</summary>
    public string Label(float x, float y) { return Engine.Drawn.First(d => d.kind == "label" && d.rect.x == x && d.rect.y == y).what; }

    /// <summary>From the start position: the right arrow at (934, arrowY) pans out to Target2, then
    /// the left arrow brings it back.</summary>
    public void AssertArrowsPan(float arrowY)
    {
        Assert.True(Drawn("rightArrow", 934, arrowY));
        Do("click 950 700", "run 5");
        Assert.InRange(At("Main Camera").x, 59.9f, 60);
        Assert.True(Drawn("leftArrow", 934, arrowY));
        Do("click 950 700", "run 5");
        Assert.InRange(At("Main Camera").x, 9.9f, 10.5f);
        Assert.True(Drawn("rightArrow", 934, arrowY));
    }

    public bool Printed(string line) { return Lines(line).Contains(line); }

    /// <summary>The output lines that start with this text.</summary>
    public string[] Lines(string start) { return Output.ToString().Split('\n').Select(l => l.TrimEnd()).Where(l => l.StartsWith(start)).ToArray(); }
}
