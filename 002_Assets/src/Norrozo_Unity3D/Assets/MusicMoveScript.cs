/*
 * Makes the main camera zoom with the audio: Start stores its orthographic size once, and Update
 * shrinks it each frame by the low-bin spectrum sum times amount.
 */
using System;
using UnityEngine;

[Serializable]
public partial class MusicMoveScript : MonoBehaviour
{
    public float amount;
    private float origsize;

    public virtual void Start() => origsize = Camera.main.orthographicSize;

    public virtual void Update()
    {
        float[] spectrum = AudioListener.GetSpectrumData(1024, 0, FFTWindow.Hamming);
        float bass = spectrum[2] + spectrum[3] + spectrum[4];
        float drum = spectrum[11] + spectrum[12] + spectrum[13];
        float beat = spectrum[22] + spectrum[23] + spectrum[24];
        float sfx = spectrum[44] + spectrum[45] + spectrum[46] + spectrum[47] + spectrum[48] + spectrum[49];
        // Subtracting from the stored size keeps the zoom from building up across frames; for
        // example, origsize 5, bass 0.2 and amount 10 give 3.
        Camera.main.orthographicSize = origsize - bass * amount;
    }

    public virtual void Main() {}
}
