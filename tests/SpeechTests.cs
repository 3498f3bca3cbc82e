/*
 * Tests speech generation in SelectSoundForm using the engine folder found under stubs/install
 * above the test binaries. The constructor points CData.InstallFolder there and sets TalkSpeed to
 * 10; Dispose puts the earlier folder back. A nested subclass exposes the protected engine handle
 * and the text splitting, and private handlers are called by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PanelMaker;
using Xunit;

// Speech through the stand-in engine (stubs/speech, stubs/install).
[Collection("Statics")]
public class SpeechTests : IDisposable
{
    static readonly string StandIn = FindStandIn();
    readonly string savedFolder = CData.InstallFolder;

    public SpeechTests()
    {
        CData.InstallFolder = StandIn;
        CData.TalkSpeed = 10;
    }

    public void Dispose()
    {
        CData.InstallFolder = savedFolder;
    }

    /// <summary>
    /// Walks up from the base directory until some ancestor holds stubs/install. If none does,
    /// GetDirectoryName ends at null and Path.Combine throws.
    /// </summary>
    static string FindStandIn()
    {
        string d = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(d, "stubs", "install"))) d = Path.GetDirectoryName(d);
        return Path.Combine(d, "stubs", "install");
    }

    class SpeechForm : SelectSoundForm
    {
        public SpeechForm() : base("", "") { }
        public bool Offered => AquesTalkHandle != IntPtr.Zero;
        /// <summary>
        /// Runs SetTalkData with 100 and returns the list it fills.
        /// </summary>
        public List<CTalkData> Split(string text) { SetTalkData(text, 100); return TalkData; }
    }

    static object Call(object form, string name, params object[] args) =>
        typeof(SelectSoundForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Invoke(form, args);

    [Theory]
    [InlineData("あ。。。い", "あ。|2,い|0")]
    [InlineData("あ・・い", "あ。|1,い|0")]
    [InlineData("あ。。", "あ。|1")]
    [InlineData("あ。。\r\n", "あ。|1")]
    [InlineData("_すぃ_す_ちゅ！", "_スィ_ス_チュ。|0")]
    public void SetTalkDataSplitsAtDoubleStopsAndConvertsEachPart(string text, string expected)
    {
        using (var f = new SpeechForm())
        {
            Assert.Equal(expected, string.Join(",", f.Split(text).Select(t => t.Text + "|" + t.Muon)));
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SpeechIsOfferedOnlyWithTheEngineInTheInstallFolder(bool installed)
    {
        // The not-installed case uses a new temporary path that does not exist.
        if (!installed) CData.InstallFolder = Path.GetTempPath() + Guid.NewGuid();
        using (var f = new SpeechForm())
        {
            Call(f, "SelectSoundForm_Shown", null, EventArgs.Empty);
            var voices = ((ComboBox)f.Controls.Find("comboBox1", true)[0]).Items.Cast<string>();
            Assert.Equal(installed, f.Offered);
            Assert.Equal(installed ? new[] { "standin" } : new string[0], voices);
        }
    }

    // With no dictionary the converter is not made: generating says so and makes no sound.
    [Fact]
    public void GenerateWithoutTheDictionarySaysSoAndMakesNoSound()
    {
        using (var f = new SpeechForm())
        {
            Call(f, "SelectSoundForm_Shown", null, EventArgs.Empty);
            // Clearing CVc2.ins after Shown and pointing the install folder at a missing path
            // leaves Talk with no dictionary to use.
            CVc2.ins = IntPtr.Zero;
            CData.InstallFolder = Path.GetTempPath() + Guid.NewGuid();
            Assert.Equal(1, ExportTests.MessageBoxesOf(() => Call(f, "Talk", 100, "あいう", true)));
            Assert.Null(f.MainWave);
        }
    }

    [Fact]
    public void GenerateMakesTheDialogsSoundAsLongAsTheTextAndListenReturns()
    {
        using (var f = new SpeechForm())
        {
            Call(f, "SelectSoundForm_Shown", null, EventArgs.Empty);
            Call(f, "Talk", 100, "あいう", false);
            Call(f, "Talk", 100, "あいう", true);
            int shortLength = f.MainWave.getWaveData16().Length;
            Call(f, "Talk", 100, "あいうえおかきくけこ", true);
            int longLength = f.MainWave.getWaveData16().Length;
            Assert.False(f.MainWave.isStereo());
            // Ten characters against three: longLength*3 must be within 30 of shortLength*10, so
            // the length grows in proportion to the text.
            Assert.InRange(longLength * 3, shortLength * 10 - 30, shortLength * 10 + 30);
        }
    }
}
