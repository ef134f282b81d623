/*
 * Drives the game from standard input: the scenes are registered, the menu is loaded and one frame
 * is stepped, then each line's words go to Run, which loads a scene, steps frames with inputs
 * held, calls a method by reflection or prints an object. After every command, ShowChangedTexts
 * prints the Text components whose text changed. A failing command is reported and the loop goes
 * on with the next line.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The start: does the host's part of the engine. It loads the first scene, runs frames at 1/60 s
/// and feeds the commands typed on standard input, one a line.
/// </summary>
public static class Program
{
    const float FrameTime = 1 / 60f;
    /// <summary>
    /// The text last printed for each Text component, so that only changes are printed.
    /// </summary>
    static readonly Dictionary<Text, string> shownTexts = new Dictionary<Text, string>();

    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel("MenuChooseCourse");
        // One frame is stepped first so that behaviours run Start, and texts they set there are
        // printed before the first command.
        Engine.Step(FrameTime);
        ShowChangedTexts();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A blank line gives no words, which Run ignores.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Run(words);
            }
            catch (Exception error)
            {
                // MethodInfo.Invoke wraps an exception thrown inside the called method in a
                // TargetInvocationException, so the inner one carries the useful message.
                Console.WriteLine("cannot run '" + line + "': " + (error.InnerException ?? error).Message);
            }
            ShowChangedTexts();
        }
        // The engine saves PlayerPrefs on quit.
        PlayerPrefs.Save();
    }

    static void Run(string[] words)
    {
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "load":
                Application.LoadLevel(words[1]);
                break;
            case "frames":
                // For example "frames 30 Horizontal=-1 Jump" holds the Horizontal axis at -1 and
                // the Jump button through 30 frames.
                Frames(int.Parse(words[1]), words.Skip(2).ToArray());
                break;
            case "click":
                Click(Find(words[1]), words[2].Split('.'), words.Skip(3).ToArray());
                break;
            case "show":
                Show(Find(words[1]));
                break;
            default:
                throw new ArgumentException("commands are load, frames, click and show");
        }
    }

    /// <summary>
    /// Holds the axes (AXIS=VALUE) and buttons given for that many frames, then lets them go.
    /// </summary>
    static void Frames(int count, string[] inputs)
    {
        Hold(inputs, true);
        for (int i = 0; i < count; i++)
            Engine.Step(FrameTime);
        // Axes go back to 0 afterwards, not to any value they held before.
        Hold(inputs, false);
    }

    static void Hold(string[] inputs, bool held)
    {
        foreach (string input in inputs)
        {
            string[] axis = input.Split('=');
            // A word with exactly one '=' is an axis; anything else, such as "A=1=2", is taken
            // whole as a button name.
            if (axis.Length == 2)
                CrossPlatformInputManager.SetAxis(axis[0], held ? float.Parse(axis[1], CultureInfo.InvariantCulture) : 0);
            else
                CrossPlatformInputManager.SetButton(input, held);
        }
    }

    static GameObject Find(string name)
    {
        // When names repeat, the earliest object in Engine.objects wins, inactive ones included.
        return Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
    }

    /// <summary>
    /// Calls a public method of a component (or, as "GameObject", of the object itself), as a UI
    /// button does.
    /// </summary>
    static void Click(GameObject gameObject, string[] target, string[] arguments)
    {
        object component = target[0] == "GameObject" ? gameObject
            : gameObject.GetComponents<Component>().First(c => c.GetType().Name == target[0]);
        // Overloads are told apart only by argument count, and the first match wins.
        MethodInfo method = component.GetType().GetMethods()
            .First(m => m.Name == target[1] && m.GetParameters().Length == arguments.Length);
        // Each word is converted to its parameter's type with the invariant culture, so "0.5"
        // reads as a float whatever the machine's locale; a type that Convert cannot reach throws.
        object result = method.Invoke(component, method.GetParameters()
            .Select((p, i) => Convert.ChangeType(arguments[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        if (method.ReturnType != typeof(void))
            Console.WriteLine(target[1] + " returned " + Format(result));
    }

    static void Show(GameObject gameObject)
    {
        Console.WriteLine(gameObject.name + ": " + (gameObject.activeSelf ? "active" : "inactive") + " at " + gameObject.transform.position);
        // Transform is skipped, since its position is already printed on the line above.
        foreach (Component component in gameObject.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            FieldInfo[] fields = component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
            Console.WriteLine("  " + component.GetType().Name + ": "
                + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(component)))));
        }
    }

    static string Format(object value)
    {
        if (value is UnityEngine.Object unityObject)
            return unityObject == null ? "null" : unityObject.name;
        // Strings are enumerable but excluded here, so they print whole rather than as characters;
        // arrays and lists print as [a, b], with each item formatted the same way.
        if (value is IEnumerable items && !(value is string))
            return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
        return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "null";
    }

    static void ShowChangedTexts()
    {
        foreach (Text text in Engine.objects.SelectMany(o => o.GetComponents<Text>()))
        {
            string shown;
            // A Text not yet seen counts as having shown "", so one that starts empty or null
            // prints nothing.
            if ((shownTexts.TryGetValue(text, out shown) ? shown : "") != (text.text ?? ""))
                Console.WriteLine("[" + text.name + "] " + text.text);
            shownTexts[text] = text.text ?? "";
        }
    }
}
