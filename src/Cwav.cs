using System;

namespace CwavName
{
    /// <summary>One PCM WAV held in memory (filled by the sound issue).</summary>
    public class Cwav
    {
        public bool loadWav(string fnm) { return false; }
        public bool saveWav(string fnm) { return false; }
        public short[] getWaveData16() { return null; }
        public byte[] getWaveData8() { return null; }
        public void SetWaveData16(short[] data) { }
        public uint getSamplesPerSec() { return 0; }
        public bool isStereo() { return false; }
        public static short[] CutWave(short[] src, int start, int count) { return null; }
    }
}
