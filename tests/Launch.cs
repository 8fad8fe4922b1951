using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// One launch of the game as the start makes it (example/), from fresh static state, with what it prints captured.
public sealed class Launch
{
    public Host host;
    public string save;
    public string started;
    private StringWriter output = new StringWriter();
    private static Dictionary<FieldInfo, object> initial;

    public Launch(string save = null, bool touch = false, Action<Host> beforeStart = null)
    {
        Fresh();
        this.save = save ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".save");
        Console.SetOut(output);
        host = new Host(this.save, touch);
        if (beforeStart != null) beforeStart(host);
        started = Run("wait 1");
    }

    // Every static field of the game, the stand-ins and the start back to its value at the first launch.
    public static void Fresh()
    {
        if (initial == null)
        {
            initial = new[] { typeof(Gameplay), typeof(Engine), typeof(Host) }.SelectMany(t => t.Assembly.GetTypes())
                .Where(t => !t.IsGenericTypeDefinition && !t.Name.StartsWith("<"))
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
        }
        foreach (var field in initial)
        {
            var fresh = field.Value is ICollection && !(field.Value is Array);
            field.Key.SetValue(null, fresh ? Activator.CreateInstance(field.Value.GetType()) : field.Value);
        }
    }

    // Runs the start's commands and answers what they printed.
    public string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (var command in commands) host.Run(command);
        return output.ToString();
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    // A pointer (or finger) held on a place for one frame.
    public void Hold(Vector3 at, bool down, TouchPhase phase)
    {
        Input.mousePosition = at;
        Input.mouseHeld = true;
        Input.mouseDown = down;
        Input.touches = new[] { new Touch { position = at, phase = phase } };
        host.Frames(1);
    }
}
