/*
 * Captures the audio passing through this component while Rendering is set and writes it as a PCM
 * WAVE file. OnAudioFilterRead appends interleaved samples and keeps the channel count, Clear
 * drops them, and SaveFile writes the 44-byte header and then each sample scaled to
 * BITS_PER_SAMPLE.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AudioRenderer : MonoBehaviour
{
    public short BITS_PER_SAMPLE = 16;
    public bool Rendering;
    private List<float> data = new List<float>();
    private int channels = 2;

    void OnAudioFilterRead(float[] samples, int channels)
    {
        if (!Rendering)
            return;
        this.channels = channels;
        data.AddRange(samples);
    }

    public void Clear()
    {
        data.Clear();
    }

    public void SaveFile(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        int bytes = BITS_PER_SAMPLE / 8, rate = AudioSettings.outputSampleRate;
        // Largest sample value: 32767 at 16 bits, 127 at 8 bits.
        long max = (1L << (BITS_PER_SAMPLE - 1)) - 1;
        using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
        {
            writer.Write("RIFF".ToCharArray());
            writer.Write(36 + data.Count * bytes);
            writer.Write("WAVEfmt ".ToCharArray());
            writer.Write(16);
            writer.Write((short)1);
            writer.Write((short)channels);
            writer.Write(rate);
            writer.Write(rate * channels * bytes);
            writer.Write((short)(channels * bytes));
            writer.Write(BITS_PER_SAMPLE);
            writer.Write("data".ToCharArray());
            writer.Write(data.Count * bytes);
            foreach (float sample in data)
            {
                // 8-bit WAVE samples are unsigned, so 128 is added: −1.0 gives −127 + 128 = 1;
                // wider samples go out low byte first.
                long value = (long)(System.Math.Clamp(sample, -1, 1) * max) + (bytes == 1 ? 128 : 0);
                for (int i = 0; i < bytes; i++)
                    writer.Write((byte)(value >> (8 * i)));
            }
        }
    }
}
