// The start: does the host's part for the game's scripts. It builds the scene, runs the engine
// stand-in's frames at 30 per second, and turns each typed line into the tap that NGUI would
// deliver: `<object> <Method> [argument]`, or `wait <seconds>` to run frames for that long.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public const float FrameLength = 1f / 30f;

    public static void Main()
    {
        Scene.Build ();
        Engine.RunFrame (FrameLength);
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine ()) != null)
        {
            try
            {
                Execute (line);
            } catch (Exception e)
            {
                Console.WriteLine ("error: " + e.Message);
            }
        }
    }

    /// <summary>
    /// Runs one typed line, then one frame.
    /// </summary>
    public static void Execute(string line)
    {
        string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words [0] == "wait")
        {
            for (int frames = (int)Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / FrameLength); frames > 0; frames--)
            {
                Engine.RunFrame (FrameLength);
            }
        } else if (words.Length == 2 || words.Length == 3)
        {
            Tap (words [0], words [1], words.Length == 3 ? words [2] : null);
        } else if (words.Length > 0)
        {
            Console.WriteLine ("type `<object> <Method> [argument]` or `wait <seconds>`");
        }
        Engine.RunFrame (FrameLength);
    }

    /// <summary>
    /// Sends the message to the shown object of that name, with the argument turned into the type of
    /// the method's parameter.
    /// </summary>
    static void Tap(string objectName, string methodName, string argument)
    {
        GameObject target = GameObject.Find (objectName);
        MethodInfo method = null;
        foreach (MonoBehaviour component in target == null ? new MonoBehaviour[0] : target.GetComponents<MonoBehaviour> ())
        {
            method = method ?? component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        if (method == null)
        {
            Console.WriteLine (target == null ? "no object " + objectName + " is shown" : objectName + " has no method " + methodName);
            return;
        }
        object value = null;
        if (argument != null && method.GetParameters ().Length == 1)
        {
            Type type = method.GetParameters () [0].ParameterType;
            value = type.IsEnum ? Enum.Parse (type, argument, true) : Convert.ChangeType (argument, type, CultureInfo.InvariantCulture);
        }
        target.SendMessage (methodName, value);
    }
}
