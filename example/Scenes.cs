// The host's part: the scenes, built in code as Unity would load them from its scene files, registered in
// build order. Art and sound effects are blank placeholders: a Sprite named after the field it fills, and
// a silent clip of 0.5 s.
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers the scene builders in a fixed order, so an index given to Application.LoadLevel
/// follows it: Title 0, Tutorial 1, Level1 2, Norrozo 3. Each builder creates its GameObjects
/// through Make, whose constructor adds them to the player loop's object list, then attaches
/// components and fills their sprite, label and sound fields. The loop calls a builder on the first
/// frame after its level is queued. Tutorial and Level1 share Level and differ only in their counts
/// of hiding spots and citizens. Norrozo plays music read by Wav from the path given to Register.
/// </summary>
public static class Scenes
{
    public static void Register(string music)
    {
        // Clearing first lets Register run again, as each test load does, without earlier entries
        // shifting the indices.
        PlayerLoop.levels.Clear();
        PlayerLoop.levels.Add(("Title", Title));
        PlayerLoop.levels.Add(("Tutorial", () => Level(3, 4)));
        PlayerLoop.levels.Add(("Level1", () => Level(5, 10)));
        // The lambda keeps this call's path, so a later Register with another path gives Norrozo
        // the new music on its next load.
        PlayerLoop.levels.Add(("Norrozo", () => Norrozo(music)));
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

    // The hiding spots stand 12 apart: first the family's home where the player starts, the last the goal,
    // with the citizens spread between them.
    static void Level(int spots, int citizens)
    {
        GameObject cameraObject = Make("Main Camera", 5.2f);
        // This works only because Transform.position is a public field, so its z can be set in
        // place.
        cameraObject.transform.position.z = -50;
        cameraObject.AddComponent<Camera>();
        cameraObject.AddComponent<CameraScript>();
        GameObject background = Make("background", 5.2f);
        Show(background, Art("background"), true);
        background.AddComponent<FolowCameraScript>();

        GameObject player = Make("Player", 0);
        PlayerMoveScript move = player.AddComponent<PlayerMoveScript>();
        move.dash = Art("dash");
        move.hide = Art("hide");
        move.s_rank = Art("s_rank");
        move.a_rank = Art("a_rank");
        move.b_rank = Art("b_rank");
        move.c_rank = Art("c_rank");
        // max_scares is the citizen count: 4 on Tutorial, 10 on Level1.
        move.max_scares = citizens;
        Show(player, move.hide, true);
        // Only the player gets a body, and the loop tests a collider pair only when one side has a
        // body, so only player–spot pairs can send trigger messages.
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        Sound(player);

        for (int i = 0; i < spots; i++)
        {
            // Spot i stands at x = 12·i; with Tutorial's 3 spots that is home at 0, one spot at 12
            // and the goal at 24. The hide_object tag lets the tests find spots in build order.
            GameObject spot = Make(i == 0 ? "home" : i == spots - 1 ? "goal" : "spot", i * 12, "hide_object");
            ObjectScript hiding = spot.AddComponent<ObjectScript>();
            hiding.orig = Art("orig");
            hiding.hide = Art("hide");
            hiding.error = Art("error");
            // isFamily and isGoal are ints, 1 or 0.
            hiding.isFamily = i == 0 ? 1 : 0;
            hiding.isGoal = i == spots - 1 ? 1 : 0;
            Show(spot, hiding.orig, true);
            spot.AddComponent<Collider2D>();
            Sound(spot);
            if (i == 0)
            {
                // Only the home spot gets a FamilyScript, which shares the same orig sprite as the
                // spot's ObjectScript.
                FamilyScript family = spot.AddComponent<FamilyScript>();
                family.orig = hiding.orig;
                family.blink1 = Art("blink1");
                family.blink2 = Art("blink2");
            }

            // Each spot has a key object at its x, tagged key and parented to the spot; its
            // renderer starts enabled with no sprite, and KeyScript holds the four letter sprites.
            GameObject key = Make("key", i * 12, "key");
            key.transform.parent = spot.transform;
            Show(key, null, true);
            KeyScript keyScript = key.AddComponent<KeyScript>();
            keyScript.w = Art("w");
            keyScript.e = Art("e");
            keyScript.o = Art("o");
            keyScript.p = Art("p");
        }

        for (int i = 0; i < citizens; i++)
        {
            // Citizens stand in the middles of equal slices of the stretch from home to goal. On
            // Tutorial 24 / 4 = 6 per slice, so x = 3, 9, 15, 21; on Level1 48 / 10 = 4.8, so x =
            // 2.4, 7.2, 12, …, 45.6.
            GameObject citizen = Make("citizen", (i + 0.5f) * 12 * (spots - 1) / citizens, "citizen");
            CitizenScript citizenScript = citizen.AddComponent<CitizenScript>();
            citizenScript.norm1 = Art("norm1");
            citizenScript.norm2 = Art("norm2");
            citizenScript.scare1 = Art("scare1");
            citizenScript.scare2 = Art("scare2");
            Show(citizen, citizenScript.norm2, true);
        }

        GameObject scare = Make("scare_screen", 0);
        Show(scare, Art("scare_screen"), false);
        Sound(scare);
        scare.AddComponent<ScareScript>();
        Label("Timer", "00:00:000", true).fontSize = 40;
        Label("Restart_Text", "SPACE: PLAY AGAIN    ESCAPE: TITLE", false);
        Label("rank_label_1", "SPEED", false);
        Label("rank_label_2", "SCARES", false);
        Show(Make("game_over", 0), Art("game_over"), false);
        Show(Make("Speed_Rank", 0), null, false);
        Show(Make("Scare_Rank", 0), null, false);
        // The bar starts 2500 wide and 0 high.
        Make("bg_bar", 0).AddComponent<RectTransform>().sizeDelta = new Vector2(2500, 0);
    }

    static void Norrozo(string music)
    {
        // The MainCamera tag is what Camera.main looks for; the Level cameras are Untagged, so
        // Camera.main finds none there.
        GameObject cameraObject = Make("Main Camera", 0, "MainCamera");
        cameraObject.AddComponent<Camera>();
        AudioSource source = cameraObject.AddComponent<AudioSource>();
        // With no path the clip is null, and Play then leaves isPlaying false.
        source.clip = music == null ? null : Wav(music);
        source.Play();
        cameraObject.AddComponent<MusicMoveScript>().amount = 4;
    }

    // A 16-bit PCM WAV file's samples, of its first channel.
    static AudioClip Wav(string path)
    {
        byte[] bytes = File.ReadAllBytes(path);
        // These defaults are used only if the data chunk comes before any fmt chunk.
        int channels = 1, frequency = 44100;
        // Chunks start at byte 12, after the RIFF header and the WAVE tag. Each step skips the
        // 8-byte chunk header, the chunk's size, and one pad byte when that size is odd, since
        // RIFF chunks start on even offsets.
        for (int at = 12; at + 8 <= bytes.Length; at += 8 + BitConverter.ToInt32(bytes, at + 4) + (bytes[at + 4] & 1))
        {
            string chunk = Encoding.ASCII.GetString(bytes, at, 4);
            if (chunk == "fmt ")
            {
                // The channel count sits 2 bytes into the fmt body and the sample rate 4 bytes in;
                // the tests' tone gives 1 and 44100.
                channels = BitConverter.ToInt16(bytes, at + 10);
                frequency = BitConverter.ToInt32(bytes, at + 12);
            }
            if (chunk == "data")
            {
                // Each sample frame takes 2 bytes per channel, so a 44100-byte mono body gives
                // 22050 samples, which is 0.5 s at 44100 Hz.
                float[] samples = new float[BitConverter.ToInt32(bytes, at + 4) / 2 / channels];
                for (int i = 0; i < samples.Length; i++)
                {
                    // Frame i starts 2·channels·i bytes into the body, and only its first 16-bit
                    // value is read; dividing by 32768 maps −32768…32767 to −1 up to just under 1.
                    samples[i] = BitConverter.ToInt16(bytes, at + 8 + 2 * channels * i) / 32768f;
                }
                return new AudioClip { samples = samples, frequency = frequency };
            }
        }
        throw new InvalidDataException($"{path} has no data chunk");
    }

    static Sprite Art(string name) => new Sprite { name = name };

    static GameObject Make(string name, float x, string tag = "Untagged")
    {
        // The constructor adds the object to the player loop's list, so every Make puts it in the
        // scene being built.
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, 0);
        return made;
    }

    static void Show(GameObject shown, Sprite sprite, bool enabled)
    {
        SpriteRenderer renderer = shown.AddComponent<SpriteRenderer>();
        renderer.sprite = sprite;
        renderer.enabled = enabled;
    }

    static void Sound(GameObject playing)
    {
        // 22050 zero samples at 44100 Hz: the source advances 735 samples a frame, so it stops
        // after 30 frames.
        playing.AddComponent<AudioSource>().clip = new AudioClip { samples = new float[22050], frequency = 44100 };
    }

    static Text Label(string name, string text, bool enabled)
    {
        Text label = Make(name, 0).AddComponent<Text>();
        label.text = text;
        label.enabled = enabled;
        return label;
    }
}
