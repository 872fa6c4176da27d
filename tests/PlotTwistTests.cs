/*
 * Drives the scenes frame by frame through the player loop and checks what the game scripts leave
 * in sprites, labels, sounds, positions and script fields. Load registers the scenes again and
 * runs one frame, so the queued level is built before any assertion. Frames runs frames with no
 * key, and Dash presses a key and then waits 59 frames, a second in all at 1/60 s. Tests are not
 * run in parallel, because the loop, Application and Input keep their state in static fields.
 */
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

    static void Dash(KeyCode key)
    {
        PlayerLoop.Frame(key);
        Frames(59);
    }

    /// <summary>
    /// The keys come in build order, so index n is spot n's key; its key value, from 1 to 4, picks
    /// W, E, O or P, so a test can press whatever letter the game chose.
    /// </summary>
    static KeyCode KeyAt(int spot) => new[] { KeyCode.W, KeyCode.E, KeyCode.O, KeyCode.P }[GameObject.FindGameObjectsWithTag("key")[spot].GetComponent<KeyScript>().key - 1];

    static GameObject Spot(int spot) => GameObject.FindGameObjectsWithTag("hide_object")[spot];

    static Transform Find(string name) => GameObject.Find(name).transform;

    static Text Label(string name) => GameObject.Find(name).GetComponent<Text>();

    static SpriteRenderer Renderer(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>();

    [Fact]
    public void TitleBlinksPicksALevelAndLoadsIt()
    {
        // The load frame plus 134 more is 135 frames, 2.25 s, by which point the eyes are closed;
        // six frames later they are open.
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
        // isQuitting is static and the loop never resets it, so it is cleared before checking that
        // a second Escape on the title sets it.
        Application.isQuitting = false;
        PlayerLoop.Frame(KeyCode.Escape);
        Assert.True(Application.isQuitting);

        PlayerLoop.Frame(KeyCode.Return);
        PlayerLoop.Frame(KeyCode.RightArrow);
        PlayerLoop.Frame(KeyCode.Return);
        // The picked level is only queued, so loadedLevel changes to 2, Level1, on the frame after
        // this Return.
        Assert.Equal("L O A D I N G    P L E A S E    W A I T", Label("LevelName").text);
        PlayerLoop.Frame();
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void RightKeyDashesThePlayerIntoTheNextSpot()
    {
        Load("Tutorial");
        PlayerLoop.Frame(KeyAt(1));
        Frames(40);
        Assert.Equal("hide", Spot(1).GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(GameObject.FindGameObjectsWithTag("key")[1].GetComponent<SpriteRenderer>().enabled);
        Assert.True(Spot(1).GetComponent<AudioSource>().isPlaying);
        // 683 ms is 41 frames at 1/60 s: the key frame and the 40 after it.
        Assert.Equal("00:00:683", Label("Timer").text);
        Assert.True(Find("Main Camera").position.x > 10);
        Assert.Equal(Find("Main Camera").position.x, Find("background").position.x);
    }

    [Fact]
    public void WrongKeyIsCaughtThenSpaceReplaysAndEscapeGoesToTitle()
    {
        foreach (KeyCode then in new[] { KeyCode.Escape, KeyCode.Space })
        {
            Load("Tutorial");
            // Presses a letter that differs from spot 1's: E if its key is W, otherwise W.
            PlayerLoop.Frame(KeyAt(1) == KeyCode.W ? KeyCode.E : KeyCode.W);
            Frames(30);
            Assert.Equal("error", Spot(1).GetComponent<SpriteRenderer>().sprite.name);
            Assert.True(Renderer("game_over").enabled);
            Assert.True(Label("Restart_Text").enabled);
            Assert.True(Find("Player").GetComponent<AudioSource>().isPlaying);

            // The next frame lets the queued load run, so loadedLevel is 0, Title, after Escape
            // and 1, Tutorial, after Space.
            PlayerLoop.Frame(then);
            PlayerLoop.Frame(KeyCode.W);
            Assert.Equal(then == KeyCode.Space ? 1 : 0, Application.loadedLevel);
        }
        // These check the state left by the last pass, the replay after Space.
        Assert.False(Renderer("game_over").enabled);
        Assert.Equal(1, Find("Player").GetComponent<PlayerMoveScript>().start);
    }

    [Fact]
    public void GoalTurnsThePlayerBackAndHomeEndsTheRunWithRanks()
    {
        Load("Tutorial");
        // Tutorial's spots are 0, 1 and 2, so two dashes reach the goal; the way back presses spot
        // 1's key and then home's.
        Dash(KeyAt(1));
        Dash(KeyAt(2));
        Assert.Equal(1, Find("Player").GetComponent<PlayerMoveScript>().goal);
        Assert.Equal(1, Find("Main Camera").GetComponent<CameraScript>().goal);
        Assert.Equal(-180, Find("Player").rotation.y);
        Assert.True(GameObject.FindGameObjectsWithTag("key")[1].GetComponent<SpriteRenderer>().enabled);

        Dash(KeyAt(1));
        Dash(KeyAt(0));
        Assert.Equal(180, Label("Timer").fontSize);
        Assert.Equal(1000, Find("bg_bar").GetComponent<RectTransform>().sizeDelta.y);
        Assert.Equal("s_rank", Renderer("Speed_Rank").sprite.name);
        // No citizen was scared on this run, and the scare rank is c.
        Assert.Equal("c_rank", Renderer("Scare_Rank").sprite.name);
        Assert.True(Renderer("Speed_Rank").enabled && Renderer("Scare_Rank").enabled);
        Assert.True(Label("rank_label_1").enabled && Label("rank_label_2").enabled);
    }

    [Fact]
    public void SpaceWhileRunningScaresTheCitizensNearThePlayer()
    {
        Load("Level1");
        // Space before the run starts shows nothing. After the first key press it shows the scare
        // screen for 7 frames, the Space frame and 6 more, and hides it on the 8th.
        PlayerLoop.Frame(KeyCode.Space);
        Assert.False(Renderer("scare_screen").enabled);
        PlayerLoop.Frame(KeyAt(1));
        PlayerLoop.Frame(KeyCode.Space);
        Assert.True(Renderer("scare_screen").enabled);
        Assert.True(Find("scare_screen").GetComponent<AudioSource>().isPlaying);
        Frames(6);
        Assert.True(Renderer("scare_screen").enabled);
        Frames(1);
        Assert.False(Renderer("scare_screen").enabled);

        Frames(20);
        foreach (GameObject citizen in GameObject.FindGameObjectsWithTag("citizen"))
        {
            // The test treats citizens at x ≤ 18 as near; on Level1 those are the ones at 2.4,
            // 7.2, 12 and 16.8.
            bool near = citizen.transform.position.x <= 18;
            Assert.Equal(near ? 1 : 0, citizen.GetComponent<CitizenScript>().isScared);
            Assert.Equal(near ? "scare1" : "norm2", citizen.GetComponent<SpriteRenderer>().sprite.name);
        }
    }

    [Fact]
    public void CitizensStepAndTheFamilyBlinks()
    {
        Load("Tutorial");
        // The load frame plus 69 is 70 frames; by then the family shows a blink sprite while the
        // citizen still shows norm2.
        Frames(69);
        Assert.StartsWith("blink", Spot(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("norm2", Renderer("citizen").sprite.name);
        Frames(10);
        Assert.Equal("orig", Spot(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("norm1", Renderer("citizen").sprite.name);
        Frames(80);
        Assert.Equal("norm2", Renderer("citizen").sprite.name);
    }

    [Theory]
    [InlineData(0, "s_rank")]
    [InlineData(2, "a_rank")]
    [InlineData(3, "b_rank")]
    [InlineData(5, "b_rank")]
    [InlineData(6, "c_rank")]
    public void ScareRankFollowsTheCitizensLeftUnscared(int unscared, string rank)
    {
        Load("Level1");
        // Setting start to −2 on the player's script and running one frame is enough for
        // Scare_Rank to get its sprite.
        Find("Player").GetComponent<PlayerMoveScript>().start = -2;
        GameObject[] citizens = GameObject.FindGameObjectsWithTag("citizen");
        // Citizens from index unscared onward are marked scared, so exactly unscared of Level1's
        // 10 are left: 0 gives s, 2 gives a, 3 to 5 give b, and 6 gives c.
        for (int i = unscared; i < citizens.Length; i++)
        {
            citizens[i].GetComponent<CitizenScript>().isScared = 1;
        }
        PlayerLoop.Frame();
        Assert.Equal(rank, Renderer("Scare_Rank").sprite.name);
    }

    [Fact]
    public void SpeedRankCountsTheWholeMinutesOfASlowRun()
    {
        Load("Level1");
        Find("Player").GetComponent<PlayerMoveScript>().start = -2;
        // A timer of 61 is past one whole minute, and the speed rank for it is c.
        Find("Player").GetComponent<PlayerMoveScript>().timer = 61;
        PlayerLoop.Frame();
        Assert.Equal("c_rank", Renderer("Speed_Rank").sprite.name);
    }
}
