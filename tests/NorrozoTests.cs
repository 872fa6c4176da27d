/*
 * Checks that the Norrozo camera follows the bass of its music. A 60 Hz tone pulls the
 * orthographic size below 4 while it plays and lets it return to 5 after the clip ends. A 2000 Hz
 * tone leaves the size at 5.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class NorrozoTests
{
    // Half a second of a mono 16-bit PCM tone at 44100 Hz, written as a WAV file.
    static string Tone(int hertz)
    {
        string path = Path.Combine(Path.GetTempPath(), $"tone{hertz}.wav");
        using BinaryWriter writer = new BinaryWriter(File.Create(path));
        writer.Write(Encoding.ASCII.GetBytes("RIFF"));
        // The RIFF size counts the 36 header bytes after this field plus 44100 data bytes.
        writer.Write(36 + 44100);
        writer.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        // The fmt body: its size 16; format 1 and 1 channel packed into one little-endian int;
        // rate 44100; byte rate 88200; then block align 2 and 16 bits.
        foreach (int value in new[] { 16, 1 << 16 | 1, 44100, 88200, 16 << 16 | 2 })
        {
            writer.Write(value);
        }
        writer.Write(Encoding.ASCII.GetBytes("data"));
        writer.Write(44100);
        for (int i = 0; i < 22050; i++)
        {
            writer.Write((short)(16000 * Math.Sin(2 * Math.PI * hertz * i / 44100)));
        }
        return path;
    }

    [Fact]
    public void BassPullsTheCameraInWhileItPlays()
    {
        PlotTwistTests.Load("Norrozo", Tone(60));
        PlotTwistTests.Frames(20);
        Assert.True(Camera.main.orthographicSize < 4);
        // By now 36 frames have run, counting the load frame, which is more than the 30 frames the
        // half-second clip lasts.
        PlotTwistTests.Frames(15);
        Assert.Equal(5, Camera.main.orthographicSize);

        PlotTwistTests.Load("Norrozo", Tone(2000));
        PlotTwistTests.Frames(20);
        Assert.Equal(5, Camera.main.orthographicSize, 2);
    }
}
