// The host's part, as the Unity player and the game's Android side would play it: creates the
// scripts as the game does, runs the engine stand-in's frames and takes typed commands on standard
// input, one a line (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.Monetization;

new GameObject().AddComponent<AdsUnityAdsController>();
MyPath.get_tw();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
        continue;
    try
    {
        switch (words[0])
        {
            case "wait":
                Player.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "tap":
                Player.Tap(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "screen":
                Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), true);
                break;
            case "load":
                Monetization.Load(words[1]);
                break;
            case "draw":
                foreach (var (rect, image) in GUI.drawn)
                    Console.WriteLine($"{rect} image {image.width}x{image.height}");
                break;
            default:
                // As UnitySendMessage: a public method of the YYPATH object or of the ads controller,
                // with the one argument that follows, if any.
                object target = MyPath.get_tw();
                MethodInfo method = typeof(MyPath).GetMethod(words[0]);
                if (method == null)
                {
                    target = AdsUnityAdsController.instance;
                    method = typeof(AdsUnityAdsController).GetMethod(words[0]);
                }
                if (method == null)
                {
                    Console.WriteLine($"No command or method {words[0]}");
                    break;
                }
                object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { words.Length > 1 ? words[1] : null };
                object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
                if (method.ReturnType != typeof(void))
                    Console.WriteLine(result);
                break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine($"{e.GetType().Name}: {e.Message}");
    }
}
