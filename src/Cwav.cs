using System;
using System.IO;

namespace CwavName
{
    /// <summary>
    /// One PCM WAV held in memory: 8-bit (unsigned bytes) or 16-bit samples, mono or stereo
    /// (interleaved), any rate.
    /// </summary>
    public class Cwav
    {
        private ushort Channels;
        private uint SamplesPerSec;
        private ushort BitsPerSample;
        private short[] Data16;
        private byte[] Data8;

        /// <summary>
        /// Reads a RIFF/WAVE PCM file of 8 or 16 bits, walking its chunks. Anything else gives
        /// false and leaves the object empty.
        /// </summary>
        public bool loadWav(string fnm)
        {
            Channels = 0; SamplesPerSec = 0; BitsPerSample = 0; Data16 = null; Data8 = null;
            try
            {
                using (BinaryReader br = new BinaryReader(File.OpenRead(fnm), System.Text.Encoding.ASCII))
                {
                    if (new string(br.ReadChars(4)) != "RIFF") return false;
                    br.ReadUInt32();
                    if (new string(br.ReadChars(4)) != "WAVE") return false;
                    ushort fmt = 0, ch = 0, bits = 0;
                    uint rate = 0;
                    while (br.BaseStream.Position + 8 <= br.BaseStream.Length)
                    {
                        string id = new string(br.ReadChars(4));
                        uint size = br.ReadUInt32();
                        long next = br.BaseStream.Position + size + (size & 1);
                        if (id == "fmt ")
                        {
                            fmt = br.ReadUInt16();
                            ch = br.ReadUInt16();
                            rate = br.ReadUInt32();
                            br.ReadUInt32();
                            br.ReadUInt16();
                            bits = br.ReadUInt16();
                        }
                        else if (id == "data")
                        {
                            if (fmt != 1 || (ch != 1 && ch != 2) || (bits != 8 && bits != 16)) return false;
                            byte[] b = br.ReadBytes((int)Math.Min(size, br.BaseStream.Length - br.BaseStream.Position));
                            if (bits == 8)
                            {
                                Data8 = b;
                            }
                            else
                            {
                                Data16 = new short[b.Length / 2];
                                Buffer.BlockCopy(b, 0, Data16, 0, Data16.Length * 2);
                            }
                            Channels = ch; SamplesPerSec = rate; BitsPerSample = bits;
                            return true;
                        }
                        br.BaseStream.Position = next;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>Writes a standard 44-byte-header PCM file in the current format.</summary>
        public bool saveWav(string fnm)
        {
            byte[] b;
            if (BitsPerSample == 8)
            {
                b = Data8;
            }
            else
            {
                b = new byte[Data16.Length * 2];
                Buffer.BlockCopy(Data16, 0, b, 0, b.Length);
            }
            int align = Channels * BitsPerSample / 8;
            using (BinaryWriter bw = new BinaryWriter(File.Create(fnm)))
            {
                bw.Write("RIFF".ToCharArray());
                bw.Write(36 + b.Length);
                bw.Write("WAVEfmt ".ToCharArray());
                bw.Write(16);
                bw.Write((ushort)1);
                bw.Write(Channels);
                bw.Write(SamplesPerSec);
                bw.Write((uint)(SamplesPerSec * align));
                bw.Write((ushort)align);
                bw.Write(BitsPerSample);
                bw.Write("data".ToCharArray());
                bw.Write(b.Length);
                bw.Write(b);
            }
            return true;
        }

        /// <summary>The 16-bit samples, or null when the data is 8-bit.</summary>
        public short[] getWaveData16() { return Data16; }

        public byte[] getWaveData8() { return Data8; }

        /// <summary>Stores a copy of data as 16-bit samples, keeping the channels and the rate.</summary>
        public void SetWaveData16(short[] data)
        {
            Data16 = (short[])data.Clone();
            Data8 = null;
            BitsPerSample = 16;
        }

        public uint getSamplesPerSec() { return SamplesPerSec; }

        public bool isStereo() { return Channels == 2; }

        /// <summary>
        /// Copies count samples from start, clamped to src. A negative count (a leftward drag)
        /// takes the samples that end at start.
        /// </summary>
        public static short[] CutWave(short[] src, int start, int count)
        {
            if (count < 0) { start += count; count = -count; }
            if (start < 0) { count += start; start = 0; }
            start = Math.Min(start, src.Length);
            count = Math.Max(0, Math.Min(count, src.Length - start));
            short[] ret = new short[count];
            Array.Copy(src, start, ret, 0, count);
            return ret;
        }
    }
}
