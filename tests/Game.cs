using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the game: every static of the game, its stand-ins and the start goes
/// back to its first value, so nothing is saved and nothing is loaded. Lines are played as a player
/// types them, and Play gives back what the game printed since the last call.
/// </summary>
public abstract class Game
{
    static readonly Dictionary<FieldInfo, object> first = FirstValues();
    readonly StringWriter output = new StringWriter();
    bool started;

    static Dictionary<FieldInfo, object> FirstValues()
    {
        var values = new Dictionary<FieldInfo, object>();
        foreach (var type in typeof(GameManager).Assembly.GetTypes().Concat(typeof(Player).Assembly.GetTypes()).Where(t => !t.ContainsGenericParameters))
        {
            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
            {
                values[field] = field.GetValue(null);
            }
        }
        return values;
    }

    protected Game()
    {
        foreach (var (field, value) in first)
        {
            // A list, a settings object or an ad singleton starts again as a new, empty one.
            bool shared = value is not null && value is not string && !value.GetType().IsValueType;
            field.SetValue(null, shared ? Activator.CreateInstance(value.GetType(), true) : value);
        }
        Console.SetOut(output);
    }

    protected static readonly string[] ToShop = { "wait 4", "press play" };
    protected static readonly string[] ToLevelSelect = { "wait 4", "press play", "press play0" };
    protected static readonly string[] Park = { "enter corner1", "enter corner2", "enter corner3", "enter corner4", "press park", "wait 5" };

    protected static string[] ToLevel(int level) => ToLevelSelect.Concat(Enumerable.Repeat("press right", level - 1))
        .Concat(new[] { "press level" + level, "press timed", "wait 2" }).ToArray();

    protected static string[] FirstLevel => ToLevel(1).Concat(new[] { "press ok", "press tutorialOk" }).ToArray();

    protected static int Ads(string text) => Regex.Matches(text, "^ad: ", RegexOptions.Multiline).Count;

    protected string Play(params string[] lines)
    {
        if (!started)
        {
            started = true;
            Player.Start();
        }
        foreach (var line in lines)
        {
            Player.Do(line);
        }
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }
}
