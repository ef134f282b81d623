using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with no saved values, the unbought version and the start's
/// scenes to load.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        XPSettings.isBoughtVersion = false;
        ADCAdManager.videoAvailable = true;
        Scenes.Register();
    }

    protected static T Find<T>(string name) where T : class
    {
        return Engine.objects.First(o => o.name == name).GetComponent<T>();
    }

    protected static void Hold(string axis, float value, int frames)
    {
        CrossPlatformInputManager.SetAxis(axis, value);
        Frames(frames);
        CrossPlatformInputManager.SetAxis(axis, 0);
    }

    protected static void Press(string button)
    {
        CrossPlatformInputManager.SetButton(button, true);
        Frames(1);
        CrossPlatformInputManager.SetButton(button, false);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Step(1 / 60f);
    }

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
