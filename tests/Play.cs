using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state (PlayerPrefs, instances, timeScale): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from empty PlayerPrefs and plays the scenes the example builds, by its commands.</summary>
public abstract class Play
{
    protected readonly StringWriter Log = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        UIController.taskBtnCounter = 0;
        Console.SetError(Log);
        Scenes.Register();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            var output = new StringWriter();
            Commands.Run(command, output);
            Assert.DoesNotContain("error", output.ToString());
        }
    }

    protected static GameObject Go(string name) => Host.Find(name);
    protected static bool On(string name) => Host.Find(name).activeInHierarchy;
    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static string Sprite(string name) => Get<Image>(name).sprite.name;
    protected static int Count(string name) => Host.Objects.Count(o => o.name == name);
}
