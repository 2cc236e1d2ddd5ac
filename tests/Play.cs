using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game started at a scene and played through the example's commands.</summary>
public class Play
{
    readonly StringWriter log = new StringWriter();

    public Play(int scene)
    {
        Host.Out = log;
        Program.Start(scene);
    }

    /// <summary>Runs the commands and returns what the game printed meanwhile.</summary>
    public string Do(params string[] commands)
    {
        int from = log.GetStringBuilder().Length;
        foreach (var c in commands) Program.Command(c);
        return log.ToString().Substring(from);
    }

    /// <summary>Lets frames pass until the game prints the text, at most the seconds given.</summary>
    public string Until(string text, float seconds)
    {
        string got = "";
        for (int i = 0; i < seconds / Host.FrameTime && !got.Contains(text); i++) got += Do("wait 0.02");
        return got;
    }

    public GameObject Obj(string name) => Program.Find(name);
    public T Get<T>(string name) => Program.Find(name).GetComponent<T>();
}
