// The start: it does Unity's host part. It loads the scene named by its first argument, runs a frame for
// each line of standard input (the KeyCode names that go down in it, or "wait S" for S seconds of frames
// with no key), and prints the scene after each line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// The second argument is the WAV file for the Norrozo scene's music; without it, that scene plays
// nothing.
string scene = args.Length > 0 ? args[0] : "Title";
Scenes.Register(args.Length > 1 ? args[1] : null);
// This is checked first because an unknown name gives index -1, which the player loop takes as no
// level pending, so nothing would ever load.
if (PlayerLoop.levels.FindIndex(level => level.name == scene) < 0)
{
    Console.Error.WriteLine($"no scene {scene}");
    return 1;
}
Application.LoadLevel(scene);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 2 && words[0] == "wait")
    {
        // S seconds at 1/60 s a frame, so "wait 1.5" runs 90 frames.
        for (int frame = 0; frame < float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime; frame++)
        {
            PlayerLoop.Frame();
        }
    }
    else
    {
        List<KeyCode> keys = new List<KeyCode>();
        foreach (string word in words)
        {
            if (Enum.TryParse(word, true, out KeyCode key))
            {
                keys.Add(key);
            }
            else
            {
                Console.WriteLine($"no key {word}");
            }
        }
        PlayerLoop.Frame(keys.ToArray());
    }

    // This is checked after the frame, since a script calls Quit during it.
    if (Application.isQuitting)
    {
        Console.WriteLine("quit");
        return 0;
    }

    Console.WriteLine($"{PlayerLoop.levels[Application.loadedLevel].name} {PlayerLoop.time:0.00}s");
    foreach (GameObject shown in PlayerLoop.objects)
    {
        string text = $"  {shown.name} x={shown.transform.position.x:0.0}";
        SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
        if (renderer != null)
        {
            // A null sprite prints as an empty name.
            text += renderer.enabled ? $" sprite={renderer.sprite?.name}" : " hidden";
        }
        Text label = shown.GetComponent<Text>();
        if (label != null && label.enabled)
        {
            text += $" \"{label.text}\"";
        }
        if (shown.GetComponent<AudioSource>()?.isPlaying == true)
        {
            text += " sound";
        }
        Camera camera = shown.GetComponent<Camera>();
        if (camera != null)
        {
            text += $" size={camera.orthographicSize:0.000}";
        }
        Console.WriteLine(text);
    }
}
return 0;
