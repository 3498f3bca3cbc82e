/*
 * Checks the Cwav WAV reader and writer, and the SelectSoundForm sound dialog, against files built
 * byte by byte in a temporary folder. Every test gets a new folder, whose project file name fixes
 * CData's sound folder. MainForm.ButtonPanelList is cleared so no panel from an earlier test is
 * seen. Loading is checked for 8 and 16 bit, mono and stereo, the 18-byte fmt chunk and an extra
 * chunk, and rejected files must leave the reader empty. Dialog handlers are called by reflection
 * on forms that are never shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CwavName;
using PanelMaker;
using Xunit;

[Collection("Statics")]
public class SoundTests : TempFolders
{
    private readonly string Dir;

    /// <summary>
    /// xUnit builds a new instance per test, so this runs before each one. The sound folder is
    /// derived from ProjectFileName and is created up front.
    /// </summary>
    public SoundTests()
    {
        Dir = NewFolder();
        CData.ProjectFileName = Path.Combine(Dir, "p.pnprj");
        Directory.CreateDirectory(CData.GetSoundFolder());
        MainForm.ButtonPanelList.Clear();
    }

    // A RIFF/WAVE file: fmt chunk of 16 bytes (18 with fmt18, as NAudio writes), an optional
    // LIST chunk of odd size before the data, and the samples as raw bytes.
    private string Wav(string name, int ch, int bits, int rate, byte[] data, bool fmt18 = false, bool extra = false, int tag = 1)
    {
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        // The RIFF size is left as 0. The byte rate is rate*ch*bits/8, for example 22050*2*16/8 =
        // 88200, and the block align is ch*bits/8, which is 4 for 16-bit stereo.
        w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(0); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        w.Write(fmt18 ? 18 : 16); w.Write((short)tag); w.Write((short)ch); w.Write(rate);
        w.Write(rate * ch * bits / 8); w.Write((short)(ch * bits / 8)); w.Write((short)bits);
        // The two extra bytes make the fmt chunk the 18 bytes its length field claims.
        if (fmt18) w.Write((short)0);
        // LIST claims an odd size of 3 but 4 bytes follow, so a reader that pads odd chunks to an
        // even length lands exactly on "data".
        if (extra) { w.Write(Encoding.ASCII.GetBytes("LIST")); w.Write(3); w.Write(new byte[4]); }
        w.Write(Encoding.ASCII.GetBytes("data")); w.Write(data.Length); w.Write(data);
        string fn = Path.Combine(Dir, name);
        File.WriteAllBytes(fn, ms.ToArray());
        return fn;
    }

    /// <summary>
    /// Builds n frames of a slow sine. Because i / ch is integer division, every channel in a frame
    /// gets the same value. 8-bit samples are unsigned around 128 at amplitude 100; 16-bit samples
    /// are signed at amplitude 10000, in BitConverter byte order.
    /// </summary>
    private static byte[] Sine(int n, int ch, int bits)
    {
        var b = new byte[n * ch * bits / 8];
        for (int i = 0; i < n * ch; i++)
        {
            double v = Math.Sin(i / ch * 0.05);
            if (bits == 8) b[i] = (byte)(128 + v * 100);
            else BitConverter.GetBytes((short)(v * 10000)).CopyTo(b, i * 2);
        }
        return b;
    }

    [Theory]
    [InlineData(1, 16, false, false)]
    [InlineData(2, 16, true, false)]
    [InlineData(1, 8, false, true)]
    [InlineData(2, 8, true, true)]
    public void LoadWav_ReadsEachFormat_AndSaveWavKeepsIt(int ch, int bits, bool fmt18, bool extra)
    {
        byte[] data = Sine(100, ch, bits);
        var w = new Cwav();
        Assert.True(w.loadWav(Wav("a.wav", ch, bits, 22050, data, fmt18, extra)));
        string saved = Path.Combine(Dir, "s.wav");
        w.saveWav(saved);
        var r = new Cwav();
        Assert.True(r.loadWav(saved));
        // The saved file is exactly a 44-byte header plus the samples, so neither the 18-byte fmt
        // nor the LIST chunk is written back.
        Assert.Equal(44 + data.Length, new FileInfo(saved).Length);
        foreach (Cwav c in new[] { w, r })
        {
            Assert.Equal(22050u, c.getSamplesPerSec());
            Assert.Equal(ch == 2, c.isStereo());
            // 8-bit data stays bytes with no 16-bit array. For 16-bit, sample 10 is bytes 20 and
            // 21 of the data.
            if (bits == 8) { Assert.Null(c.getWaveData16()); Assert.Equal(data, c.getWaveData8()); }
            else Assert.Equal(BitConverter.ToInt16(data, 20), c.getWaveData16()[10]);
        }
    }

    [Theory]
    [InlineData("text")]
    [InlineData("24bit")]
    [InlineData("float")]
    public void LoadWav_OtherFiles_FalseAndEmpty(string kind)
    {
        // Three rejected inputs: plain text, a 24-bit PCM file, and a 32-bit file with format tag
        // 3.
        string fn = kind == "text" ? Path.Combine(Dir, "t.wav")
            : kind == "24bit" ? Wav("b.wav", 1, 24, 44100, new byte[30]) : Wav("f.wav", 1, 32, 44100, new byte[40], tag: 3);
        if (kind == "text") File.WriteAllText(fn, "not a sound");
        var w = new Cwav();
        // A good file is loaded first, so the failed load must also clear it: both arrays null and
        // the rate 0.
        Assert.True(w.loadWav(Wav("a.wav", 1, 16, 44100, Sine(10, 1, 16))));
        Assert.False(w.loadWav(fn));
        Assert.Null(w.getWaveData16());
        Assert.Null(w.getWaveData8());
        Assert.Equal(0u, w.getSamplesPerSec());
    }

    [Theory]
    [InlineData(2, 3, 2, 3)]     // inside
    [InlineData(8, 5, 8, 2)]     // past the end
    [InlineData(-2, 4, 0, 2)]    // before the start
    [InlineData(5, -3, 2, 3)]    // leftward drag ends at start
    [InlineData(3, -6, 0, 3)]    // leftward past the start
    [InlineData(12, 3, 10, 0)]   // start past the end
    public void CutWave_Clamps(int start, int count, int first, int len)
    {
        short[] src = Enumerable.Range(0, 10).Select(i => (short)i).ToArray();
        short[] cut = Cwav.CutWave(src, start, count);
        Assert.Equal(src.Skip(first).Take(len), cut);
    }

    [Fact]
    public void SetMainFile_StereoLoadTrimSave_GivesMonoSoundFile()
    {
        // A 5000-frame stereo file goes through SetMainFile, then 3000 samples from index 1000 are
        // kept.
        Cwav w = SelectSoundForm.SetMainFile(Wav("st.wav", 2, 16, 44100, Sine(5000, 2, 16)), false);
        w.SetWaveData16(Cwav.CutWave(w.getWaveData16(), 1000, 3000));
        string fn = CData.GetSoundFileName("s1");
        w.saveWav(fn);
        var r = new Cwav();
        Assert.True(r.loadWav(fn));
        Assert.False(r.isStereo());
        Assert.Equal(44100u, r.getSamplesPerSec());
        // The saved file is mono at 44100 with exactly the 3000 cut samples.
        Assert.Equal(3000, r.getWaveData16().Length);
    }

    // A file that is no WAV gives null (the callers' message), and 8-bit mono at 44.1 kHz and
    // above is converted like the other rates instead of throwing.
    [Theory]
    [InlineData(0, 0)]
    [InlineData(22050, 4000)]
    [InlineData(44100, 2000)]
    [InlineData(48000, 1837)]
    public void SetMainFile_BadFileAnd8BitMono(int rate, int expected)
    {
        // 2000 samples at 22050 become about 4000 at 44100, stay 2000 at 44100, and become about
        // 1837 at 48000 (2000*44100/48000 = 1837.5). The range allows two fewer for rounding.
        string fn = rate == 0 ? Path.Combine(Dir, "t.wav") : Wav("m8.wav", 1, 8, rate, Sine(2000, 1, 8));
        if (rate == 0) File.WriteAllText(fn, "not a sound");
        Cwav w = SelectSoundForm.SetMainFile(fn, false);
        if (rate == 0) { Assert.Null(w); return; }
        Assert.Equal(44100u, w.getSamplesPerSec());
        Assert.InRange(w.getWaveData16().Length, expected - 2, expected);
    }

    [Fact]
    public void Ok_NewSoundWithExistingNameUnused_SetsFileName()
    {
        // A file named "taken" already sits in the sound folder before the dialog picks that name.
        File.WriteAllBytes(CData.GetSoundFileName("taken"), new byte[4]);
        var f = new SelectSoundForm("", "x");
        f.MainWave = SelectSoundForm.SetMainFile(Wav("a.wav", 1, 16, 44100, Sine(5000, 1, 16)), false);
        Call(f, "drawWave");
        ((TextBox)Field(f, "ED_Name").GetValue(f)).Text = "taken";
        // With BigChange true and the name already used by a file, OK must still close the dialog
        // with OK and keep that name.
        Field(f, "BigChange").SetValue(f, true);
        Call(f, "BT_OK_Click", null, EventArgs.Empty);
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.Equal("taken", f.FileName);
        f.Dispose();
    }

    // Preview on a dialog that holds no sound (none yet, or a bad file kept out) returns.
    [Fact]
    public void Preview_WithoutSound_Returns()
    {
        var f = new SelectSoundForm("", "x");
        Call(f, "BT_Shityou_Click", null, EventArgs.Empty);
        Assert.Null(f.MainWave);
        f.Dispose();
    }

    // Raising the volume again holds the loudest samples at the ends of the range, not wrapped round.
    [Fact]
    public void Volume_RaisedTwice_HoldsLoudSamples()
    {
        var f = new SelectSoundForm("", "x");
        Call(f, "SelectSoundForm_Shown", null, EventArgs.Empty);
        f.MainWave = SelectSoundForm.SetMainFile(Wav("a.wav", 1, 16, 44100, Sine(5000, 1, 16)), false);
        ((ComboBox)Field(f, "CB_Volume").GetValue(f)).Text = "200";
        Call(f, "BT_Volume_Click", null, EventArgs.Empty);
        Call(f, "BT_Volume_Click", null, EventArgs.Empty);
        Assert.Equal(short.MaxValue, f.MainWave.getWaveData16().Max());
        Assert.Equal(short.MinValue, f.MainWave.getWaveData16().Min());
        f.Dispose();
    }

    /// <summary>
    /// Both helpers reach private instance members only; Call discards any return value.
    /// </summary>
    private static FieldInfo Field(object o, string n) => o.GetType().GetField(n, BindingFlags.NonPublic | BindingFlags.Instance);
    private static void Call(object o, string n, params object[] a) => o.GetType().GetMethod(n, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, a);
}
