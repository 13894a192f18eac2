// The host's commands, one a line: frames with inputs held, contacts, messages, dropdown picks,
// placing objects, scene loads, and a print of what the scripts show.
using System;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Splits on spaces, so a name holding a space can't be given; returns the text to print, ""
    /// when there is none, and throws on an unknown command. A blank line or one starting with #
    /// does nothing.
    /// </summary>
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return "";
        switch (words[0])
        {
            case "frames":
                // Inputs are reset on each frames command, so any key not listed is released;
                // "frames 30 W Mouse0 MouseX=0.5" holds W and mouse button 0 with the mouse axis
                // at 0.5 for 30 frames.
                Engine.held.Clear();
                Engine.mouseX = 0;
                for (int i = 2; i < words.Length; i++)
                {
                    if (words[i].StartsWith("MouseX="))
                        Engine.mouseX = Number(words[i].Substring(7));
                    else
                        Engine.held.Add(words[i]);
                }
                // Stops early once the game has quit; a count of zero or less runs no frame.
                for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--)
                    Engine.Frame();
                return "";
            case "enter":
            case "exit":
                Collider first = Find(words[1]).GetComponent<Collider>(), second = Find(words[2]).GetComponent<Collider>();
                // Only entering is refused when either collider is disabled; an exit is delivered
                // regardless.
                if (words[0] == "enter" && !(first.enabled && second.enabled))
                    return "no contact: a disabled collider touches nothing";
                var message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                // Each side gets the message with the other's collider as its argument.
                Engine.Send(first.gameObject, message, second);
                Engine.Send(second.gameObject, message, first);
                return "";
            case "send":
                return Engine.Send(Find(words[1]), words[2]) ? "" : "no script of " + words[1] + " has " + words[2];
            case "pick":
                // Only stores the picked index; no method is called on the object.
                Find(words[1]).GetComponent<TMP_Dropdown>().value = int.Parse(words[2]);
                return "";
            case "move":
                Find(words[1]).transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                return "";
            case "scene":
                // Load calls Engine.build, so it must be set first.
                Engine.build = Scenes.Build;
                Engine.Load(int.Parse(words[1]));
                return "";
            case "print":
                return Print();
        }
        throw new ArgumentException("unknown command " + words[0]);
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any system locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);

    static string Print()
    {
        var lines = new List<string>
        {
            FormattableString.Invariant($"scene {Engine.scene}, time {Time.time:0.##}, timeScale {Time.timeScale}, cursor {Cursor.lockState}"),
        };
        foreach (var o in Engine.objects)
        {
            var forward = o.transform.TransformDirection(new Vector3(0, 0, 1));
            // Heading about the vertical axis in degrees, wrapped into 0 to 360: a forward of (-1,
            // 0, 0) gives atan2(-1, 0) = -90, then (-90 + 360) % 360 = 270.
            var turn = (MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI + 360) % 360;
            var line = FormattableString.Invariant($"{o.name} at {o.transform.position} turned {turn:0.#}");
            foreach (var c in o.GetComponents())
            {
                if (c is Animator || c is Image || c is Text || c is TextMeshProUGUI || c is TMP_Dropdown || c is Rigidbody)
                    line += "; " + c.GetType().Name + " " + c;
                // Disabled behaviours and colliders are marked off; a disabled Image is left out
                // because its own text already says hidden, and Collider is tested apart because
                // it is not a Behaviour here.
                if ((c is Behaviour b && !b.enabled && !(c is Image)) || (c is Collider k && !k.enabled))
                    line += "; " + c.GetType().Name + " off";
            }
            lines.Add(line);
        }
        // Sounds and drawings logged since the last print are added once, then cleared.
        lines.AddRange(Engine.shown);
        Engine.shown.Clear();
        return string.Join(Environment.NewLine, lines);
    }
}
