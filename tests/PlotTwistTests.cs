using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlotTwistTests
{
    internal static void Load(string scene, string music = null)
    {
        Scenes.Register(music);
        Application.LoadLevel(scene);
        PlayerLoop.Frame();
    }

    internal static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
        }
    }

    static Text Label(string name) => GameObject.Find(name).GetComponent<Text>();

    static SpriteRenderer Renderer(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>();

    [Fact]
    public void TitleBlinksPicksALevelAndLoadsIt()
    {
        Load("Title");
        Frames(134);
        Assert.Equal("closed", Renderer("eyes").sprite.name);
        Frames(6);
        Assert.Equal("orig", Renderer("eyes").sprite.name);

        PlayerLoop.Frame(KeyCode.Return);
        Assert.Equal("PICK A LEVEL", Label("Restart_Text").text);
        Assert.Equal("C I T Y    B L O C K", Label("LevelName").text);
        PlayerLoop.Frame(KeyCode.LeftArrow);
        Assert.Equal("S U B U R B ' S    E D G E", Label("LevelName").text);
        PlayerLoop.Frame(KeyCode.Escape);
        Assert.Equal("PRESS ENTER", Label("Restart_Text").text);
        Assert.False(Label("LevelName").enabled);
        Application.isQuitting = false;
        PlayerLoop.Frame(KeyCode.Escape);
        Assert.True(Application.isQuitting);

        PlayerLoop.Frame(KeyCode.Return);
        PlayerLoop.Frame(KeyCode.RightArrow);
        PlayerLoop.Frame(KeyCode.Return);
        Assert.Equal("L O A D I N G    P L E A S E    W A I T", Label("LevelName").text);
        PlayerLoop.Frame();
        Assert.Equal(2, Application.loadedLevel);
    }
}
