using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with no saved values.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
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
