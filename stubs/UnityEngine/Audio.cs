// A stand-in for the Unity engine, not Unity: sources that play a clip's samples in step with the frames.
using System;

namespace UnityEngine
{
    public class AudioClip
    {
        public float[] samples;
        public int frequency;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;
        public int timeSamples;

        public void Play()
        {
            timeSamples = 0;
            isPlaying = clip != null;
        }

        public void Stop() => isPlaying = false;

        internal void Advance()
        {
            if (isPlaying)
            {
                timeSamples += (int)(clip.frequency * Time.deltaTime);
                isPlaying = timeSamples < clip.samples.Length;
            }
        }
    }

    public enum FFTWindow
    {
        Hamming
    }

    public static class AudioListener
    {
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) => throw new NotImplementedException();
    }
}
