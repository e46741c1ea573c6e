// The start: loads scene 0 as the engine would, then reads one command a line from standard input
// (tap [ui], click Type.Method [arg], wait SECONDS, show) and steps the frames each needs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Host.Start(Scene.Build);
Host.Step();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "tap":
                Host.Tap(words.ElementAtOrDefault(1) == "ui");
                Host.Run(1);
                break;
            case "click":
                var target = words[1].Split('.');
                Host.Click(target[0], target[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
                Host.Run(1);
                break;
            case "wait":
                Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                foreach (var component in Host.ActiveComponents())
                {
                    if (component.GetType().Name.StartsWith("Panel"))
                    {
                        Console.WriteLine("panel " + component.gameObject.name);
                    }
                    else if (component is Text text)
                    {
                        Console.WriteLine($"text {component.gameObject.name}: {text.text}");
                    }
                    else if (component is Image image && image.sprite != null)
                    {
                        Console.WriteLine($"image {component.gameObject.name}: {image.sprite.name}");
                    }
                }
                break;
            default:
                Console.WriteLine("commands: tap [ui], click Type.Method [arg], wait SECONDS, show");
                break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("[error] " + e.Message);
    }
}
