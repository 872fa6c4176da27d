// The host's part: the scenes, built in code as Unity would load them from its scene files, registered in
// build order. Art and sound effects are blank placeholders: a Sprite named after the field it fills, and
// a silent clip of 0.5 s.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register(string music)
    {
        PlayerLoop.levels.Clear();
        PlayerLoop.levels.Add(("Title", Title));
        PlayerLoop.levels.Add(("Tutorial", () => { }));
        PlayerLoop.levels.Add(("Level1", () => { }));
        PlayerLoop.levels.Add(("Norrozo", () => { }));
    }

    static void Title()
    {
        GameObject eyes = Make("eyes", 0);
        BlinkScript blink = eyes.AddComponent<BlinkScript>();
        blink.orig = Art("orig");
        blink.closed = Art("closed");
        Show(eyes, blink.orig, true);
        Label("Restart_Text", "PRESS ENTER", true);
        Label("LevelName", "", false);
        Show(Make("left", -8), Art("left"), false);
        Show(Make("right", 8), Art("right"), false);
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static GameObject Make(string name, float x, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, 0);
        return made;
    }

    static SpriteRenderer Show(GameObject shown, Sprite sprite, bool enabled)
    {
        SpriteRenderer renderer = shown.AddComponent<SpriteRenderer>();
        renderer.sprite = sprite;
        renderer.enabled = enabled;
        return renderer;
    }

    static Text Label(string name, string text, bool enabled)
    {
        Text label = Make(name, 0).AddComponent<Text>();
        label.text = text;
        label.enabled = enabled;
        return label;
    }
}
