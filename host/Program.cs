using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: does the engine's part, driving frames from typed commands on standard input.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Engine.Load("MainMenu");
Engine.Frame();
string line;
while (!Application.quit && (line = Console.ReadLine()) != null)
    Commands.Run(line);

public static class Commands
{
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string name = words.Length > 1 ? words[1] : "";
        float.TryParse(words.Length > 2 ? words[2] : name, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "axis" when Input.axes.ContainsKey(name):
                Input.axes[name] = value;
                break;
            case "press" when Input.buttons.Contains(name):
                Input.down.Add(name);
                Engine.Frame();
                break;
            case "click" when Scenes.menu?.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes) is MethodInfo click:
                click.Invoke(Scenes.menu, null);
                break;
            case "slide" when Engine.Active().Find(g => g.name == name)?.GetComponent<Slider>() is Slider slider:
                slider.value = value;
                slider.onValueChanged?.Invoke();
                break;
            case "wait":
                for (int i = (int)MathF.Round(value / Engine.step); i > 0; i--)
                    Engine.Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown, or not on screen: " + line);
                break;
        }
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.activeScene + "; DataHolder " + string.Join(", ", typeof(DataHolder).GetFields().Select(f => f.Name + "=" + Text(f.GetValue(null)))));
        foreach (GameObject g in Engine.Active())
        {
            string shown = g.name + " " + g.transform.position + " facing " + Text(g.transform.eulerAngles.z);
            for (Transform t = g.transform.parent; t != null; t = t.parent)
                shown = "  " + shown;
            foreach (Component c in g.components.Where(c => !(c is Transform)))
                shown += " | " + c.GetType().Name + " " + string.Join(", ", c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Select(f => f.Name + "=" + Text(f.GetValue(c))));
            Console.WriteLine(shown);
        }
    }

    static string Text(object value)
    {
        return value switch
        {
            null => "-",
            Component c => c.gameObject.name,
            UnityEngine.Object o => o.name ?? o.ToString(),
            Delegate d => d.Method.Name,
            float f => f.ToString("0.##"),
            string s => s,
            IEnumerable e => "[" + string.Join(" ", e.Cast<object>().Select(Text)) + "]",
            _ => value.ToString()
        };
    }
}
