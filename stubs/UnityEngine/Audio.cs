// A stand-in for the Unity engine, not Unity: sources that play a clip's samples in step with the frames,
// and the spectrum of what they play.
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
        // The magnitudes of the first numSamples bins of a DFT over the last 2 * numSamples samples heard,
        // with the Hamming window, scaled by 1 / numSamples so that a full-scale sine's peak stays below 1.
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window)
        {
            int length = 2 * numSamples;
            double[] heard = new double[length];
            foreach (AudioSource source in PlayerLoop.Components<AudioSource>())
            {
                for (int i = 0; source.isPlaying && i < length; i++)
                {
                    int at = source.timeSamples - length + i;
                    heard[i] += at < 0 ? 0 : source.clip.samples[at];
                }
            }

            double[] cos = new double[length], sin = new double[length];
            for (int i = 0; i < length; i++)
            {
                heard[i] *= 0.54 - 0.46 * Math.Cos(2 * Math.PI * i / (length - 1));
                cos[i] = Math.Cos(2 * Math.PI * i / length);
                sin[i] = Math.Sin(2 * Math.PI * i / length);
            }
            float[] spectrum = new float[numSamples];
            for (int k = 0; k < numSamples; k++)
            {
                double re = 0, im = 0;
                for (int i = 0; i < length; i++)
                {
                    re += heard[i] * cos[k * i % length];
                    im -= heard[i] * sin[k * i % length];
                }
                spectrum[k] = (float)(Math.Sqrt(re * re + im * im) / numSamples);
            }
            return spectrum;
        }
    }
}
