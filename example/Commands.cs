/*
 * Runs one text command against the loaded scene and returns the text to print. Run splits the
 * line on spaces, chooses a case by the first word, and reads the later words as object names or
 * numbers. Tap, slide and toggle find their object only among active ones. Inspect also searches
 * inactive objects. Show and Inspect build their text through Format.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Passes a user's commands on to the loaded scene, one a line; returns what the command prints.
/// </summary>
public static class Commands
{
    public static string Run(string line)
    {
        // Runs of spaces give no empty words, so a blank line gives an empty array, FirstOrDefault
        // gives null, and the first case prints nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null: return "";
            case "tap": Active(words[1]).GetComponent<Button>().onClick.Invoke(); return "";
            case "touch": Host.Touch(Number(words[1]), Number(words[2])); return "";
            case "slide": Active(words[1]).GetComponent<Slider>().value = Number(words[2]); return "";
            // Any second word other than "on" turns the toggle off, so "toggle Push off" and
            // "toggle Push yes" both set isOn to false.
            case "toggle": Active(words[1]).GetComponent<Toggle>().isOn = words[2] == "on"; return "";
            case "wait": Host.Wait(Number(words[1])); return "";
            case "show": return Show();
            case "inspect": return Inspect(words[1]);
            default: return "unknown command: " + words[0] + "\n";
        }
    }

    /// <summary>
    /// Parsing uses the invariant culture, so "0.5" means one half in every locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static string Show()
    {
        var text = new StringBuilder();
        foreach (Component component in Object.FindObjectsOfType<Component>())
        {
            if (component is Text label) text.AppendLine(label.name + ": " + label.text);
            if (component is Slider slider) text.AppendLine(slider.name + ": " + Format(slider.value));
        }
        return text.ToString();
    }

    // The public fields of each component on the object, as Unity's inspector shows them.
    static string Inspect(string name)
    {
        // Passing true includes inactive objects, so a hidden panel can still be inspected. If
        // several objects share a name, the first one found is used.
        GameObject go = Object.FindObjectsOfType<Transform>(true).FirstOrDefault(t => t.name == name)?.gameObject
            ?? throw new ArgumentException("no object " + name);
        var text = new StringBuilder(name + (go.activeInHierarchy ? " (active)" : " (inactive)") + "\n");
        foreach (Component component in Object.FindObjectsOfType<Component>(true).Where(c => c.gameObject == go))
            foreach (MemberInfo member in component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
            {
                // Members declared on Component or Object themselves, such as transform and name,
                // are skipped so they don't repeat for every component.
                if (member.DeclaringType == typeof(Component) || member.DeclaringType == typeof(Object)) continue;
                if (member is FieldInfo field) text.AppendLine($"{component.GetType().Name}.{field.Name} = {Format(field.GetValue(component))}");
                // Indexers need arguments that GetValue isn't given here, so only properties with
                // no index parameters are read.
                if (member is PropertyInfo property && property.GetIndexParameters().Length == 0)
                    text.AppendLine($"{component.GetType().Name}.{property.Name} = {Format(property.GetValue(component))}");
            }
        return text.ToString();
    }

    /// <summary>
    /// The string case comes before IEnumerable, so text prints whole rather than as characters. A
    /// list of two Texts named A and B prints as "[A, B]".
    /// </summary>
    static string Format(object value) => value switch
    {
        null => "null",
        Object obj => obj.name,
        string s => s,
        IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture),
    };
}
