// Stand-in for Windows' ACM MP3 codec, which NAudio's Mp3FileReader uses by default: the frames
// are decoded by the managed decoder NLayer and handed back as 16-bit PCM. Pass it to
// new Mp3FileReader(path, f => new Mp3Decoder(f)).
using System;
using NAudio.Wave;
using NLayer;

namespace PanelMakerStubs
{
    public class Mp3Decoder : IMp3FrameDecompressor
    {
        private readonly MpegFrameDecoder decoder = new MpegFrameDecoder();
        private readonly Frame frame = new Frame();
        private readonly float[] samples = new float[1152 * 2];

        public Mp3Decoder(WaveFormat mp3Format)
        {
            OutputFormat = new WaveFormat(mp3Format.SampleRate, 16, mp3Format.Channels);
        }

        public WaveFormat OutputFormat { get; private set; }

        public int DecompressFrame(Mp3Frame mp3Frame, byte[] dest, int destOffset)
        {
            frame.Mp3 = mp3Frame;
            frame.Reset();
            int n = decoder.DecodeFrame(frame, samples, 0);
            for (int i = 0; i < n; i++)
            {
                short s = (short)(Math.Max(-1f, Math.Min(1f, samples[i])) * short.MaxValue);
                dest[destOffset + i * 2] = (byte)s;
                dest[destOffset + i * 2 + 1] = (byte)(s >> 8);
            }
            return n * 2;
        }

        public void Reset()
        {
            decoder.Reset();
        }

        /// <summary>
        /// Nothing is released here, whereas NAudio's ACM-based decompressor disposes the
        /// conversion stream it opened.
        /// </summary>
        public void Dispose()
        {
        }

        // One NAudio frame seen as an NLayer frame; the bits are read after the header (and CRC).
        private class Frame : IMpegFrame
        {
            public Mp3Frame Mp3;
            private int offset, bitCount;
            private ulong bits;

            public int SampleRate { get { return Mp3.SampleRate; } }
            public int SampleRateIndex { get { return (Mp3.RawData[2] >> 2) & 3; } }
            public int FrameLength { get { return Mp3.FrameLength; } }
            public int BitRate { get { return Mp3.BitRate; } }
            public int BitRateIndex { get { return Mp3.BitRateIndex; } }
            public MpegChannelMode ChannelMode { get { return (MpegChannelMode)Mp3.ChannelMode; } }
            public int ChannelModeExtension { get { return Mp3.ChannelExtension; } }
            public int SampleCount { get { return Mp3.SampleCount; } }
            public bool HasCrc { get { return Mp3.CrcPresent; } }
            public bool IsCopyrighted { get { return Mp3.Copyright; } }
            public bool IsCorrupted { get { return false; } }

            public NLayer.MpegVersion Version
            {
                get
                {
                    switch (Mp3.MpegVersion)
                    {
                        case NAudio.Wave.MpegVersion.Version1: return NLayer.MpegVersion.Version1;
                        case NAudio.Wave.MpegVersion.Version2: return NLayer.MpegVersion.Version2;
                        case NAudio.Wave.MpegVersion.Version25: return NLayer.MpegVersion.Version25;
                        default: return NLayer.MpegVersion.Unknown;
                    }
                }
            }

            public NLayer.MpegLayer Layer
            {
                get
                {
                    switch (Mp3.MpegLayer)
                    {
                        case NAudio.Wave.MpegLayer.Layer1: return NLayer.MpegLayer.LayerI;
                        case NAudio.Wave.MpegLayer.Layer2: return NLayer.MpegLayer.LayerII;
                        case NAudio.Wave.MpegLayer.Layer3: return NLayer.MpegLayer.LayerIII;
                        default: return NLayer.MpegLayer.Unknown;
                    }
                }
            }

            public void Reset()
            {
                offset = Mp3.CrcPresent ? 6 : 4;
                bits = 0;
                bitCount = 0;
            }

            public int ReadBits(int count)
            {
                while (bitCount < count)
                {
                    bits = (bits << 8) | (offset < Mp3.FrameLength ? Mp3.RawData[offset++] : 0u);
                    bitCount += 8;
                }
                bitCount -= count;
                return (int)((bits >> bitCount) & ((1UL << count) - 1));
            }
        }
    }
}
