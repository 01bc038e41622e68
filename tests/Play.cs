using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is global: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with nothing stored, then plays through the host's commands.</summary>
public abstract class Play
{
    protected Play() => PlayerPrefs.DeleteAll();

    /// <summary>What the host printed for these commands, typed from its start in the given scene.</summary>
    protected static string From(string scene, params string[] commands)
    {
        StringWriter output = new StringWriter();
        Host.Run(new StringReader(string.Join("\n", commands)), output, scene);
        return output.ToString();
    }

    /// <summary>The last line that shows the named object.</summary>
    protected static string Shown(string output, string name) =>
        output.Split('\n').Last(l => l.TrimStart().StartsWith(name + " at ")).Trim();

    /// <summary>The first number after the given text in a shown line.</summary>
    protected static float Number(string line, string after) =>
        float.Parse(Regex.Match(line, Regex.Escape(after) + @"(-?[\d.]+)").Groups[1].Value, CultureInfo.InvariantCulture);
}
