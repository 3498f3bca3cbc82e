/*
 * Tests how panel tables are imported. It covers parsing in CSansyouTableInfo.ReadPanelData,
 * Form1's steps from a table to a project, the start window's path that builds a table from a
 * reference image, and how CCommand reads sounds and section lines. It also covers the
 * SelectTableForm browser and NewPanelFolderNameForm's folders. NewFolder comes from TempFolders.
 * The class changes statics such as CPanelFileInfo.ScreenSize, CData.ProjectFileName,
 * CData.InstallFolder and Form1.LoadingTblFileName, so it joins the "Statics" collection, and
 * tests put those values back in finally. Private members are reached by reflection through Call
 * and Field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PanelMaker;
using Xunit;

[Collection("Statics")]
public class ImportTests : TempFolders
{
    /// <summary>Writes a table (code page 932, CR LF; '|' is a bare LF) and a 40x20 image for each name.</summary>
    static string WriteTable(string folder, string name, string text, params string[] images)
    {
        foreach (string img in images)
        {
            using (var bmp = new Bitmap(40, 20)) bmp.Save(Path.Combine(folder, img));
        }
        string path = Path.Combine(folder, name);
        // Newlines become CR LF before '|' becomes LF. In the other order, the inserted LFs would
        // also be turned into CR LF, and a table could not contain a bare LF.
        File.WriteAllText(path, text.Replace("\n", "\r\n").Replace("|", "\n"), Encoding.GetEncoding(932));
        return path;
    }

    static object Call(object o, string method, params object[] args)
    {
        try
        {
            // Public is included, so the same helper reaches both public and private instance
            // methods.
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
        catch (TargetInvocationException e)
        {
            // Rethrows the inner exception so asserts such as ThrowsAny<IOException> see the real
            // type rather than TargetInvocationException.
            throw e.InnerException;
        }
    }

    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    [Fact]
    public void LoadPanelDataReadsEachPartOfTheFormat()
    {
        string d = NewFolder();
        // ReadPanelData overwrites this static from the table's Screen= line, so the old value is
        // kept and restored in finally.
        Size screen = CPanelFileInfo.ScreenSize;
        // Two panels, all eight numbers, a short row, trailing blanks, a tail in any order, a
        // section with a blank line and an "<END>" ended by LF only.
        string path = WriteTable(d, "Winctrl0.tbl",
            "p1.png\tp2.png\n40,20,3,2,1,30,15,1\nBA  @_  J1x \nR\n+A  \n漢字ｶﾅ  A   \n" +
            "Screen=1280,1024\nSetImeOff\n<ワンタッチ文章>\nA,一\n\nA,二\n<END>|レイアウト名=配置\n<キーマクロ>\nA=ctrl\n<END>\n",
            "p1.png", "p2.png");
        try
        {
            var t = new CSansyouTableInfo();
            // An empty string means the table was read. Any other value is the reason it was
            // refused.
            Assert.Equal("", t.ReadPanelData(path));
            Assert.Equal(new object[] { "p1.png", "p2.png", 2, 40, 20, 3, 2, true, 30, 15, true, E_SetIme.off, "配置" },
                new object[] { t.ImageFile1, t.ImageFile2, t.PanelSuu, t.OrgYokoSize, t.OrgTateSize, t.YokoCount, t.TateCount,
                    t.UseAppliSize, t.YokoSize, t.TateSize, t.ChangeSameSize, t.ImeMode, t.LayoutName });
            Assert.Equal(new Size(1280, 1024), CPanelFileInfo.ScreenSize);
            // The blank line inside the section is skipped, and an <END> ending in a bare LF still
            // closes the section.
            Assert.Equal(new[] { "A,一", "A,二" }, t.TailData["ワンタッチ文章"]);
            Assert.Equal(new[] { "A=ctrl" }, t.TailData["キーマクロ"]);
            // Only the two sections are kept. The line after the first <END> is read as a setting,
            // not as section data.
            Assert.Equal(2, t.TailData.Count);
            // Joins a cell's MainCommand, SubCommand, Option and Group into one four-character
            // string.
            Func<int, int, int, string> cell = (p, y, x) =>
            {
                var b = t.GetButtonInfo(p, y, x);
                return new string(new[] { b.MainCommand, b.SubCommand, b.Option, b.Group });
            };
            // Each row is cut into four-character cells, and short rows are padded with blanks.
            // Rows fill panel 0 (3 x 2) before panel 1. The cells are counted in decoded
            // characters, so 漢字ｶﾅ is one cell, and "  A " follows it.
            Assert.Equal(new[] { "BA  ", "@_  ", "J1x ", "R   ", "    ", "    ", "+A  ", "    ", "    ", "漢字ｶﾅ", "  A ", "    " },
                new[] { cell(0, 0, 0), cell(0, 0, 1), cell(0, 0, 2), cell(0, 1, 0), cell(0, 1, 1), cell(0, 1, 2),
                        cell(1, 0, 0), cell(1, 0, 1), cell(1, 0, 2), cell(1, 1, 0), cell(1, 1, 1), cell(1, 1, 2) });
        }
        finally
        {
            CPanelFileInfo.ScreenSize = screen;
        }
    }

    /// <summary>
    /// The cases are: a file that does not exist, a width of 0, a height that is not a number, an
    /// image that is absent, and a Screen= value that is not a size.
    /// </summary>
    [Theory]
    [InlineData("none.tbl", "")]
    [InlineData("a.tbl", "p1.png\n0,20,1,1\n")]
    [InlineData("c.tbl", "p1.png\n40,x,1,1\n")]
    [InlineData("d.tbl", "missing.png\n40,20,1,1\n")]
    [InlineData("f.tbl", "p1.png\n40,20,1,1\n@_  \nScreen=big\n")]
    public void LoadPanelDataRefusesABadTable(string name, string text)
    {
        string d = NewFolder();
        // The empty-text case writes nothing, so the path points to a file that does not exist.
        string path = text == "" ? Path.Combine(d, name) : WriteTable(d, name, text, "p1.png");
        Assert.NotEqual("", new CSansyouTableInfo().ReadPanelData(path));
    }

    static Form1 NewForm1()
    {
        // KindData is static. It is emptied before each Form1 is built, and NewPanel later looks
        // up the chosen kind's item in it.
        CPanelKind.KindData.Clear();
        return new Form1();
    }

    [Fact]
    public void ImportOfATableThroughFromTablesSteps()
    {
        string d = NewFolder();
        string path = WriteTable(d, "KeyboardPanel0.tbl",
            "a.png\tb.png\n20,20,2,1\nBA  1A  \n+A  @_  \nレイアウト名=キーボードパネル\n" +
            "<ワンタッチ文章>\nA,こんにちは\n<END>\n<ＢＴＯリモコンデータ>\n1A=0102\n<END>\n<キーマクロ>\nA=ctrl+c\n<END>\n",
            "a.png", "b.png");
        var f = NewForm1();
        try
        {
            // FromTable's steps, up to the editor.
            var t = new CSansyouTableInfo();
            Assert.Equal("", t.ReadPanelData(path));
            // The kind comes from the table's file name, and KeyboardPanel0.tbl gives AI_Key.
            var pk = CPanelKind.GetEnumByFileName(path);
            Assert.Equal(E_PanelKind.AI_Key, pk);
            // This static is read by the later steps. TableSoundWithATakenNameGetsAnotherName
            // shows that sounds are found in a folder named after this table.
            Form1.LoadingTblFileName = path;
            var pinfo = new CPanelFileInfo();
            pinfo.Init(pk, t.OrgYokoSize, t.OrgTateSize, t.YokoCount, t.TateCount, t.UseAppliSize, t.YokoSize, t.TateSize, t.ChangeSameSize);
            pinfo.LayoutName = t.LayoutName;
            CData.ProjectFileName = Path.Combine(d, "p.pnprj");
            CData.MakeResourceFolder(true);
            // The read-aloud sounds as FromTable copies them from the table's folder.
            foreach (string s in new[] { "P0-00-00", "P0--00", "P0-01" })
            {
                File.WriteAllText(CData.GetSoundFileName(s), "");
            }
            // Cuts the 40 x 20 picture into the 2 x 1 grid of 20 x 20 buttons for panel index 0.
            // The second picture goes to panel 1 once HaveSecondPanel is set.
            using (var bmp = new Bitmap(Path.Combine(d, t.ImageFile1))) Call(f, "MakeButtonFromTable", pinfo, bmp, 0, false);
            pinfo.HaveSecondPanel = true;
            using (var bmp = new Bitmap(Path.Combine(d, t.ImageFile2))) Call(f, "MakeButtonFromTable", pinfo, bmp, 1, false);
            Call(f, "SetButtonCommandByTableData", t, pinfo, pk);

            var images = pinfo.ButtonInfo1.Concat(pinfo.ButtonInfo2).Select(b => b.ImageFileName).ToList();
            // Each of the four buttons (two per panel) gets its own image file in the project's
            // image folder.
            Assert.Equal(4, images.Distinct().Count());
            Assert.All(images, i => Assert.True(File.Exists(Path.Combine(d, "p_Resource", "Image", i + ".png"))));
            Assert.Equal(new[] { "P0-00-00", "P0--00", "P0-01" },
                new[] { pinfo.ButtonInfo1[0].SoundFileName, pinfo.HorizonSound1[0], pinfo.VerticalSound1[1] });
            // The table's remote-data section sets the static RemoconName.
            Assert.Equal("BTO", CPanelFileInfo.RemoconName);
            Assert.Equal("キーボードパネル", pinfo.LayoutName);
            var c = new[] { pinfo.ButtonInfo1[0].Command, pinfo.ButtonInfo1[1].Command, pinfo.ButtonInfo2[0].Command, pinfo.ButtonInfo2[1].Command };
            // The main and sub commands of the four buttons, in order, are BA, 1A, +A and @_.
            Assert.Equal("BA1A+A@_", new string(c.SelectMany(x => new[] { x.Command, x.SubCommand }).ToArray()));
            // The section lines are matched to buttons by key. A,こんにちは gives BA its text, 1A=0102
            // gives StringList to 1A, and A=ctrl+c gives the key macro to +A.
            Assert.Equal("こんにちは", c[0].StringData);
            Assert.Equal(new[] { "0102" }, c[1].StringList);
            Assert.Equal("ctrl+c", c[2].StringData);
        }
        finally
        {
            f.Dispose();
        }
    }

    /// <summary>
    /// Fills the start window's new-panel fields: a 2x1 panel of 20x20 buttons of the kind,
    /// chosen by its item in the kind list, with the reference image img. The window's settings file is kept as it was.
    /// </summary>
    static void NewPanel(Form1 f, string d, E_PanelKind kind, string img, int remocon, Action check)
    {
        string opt = Path.Combine(CData.DataFolder, "option.inf");
        // Null when no settings file existed, so the finally block deletes any file the click
        // wrote rather than leaving it.
        byte[] keep = File.Exists(opt) ? File.ReadAllBytes(opt) : null;
        try
        {
            f.Show();
            Field<TabControl>(f, "MainPage").SelectedTab = Field<TabPage>(f, "tabPage1");
            Field<TabControl>(f, "tabControl2").SelectedTab = Field<TabPage>(f, "tabPage4");
            Field<TextBox>(f, "ED_ProjectFolder").Text = d;
            Field<TextBox>(f, "ED_SaveFileName").Text = "p";
            Field<TextBox>(f, "ED_Width").Text = "20";
            Field<TextBox>(f, "ED_Height").Text = "20";
            Field<TextBox>(f, "ED_YokoSuu").Text = "2";
            Field<TextBox>(f, "ED_TateSuu").Text = "1";
            // The kind is chosen by its exact item text from CPanelKind.KindData.
            Field<ComboBox>(f, "CB_PanelKind").SelectedItem = CPanelKind.KindData.Find(k => k.kind == kind).ItemString;
            // -1 leaves no remote chosen. Index 1 is the case that later yields NAN.
            Field<ComboBox>(f, "CB_RimoconKind").SelectedIndex = remocon;
            // The private field holding the reference image path is set directly.
            f.GetType().GetField("SansyouGazouFileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, img);
            check();
        }
        finally
        {
            // Removes the copy named "work" plus the image's file name that the click leaves in
            // DataFolder.
            File.Delete(Path.Combine(CData.DataFolder, "work" + Path.GetFileName(img)));
            if (keep != null) File.WriteAllBytes(opt, keep);
            else File.Delete(opt);
            f.Dispose();
        }
    }

    /// <summary>
    /// Kinds with no remote chosen (-1) expect an empty remote name. AI_Key with remote index 1
    /// expects NAN.
    /// </summary>
    [Theory]
    [InlineData(E_PanelKind.HL_Main, -1, "")]
    [InlineData(E_PanelKind.HL_Web, -1, "")]
    [InlineData(E_PanelKind.AI_Zoom, -1, "")]
    [InlineData(E_PanelKind.AI_Key, 1, "NAN")]
    public void ReferenceImageMakesATableOfTheChosenKind(E_PanelKind kind, int remocon, string remoconName)
    {
        string d = NewFolder();
        // Only the 40 x 20 ref.png matters here, and x.txt is an empty side file.
        WriteTable(d, "x.txt", "", "ref.png");
        // A file where the new project's image folder goes stops the import at FromTable's
        // MakeResourceFolder: after the temporary table is read, before the editor would open.
        Directory.CreateDirectory(Path.Combine(d, "p_Resource"));
        File.WriteAllText(Path.Combine(d, "p_Resource", "Image"), "");
        var f = NewForm1();
        NewPanel(f, d, kind, Path.Combine(d, "ref.png"), remocon, () =>
        {
            // Call unwraps the reflection exception, so the IOException from the blocked folder
            // reaches the assert.
            Assert.ThrowsAny<IOException>(() => Call(f, "BT_NewPanel_Click", null, EventArgs.Empty));
            Assert.Equal(kind, CPanelFileInfo.PanelKind);
            // The generated table sits in DataFolder under TblFileName. It is deleted right after
            // reading, before any assert can fail and leave it behind.
            string tbl = Path.Combine(CData.DataFolder, CPanelFileInfo.TblFileName);
            var t = new CSansyouTableInfo();
            string why = t.ReadPanelData(tbl);
            File.Delete(tbl);
            Assert.Equal("", why);
            // GetRemoconKind reads the remote name back out of the table's tail sections.
            Assert.Equal(remoconName, f.GetRemoconKind(t.TailData));
        });
    }

    [Fact]
    public void ReferenceImageLeavesAnExistingProjectWholeBeforeTheOverwriteQuestion()
    {
        string d = NewFolder();
        File.WriteAllText(Path.Combine(d, "p.pnprj"), "");
        Directory.CreateDirectory(Path.Combine(d, "p_Resource", "Image"));
        string keep = Path.Combine(d, "p_Resource", "Image", "keep.png");
        File.WriteAllText(keep, "");
        var f = NewForm1();
        // The import stops at a reference image that is gone, before FromTable asks to overwrite.
        NewPanel(f, d, E_PanelKind.HL_Main, Path.Combine(d, "gone.png"), -1, () =>
        {
            Assert.ThrowsAny<Exception>(() => Call(f, "BT_NewPanel_Click", null, EventArgs.Empty));
            // The import had already written the HL_Main table into DataFolder before it stopped,
            // so it is removed here.
            File.Delete(Path.Combine(CData.DataFolder, "mainpanel0.tbl"));
            // The project's existing picture survives, because the import stopped before touching
            // the project.
            Assert.True(File.Exists(keep));
        });
    }

    static void WriteWav(string path)
    {
        // 4410 16-bit samples of a sine wave with amplitude 8000, well inside the short range.
        var samples = Enumerable.Range(0, 4410).Select(i => (short)(Math.Sin(i / 5.0) * 8000)).ToArray();
        using (var w = new BinaryWriter(File.Create(path)))
        {
            // A RIFF/WAVE header. The RIFF size is 36 plus the data bytes, and the fmt chunk is 16
            // bytes of PCM (format 1), mono, 44100 Hz.
            w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples.Length * 2); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            // The byte rate is 88200 (44100 x 2 bytes) and the block align is 2, so the 4410
            // samples last one tenth of a second.
            w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(44100); w.Write(88200); w.Write((short)2); w.Write((short)16);
            w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples.Length * 2);
            foreach (short v in samples) w.Write(v);
        }
    }

    [Fact]
    public void ResourceFolderKeepsItsFilesUnlessAskedToClear()
    {
        CData.ProjectFileName = Path.Combine(NewFolder(), "p.pnprj");
        CData.MakeResourceFolder(true);
        string snd = CData.GetSoundFileName("keep");
        File.WriteAllText(snd, "");
        // false keeps files already in the resource folder.
        CData.MakeResourceFolder(false);
        Assert.True(File.Exists(snd));
        // true empties it, so the sound written earlier is gone.
        CData.MakeResourceFolder(true);
        Assert.False(File.Exists(snd));
    }

    [Fact]
    public void TableSoundWithATakenNameGetsAnotherName()
    {
        string d = NewFolder();
        // The table's sounds are read from the folder named after the table, mainpanel0_リソース,
        // beside it.
        Directory.CreateDirectory(Path.Combine(d, "mainpanel0_リソース"));
        string wav = Path.Combine(d, "mainpanel0_リソース", "voice.wav");
        WriteWav(wav);
        CData.ProjectFileName = Path.Combine(d, "p.pnprj");
        CData.MakeResourceFolder(true);
        // The project already holds a sound named voice, with contents "old".
        File.WriteAllText(CData.GetSoundFileName("voice"), "old");
        Form1.LoadingTblFileName = Path.Combine(d, "mainpanel0.tbl");
        var pinfo = new CPanelFileInfo();
        pinfo.Init(E_PanelKind.HL_Main, 20, 20, 1, 1);
        var cm = pinfo.ButtonInfo1[0].Command;
        // The %voice.wav after A, names a sound. Because voice is taken, the copy is stored as
        // voice_.wav, and the old file is left alone.
        cm.SetDataBySansyouTableInfo(new CSansyouTableButtonCommandInfo { MainCommand = 'B', SubCommand = 'A' },
            new Dictionary<string, List<string>> { { "ワンタッチ文章", new List<string> { "A,%voice.wav" } } });
        Assert.Equal("voice_.wav", cm.StringData);
        Assert.Equal("old", File.ReadAllText(CData.GetSoundFileName("voice")));
    }

    /// <summary>A section line of the kind, from a table made on a screen half this one's size (a jump point scales, its further fields stay).</summary>
    [Theory]
    [InlineData(E_PanelKind.HL_KikiSousa, 'R', "外部コマンド", "A=calc.exe", "calc.exe")]
    [InlineData(E_PanelKind.HL_WinCtrl, 'J', "ジャンプマウスデータ", "A=p,10,20,1,2", "p,20,40,1,2")]
    public void TableSectionLineIsReadForTheKind(E_PanelKind kind, char main, string section, string line, string data)
    {
        Size screen = CPanelFileInfo.ScreenSize;
        // Half the primary screen's size makes the table's screen half this one, so jump
        // coordinates double: 10,20 becomes 20,40.
        CPanelFileInfo.ScreenSize = new Size(Screen.PrimaryScreen.Bounds.Width / 2, Screen.PrimaryScreen.Bounds.Height / 2);
        try
        {
            var pinfo = new CPanelFileInfo();
            pinfo.Init(kind, 20, 20, 1, 1);
            var cm = pinfo.ButtonInfo1[0].Command;
            cm.SetDataBySansyouTableInfo(new CSansyouTableButtonCommandInfo { MainCommand = main, SubCommand = 'A' },
                new Dictionary<string, List<string>> { { section, new List<string> { line } } });
            // For HL_KikiSousa the R line's text after A= is taken as it is. For HL_WinCtrl only
            // the two coordinates after the first field are scaled.
            Assert.Equal(data, cm.StringData);
        }
        finally
        {
            CPanelFileInfo.ScreenSize = screen;
        }
    }

    [Fact]
    public void BrowserShowsTheImagesOfAFolderJoinedWithBackslashes()
    {
        string d = NewFolder();
        Directory.CreateDirectory(Path.Combine(d, "sub"));
        using (var bmp = new Bitmap(40, 20)) bmp.Save(Path.Combine(d, "sub", "a.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
        using (var s = new SelectTableForm(true))
        {
            // The folder path is joined with a literal backslash, the form the browser is shown to
            // accept.
            Call(s, "SetTableList", d + "\\sub");
            var bt = (Button)Field<FlowLayoutPanel>(s, "TablePanel").Controls[0];
            Assert.Equal(new Size(40, 20), bt.BackgroundImage.Size);
            // Tag holds the picture's full path, and the file opens as the same 40-pixel-wide
            // image.
            using (var b = new Bitmap((string)bt.Tag)) Assert.Equal(40, b.Width);
        }
    }

    [Fact]
    public void BrowserReleasesEveryButtonOnAnotherFolderAndOnClose()
    {
        string d = NewFolder();
        foreach (string n in new[] { "a.bmp", "b.bmp", "c.bmp" })
            using (var bmp = new Bitmap(4, 4)) bmp.Save(Path.Combine(d, n), System.Drawing.Imaging.ImageFormat.Bmp);
        using (var s = new SelectTableForm(true))
        {
            var panel = Field<FlowLayoutPanel>(s, "TablePanel");
            Call(s, "SetTableList", d);
            // Keeps the buttons from the first listing, to check that the second listing disposes
            // them.
            var old = panel.Controls.Cast<Control>().ToList();
            Call(s, "SetTableList", d);
            Assert.All(old, c => Assert.True(c.IsDisposed));
            var shown = panel.Controls.Cast<Control>().ToList();
            Assert.Equal(3, shown.Count);
            // Invoked with null sender and args. Closing must dispose the buttons shown now.
            Call(s, "SelectTableForm_FormClosing", null, null);
            Assert.All(shown, c => Assert.True(c.IsDisposed));
        }
    }

    static List<TreeNode> Nodes(TreeNodeCollection nodes)
    {
        // Flattens the tree depth-first, with each node before its children, so nodes at any depth
        // can be searched.
        return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToList();
    }

    [Fact]
    public void BrowserShowsTheBasePanelTableOfTheInstallFolder()
    {
        string install = CData.InstallFolder;
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs", "install"))) dir = Path.GetDirectoryName(dir);
        CData.InstallFolder = Path.Combine(dir, "stubs", "install");
        try
        {
            using (var s = new SelectTableForm(false))
            {
                Call(s, "SetFolderTree");
                // The node's Tag holds the folder path that SetTableList expects.
                var node = Nodes(Field<TreeView>(s, "FolderTree").Nodes).First(n => n.Text == "基本パネル");
                Call(s, "SetTableList", (string)node.Tag);
                var bt = (Button)Field<FlowLayoutPanel>(s, "TablePanel").Controls[0];
                Assert.Equal("mainpanel0.tbl", Path.GetFileName((string)bt.Tag));
                // The listed table's button shows its 160 x 120 picture.
                Assert.Equal(new Size(160, 120), bt.BackgroundImage.Size);
            }
        }
        finally
        {
            CData.InstallFolder = install;
        }
    }

    /// <summary>
    /// The cases are an empty name, a name with a slash, and a name ending in a dot.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("a/b")]
    [InlineData("山田.")]
    public void NewPanelFolderRefusesAName(string name)
    {
        Assert.NotEqual("", NewPanelFolderNameForm.CheckName(name));
    }

    [Fact]
    public void NewPanelFolderIsMadeInBothDataFoldersAndListedByTheBrowser()
    {
        string install = CData.InstallFolder;
        string d = NewFolder();
        // folder.dat, holding d, is placed in the folder that becomes InstallFolder.
        File.WriteAllText(Path.Combine(d, "folder.dat"), d);
        CData.InstallFolder = d;
        // A Guid in "N" form (hex digits, no hyphens) keeps the name unique between runs.
        string name = "山田" + Guid.NewGuid().ToString("N");
        // Cleanup removes only the new subfolder if the AI data folder was already there, and
        // otherwise the whole folder the test created.
        bool hadAi = Directory.Exists(CData.HeartyAiDataFolder);
        try
        {
            Assert.Equal("", NewPanelFolderNameForm.CheckName(name));
            NewPanelFolderNameForm.MakeFolders(name);
            Assert.True(Directory.Exists(CData.HeartyLadderDataFolder + "\\パネルデータ" + name));
            using (var s = new SelectTableForm(false))
            {
                Call(s, "SetFolderTree");
                // One node per data folder, so two nodes carry the new name.
                Assert.Equal(2, Nodes(Field<TreeView>(s, "FolderTree").Nodes).Count(n => n.Text == "パネルデータ" + name));
            }
        }
        finally
        {
            Directory.Delete(hadAi ? CData.HeartyAiDataFolder + "\\パネルデータ" + name : CData.HeartyAiDataFolder, true);
            CData.InstallFolder = install;
        }
    }
}
