// The engine's part, and no more: loads the main menu and runs the player loop, one frame of
// 1/60 s at a time, on the player's actions read from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Step();
        Engine.Step();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words.FirstOrDefault())
                {
                    case null:
                        continue;
                    case "click":
                        Click(words[1], words[2]);
                        break;
                    case "slide":
                        Find(words[1]).GetComponent<Scrollbar>().value = float.Parse(words[2]);
                        break;
                    case "key":
                        Engine.key = Enum.Parse<KeyCode>(words[1]);
                        break;
                    case "wait":
                        for (int frame = (int)Math.Round(double.Parse(words[1]) * 60); frame > 0 && !Engine.quit; frame--)
                            Engine.Step();
                        continue;
                    case "show":
                        Show();
                        continue;
                    default:
                        Console.Error.WriteLine("unknown action: " + line);
                        continue;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine((e as TargetInvocationException)?.InnerException?.ToString() ?? e.Message);
            }
            Engine.Step();
        }
    }

    static GameObject Find(string name) => Engine.objects.First(o => o.activeInHierarchy && o.name == name);

    /// <summary>A button's OnClick: the public method on the component of that object that has it.</summary>
    static void Click(string name, string method)
    {
        var target = Engine.objects.Where(o => o.activeInHierarchy && o.name == name).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Select(c => (component: c, method: c.GetType().GetMethod(method, Type.EmptyTypes))).First(t => t.method != null);
        target.method.Invoke(target.component, null);
    }

    /// <summary>The screen as text: each active object's name and place, its text, fill or animation.</summary>
    static void Show()
    {
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Vector3 p = o.transform.position;
            string described = $"{o.name} {p.x:0.##} {p.y:0.##}";
            foreach (Component c in o.GetComponents<Component>())
                described += c switch
                {
                    Text t => $" text \"{t.text}\"",
                    Image i => $" fill {i.fillAmount:0.##}",
                    Animator a when a.state != null => $" animation {a.state}",
                    _ => ""
                };
            Console.WriteLine(described);
        }
    }
}
