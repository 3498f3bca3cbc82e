/*
 * xUnit tests of table export and of the dialogs around it, each run in a fresh temporary folder.
 * The constructor points the static project file name into that folder, creates the sound folder
 * with one sound "snd", and clears the selected button. Dispose restores CData.InstallFolder,
 * disposes every form the test opened and deletes the folder. Project builds a CPanelFileInfo from
 * a compact cell string, and Export shows a MainForm on it and reads back the written table. The
 * dialog tests reach private controls and handlers through Field and Click, and MessageBoxesOf
 * closes any message boxes they raise.
 */
using System;
using System.Collections;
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
public class ExportTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for every test, so each test gets its own GUID-named folder.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    /// <summary>
    /// The value is read when the instance is built, so Dispose can put back whatever a dialog test
    /// assigns.
    /// </summary>
    readonly string installFolder = CData.InstallFolder;
    readonly List<Form> forms = new List<Form>();

    public ExportTests()
    {
        Directory.CreateDirectory(Path.Combine(dir, "out"));
        CData.ProjectFileName = Path.Combine(dir, "p.pnprj");
        Directory.CreateDirectory(CData.GetSoundFolder());
        // The sound file holds only the text "RIFF", and tests refer to it as "snd" or "snd.wav".
        File.WriteAllText(CData.GetSoundFileName("snd"), "RIFF");
        CPanelFileInfo.RemoconName = "BTO";
        // SelectedButton is static, so clearing it keeps one test's selection from reaching the
        // next.
        MainForm.SelectedButton.Clear();
    }

    public void Dispose()
    {
        CData.InstallFolder = installFolder;
        forms.ForEach(f => f.Dispose());
        Directory.Delete(dir, true);
    }

    // cells: "main[sub]:data" per button, ';' between buttons; a digit main takes data as its remote line
    static void SetCommands(CButtonInfo[] bis, string cells)
    {
        string[] cs = cells.Split(';');
        for (int i = 0; i < cs.Length; i++)
        {
            // An empty cell leaves its button as Init made it, so ";" means two untouched buttons.
            if (cs[i] == "") continue;
            // Splitting only at the first ':' keeps any later colons in the data. For example,
            // "J:p,10,20" gives main 'J', sub ' ' and data "p,10,20", and "GM:" gives 'G', 'M' and
            // empty data.
            string[] md = cs[i].Split(new[] { ':' }, 2);
            CCommand c = bis[i].Command;
            c.Command = md[0][0];
            c.SubCommand = md[0].Length > 1 ? md[0][1] : ' ';
            // "3:r1", for example, adds "r1" to StringList and leaves StringData alone.
            if (char.IsDigit(c.Command)) c.StringList.Add(md[1]); else c.StringData = md[1];
        }
    }

    CPanelFileInfo Project(E_PanelKind kind, int x, string cells1, string cells2)
    {
        CPanelFileInfo p = new CPanelFileInfo();
        // The arguments are a 40 by 30 button size, x buttons across and one row, matching the
        // "40,30,x,1" line of each expected table.
        p.Init(kind, 40, 30, x, 1);
        // A null cell string means no second panel, while "" gives a second panel of untouched
        // buttons.
        p.HaveSecondPanel = cells2 != null;
        SetCommands(p.ButtonInfo1, cells1);
        if (cells2 != null) SetCommands(p.ButtonInfo2, cells2);
        return p;
    }

    // Through the editor, whose ButtonPanels share the project's button infos.
    string[] Export(CPanelFileInfo p, string name)
    {
        MainForm m = new MainForm(p, true);
        forms.Add(m);
        m.Show();
        // These are set after the form is built and shown, just before ExportTable, so the table
        // lands in the out folder under the given name.
        CPanelFileInfo.TblFolder = Path.Combine(dir, "out");
        CPanelFileInfo.TblFileName = name;
        m.ExportTable();
        // The table is read back with code page 932 and compared line by line.
        return File.ReadAllLines(Path.Combine(dir, "out", name), Encoding.GetEncoding(932));
    }

    // One project per option builder. The folder holds no '\', which the WinCtrl, Web and AI builders
    // scan for; the AI project's second panel continues the remote and short-text keys of the first.
    [Theory]
    [InlineData(E_PanelKind.HL_Main, "MainPanelA.tbl", "B:こんにちは;B:snd.wav;R:notepad.exe", null,
        "MainPanelA.bmp|40,30,3,1|BA  BB  RA  |<ワンタッチ文章>|A,こんにちは|B,%snd.wav|<END>|<外部コマンド>|A=notepad.exe|<END>")]
    [InlineData(E_PanelKind.HL_Dialog, "５０音dlg.tbl", "B:あ", "B:い",
        "５０音dlg1.bmp\t５０音dlg2.bmp|40,30,1,1|BA  |BB  |<ワンタッチ文章>|A,あ|B,い|<END>")]
    [InlineData(E_PanelKind.HL_KikiSousa, "機器操作0.tbl", "3:r1;R:app.exe", null,
        "機器操作0.bmp|40,30,2,1|00  RA  |<ＢＴＯリモコンデータ>|    00=r1|<END>|<外部コマンド>|A=app.exe|<END>")]
    [InlineData(E_PanelKind.HL_WinCtrl, "WinCtrl0.tbl", "B:snd.wav;+:^c;J:p,10,20", null,
        "WinCtrl0.bmp|40,30,3,1|BA  +A  JA  |SetImeOn|<ワンタッチ文章>|A,$\\out\\WinCtrl0_リソース\\snd.wav|<END>|{screen}|<ジャンプマウスデータ>|A=p,10,20|<END>|<キーマクロ>|A=^c|<END>")]
    [InlineData(E_PanelKind.HL_Web, "WebForm0.tbl", "B:snd.wav", null,
        "WebForm0.bmp|40,30,1,1|BA  |<ワンタッチ文章>|A,$\\out\\WebForm0_リソース\\snd.wav|<END>")]
    [InlineData(E_PanelKind.AI_Key, "KeyboardPanel0.tbl", "0:r1;B:a;B:snd.wav", "B:b;0:r2;+:m",
        "KeyboardPanel01.bmp\tKeyboardPanel02.bmp|40,30,3,1|00  BA  BB  |BC  01  +A  |レイアウト名=キーボードパネル|<ＢＴＯリモコンデータ>|    00=r1|    01=r2|<END>|<ワンタッチ文章>|A,a|B,%snd.wav|C,b|<END>|<キーマクロ>|A=m|<END>")]
    [InlineData(E_PanelKind.AI_Zoom, "ClickOp.tbl", "GM:", null, "ClickOp.bmp|40,30,1,1|GM  ")]
    public void Export_WritesTheTableOfEachBuilder(E_PanelKind kind, string name, string cells1, string cells2, string expected)
    {
        // The cell count sets the buttons across, so three cells give "40,30,3,1".
        CPanelFileInfo p = Project(kind, cells1.Split(';').Length, cells1, cells2);
        p.ImeMode = E_SetIme.on;
        p.LayoutName = "キーボードパネル";
        string screen = "Screen=" + Screen.PrimaryScreen.Bounds.Width + "," + Screen.PrimaryScreen.Bounds.Height;
        // {screen} becomes the primary screen size, for example "Screen=1920,1080", before the
        // expected text is split at '|' into lines.
        Assert.Equal(expected.Replace("{screen}", screen).Split('|'), Export(p, name));
    }

    // 90 short texts: the 90th key (ﾑ) is no earlier one's.
    [Theory]
    [InlineData(E_PanelKind.HL_Main, "MainPanelA.tbl")]
    [InlineData(E_PanelKind.HL_Web, "WebForm0.tbl")]
    public void Export_GivesEachShortTextAKeyOfItsOwn(E_PanelKind kind, string name)
    {
        // Ninety cells, "B:t0" to "B:t89", become one row of ninety buttons.
        string cells = string.Join(";", Enumerable.Range(0, 90).Select(i => "B:t" + i));
        string[] lines = Export(Project(kind, 90, cells, null), name);
        // The lines between "<ワンタッチ文章>" and the next "<END>" are kept, and each line's first
        // character is its key.
        var keys = lines.SkipWhile(l => l != "<ワンタッチ文章>").Skip(1).TakeWhile(l => l != "<END>").Select(l => l[0]);
        Assert.Equal(90, keys.Distinct().Count());
    }

    [Fact]
    public void ExportedTableImportsAgainWithTheSameCommands()
    {
        // Remote lines, text and a key macro are spread over both panels and read back through the
        // import path.
        CPanelFileInfo p = Project(E_PanelKind.AI_Key, 2, "0:r1;B:こんにちは", "+:A,#13;0:r2");
        Export(p, "KeyboardPanel0.tbl");

        string path = Path.Combine(dir, "out", "KeyboardPanel0.tbl");
        CSansyouTableInfo t = new CSansyouTableInfo();
        Assert.True(t.LoadPanelData(path));
        CPanelFileInfo q = new CPanelFileInfo();
        // The kind comes from the file name and the sizes and counts come from the loaded table,
        // as in a real import.
        q.Init(CPanelKind.GetEnumByFileName(path), t.OrgYokoSize, t.OrgTateSize, t.YokoCount, t.TateCount);
        using (Form1 f = new Form1())
        {
            // The private import method is invoked by reflection, and the form only hosts the call
            // before it is disposed.
            typeof(Form1).GetMethod("SetButtonCommandByTableData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { t, q, E_PanelKind.AI_Key });
        }
        for (int i = 0; i < 2; i++)
        {
            Assert.True(q.ButtonInfo1[i].Command.Same(p.ButtonInfo1[i].Command));
            Assert.True(q.ButtonInfo2[i].Command.Same(p.ButtonInfo2[i].Command));
        }
    }

    [Fact]
    public void Export_WritesPanelImagesAndSoundsAndSavesTheProject()
    {
        CPanelFileInfo p = Project(E_PanelKind.HL_Main, 2, ";", ";");
        p.UseSoundPanel = true;
        p.UseChangeSize = true;
        p.AWidth = 300;
        p.AHeight = 200;
        p.SameTopSize = true;
        p.ButtonInfo1[1].BackColor = Color.Blue;
        p.ButtonInfo2[0].BackColor = Color.Yellow;
        p.ButtonInfo1[1].SoundFileName = "snd";
        p.ButtonInfo2[0].SoundFileName = "snd";
        p.HorizonSound1[0] = "snd";
        p.VerticalSound2[1] = "snd";
        string snd = Path.Combine(dir, "out", "Main");
        Directory.CreateDirectory(snd);
        // This stale file is not in the final list, which shows that export replaces the sounds in
        // this folder.
        File.WriteAllText(Path.Combine(snd, "P0-00-00.wav"), "old");

        string[] lines = Export(p, "Main.tbl");

        // Once these options are set, the size line grows from "40,30,2,1" to
        // "40,30,2,1,1,300,200,1". The empty buttons are written as "@_  ".
        Assert.Equal(new[] { "Main1.bmp\tMain2.bmp", "40,30,2,1,1,300,200,1", "@_  @_  ", "@_  @_  " }, lines);
        using (Bitmap b1 = new Bitmap(Path.Combine(dir, "out", "Main1.bmp")))
        using (Bitmap b2 = new Bitmap(Path.Combine(dir, "out", "Main2.bmp")))
        {
            // Two 40-pixel buttons across give 80 by 30, and (20,15) and (60,15) are the centres
            // of the first and second buttons.
            Assert.Equal(new Size(80, 30), b1.Size);
            Assert.Equal(Color.Blue.ToArgb(), b1.GetPixel(60, 15).ToArgb());
            Assert.Equal(Color.White.ToArgb(), b1.GetPixel(20, 15).ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), b2.GetPixel(20, 15).ToArgb());
        }
        string[] sounds = Array.ConvertAll(Directory.GetFiles(snd), Path.GetFileName);
        Array.Sort(sounds, StringComparer.Ordinal);
        // ButtonInfo1[1] and ButtonInfo2[0] give P0-01-00 and P1-00-00, and the horizontal and
        // vertical sounds give P0--00 and P1-01. The ordinal sort fixes the order.
        Assert.Equal(new[] { "P0--00.wav", "P0-01-00.wav", "P1-00-00.wav", "P1-01.wav" }, sounds);
        // Export also saves the project, whose file then names the table.
        Assert.Contains("TblFileName=\"Main.tbl\"", File.ReadAllText(CData.ProjectFileName));
    }

    static object Field(object o, string name)
    {
        // GetField returns null for a missing name, so a renamed field fails the test with a
        // NullReferenceException.
        return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    static void Click(object o, string handler)
    {
        // Calls a private handler with a null sender and empty arguments, just as a click would,
        // without the form being shown.
        o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
    }

    // Runs a dialog handler, closing each message box it shows; returns how many it showed.
    internal static int MessageBoxesOf(Action a)
    {
        int n = 0;
        // This Windows Forms timer ticks through the thread's message loop, so it fires while a()
        // runs only when a() pumps messages, as a modal message box does.
        using (Timer t = new Timer { Interval = 100 })
        {
            t.Tick += (s, e) =>
            {
                // OpenForms is copied first, so closing forms inside the loop does not change the
                // collection being walked.
                foreach (Form f in new ArrayList(Application.OpenForms))
                {
                    if (f.GetType().Name == "MessageBoxForm") { n++; f.Close(); }
                }
            };
            t.Start();
            a();
        }
        return n;
    }

    [Fact]
    public void Dialog_CurrentFolderIsTakenOnlyWhenItExists_AndOkGoesIntoTheProject()
    {
        CPanelFileInfo p = Project(E_PanelKind.HL_WinCtrl, 1, "", null);
        CData.InstallFolder = dir;
        // InstallFolder points at the temp folder, and folder.dat there holds its path, so the
        // folder the current-folder button looks for lies inside the temp folder.
        File.WriteAllText(Path.Combine(dir, "folder.dat"), dir);
        // Backslashes are turned into the platform separator before "パネルデータ" is added.
        string now = Path.Combine(CData.HeartyLadderDataFolder.Replace('\\', Path.DirectorySeparatorChar), "パネルデータ");
        SetHeartyPanelTblFileForm f = new SetHeartyPanelTblFileForm("", false, false, false, 0, 0, E_SetIme.none, "");
        forms.Add(f);

        // While the folder does not exist, the button shows one message and leaves TableFolder
        // empty.
        Assert.Equal(1, MessageBoxesOf(() => Click(f, "BT_NowFolder_Click")));
        Assert.Equal("", Field(f, "TableFolder"));

        Directory.CreateDirectory(now);
        // Once the folder exists, the same click takes it.
        Click(f, "BT_NowFolder_Click");
        ((ComboBox)Field(f, "CB_PsnelKind")).Text = "Top";
        ((RadioButton)Field(f, "RD_IME_On")).Checked = true;
        ((CheckBox)Field(f, "CB_YomiagePanel")).Checked = true;
        ((CheckBox)Field(f, "CB_ZoomByAppli")).Checked = true;
        ((TextBox)Field(f, "ED_Width")).Text = "300";
        ((TextBox)Field(f, "ED_Height")).Text = "200";
        Click(f, "BT_OK_Click");
        Assert.Equal(DialogResult.OK, f.DialogResult);

        CTableWriter.TakeDialogResult(p, f);
        // TakeDialogResult writes the folder and name into the static table settings, and the
        // WinCtrl kind gives the name WinCtrl0.tbl.
        Assert.Equal(now, CPanelFileInfo.TblFolder);
        Assert.Equal("WinCtrl0.tbl", CPanelFileInfo.TblFileName);
        Assert.Equal(Path.Combine(now, "WinCtrl0.tbl"), CTableWriter.GetTableFileName());
        // The two check boxes, the size boxes and the IME radio button end up in the project, with
        // the sizes as ints.
        Assert.Equal(new object[] { true, true, 300, 200, E_SetIme.on }, new object[] { p.UseSoundPanel, p.UseChangeSize, p.AWidth, p.AHeight, p.ImeMode });
    }

    // The dialog-panel mini names are written as names the import recognises, and read back.
    [Theory]
    [InlineData("TopMini")]
    [InlineData("英数字Mini")]
    public void Dialog_MiniNamesOfTheDialogKindImportAgain(string kind)
    {
        Project(E_PanelKind.HL_Dialog, 1, "", null);
        SetHeartyPanelTblFileForm f = new SetHeartyPanelTblFileForm("", false, false, false, 0, 0, E_SetIme.none, "");
        forms.Add(f);
        ((ComboBox)Field(f, "CB_PsnelKind")).Text = kind;
        // Choosing the kind fills ED_ExportFileName, and that name must map back to HL_Dialog.
        string name = ((TextBox)Field(f, "ED_ExportFileName")).Text;
        Assert.Equal(E_PanelKind.HL_Dialog, CPanelKind.GetEnumByFileName(name));

        // A second dialog opened on a file of that name must show the same kind again.
        SetHeartyPanelTblFileForm f2 = new SetHeartyPanelTblFileForm(Path.Combine(dir, name), false, false, false, 0, 0, E_SetIme.none, "");
        forms.Add(f2);
        Assert.Equal(kind, ((ComboBox)Field(f2, "CB_PsnelKind")).Text);
    }

    // A table in an application folder (one holding class.txt) reopens with that folder split off.
    [Fact]
    public void Dialog_TableInAnApplicationFolderReopensWithTheFolderChosen()
    {
        Project(E_PanelKind.AI_Key, 1, "", null);
        string app = Path.Combine(dir, "out", "Notepad");
        Directory.CreateDirectory(app);
        File.WriteAllText(Path.Combine(app, "class.txt"), "Notepad");
        SetHeartyPanelTblFileForm f = new SetHeartyPanelTblFileForm(Path.Combine(app, "KeyboardPanel0.tbl"), false, false, false, 0, 0, E_SetIme.none, "");
        forms.Add(f);
        // The subfolder holds class.txt, so TableFolder stops at out and the subfolder becomes the
        // only application choice.
        Assert.Equal(Path.Combine(dir, "out"), Field(f, "TableFolder"));
        Assert.Equal("Notepad", ((ComboBox)Field(f, "CB_AppliFolder")).Text);
        Assert.Equal(new object[] { "Notepad" }, new ArrayList(((ComboBox)Field(f, "CB_AppliFolder")).Items).ToArray());
    }

    [Fact]
    public void SelectPanelFolderForm_ReturnsTheChosenFolderRelativeToTheDataFolder()
    {
        // The list also shows out, made by the constructor, and p_Resource, the sound folder it
        // made.
        Directory.CreateDirectory(Path.Combine(dir, "パネルデータ"));
        SelectPanelFolderForm f = new SelectPanelFolderForm(dir);
        forms.Add(f);
        ListBox lb = (ListBox)Field(f, "LB_Folder");
        Assert.Equal(new object[] { "out", "p_Resource", "パネルデータ" }, new ArrayList(lb.Items).ToArray());

        Click(f, "BT_OK_Click");
        Assert.Equal(DialogResult.None, f.DialogResult);
        // In the sorted list, index 2 is "パネルデータ", which comes back as its bare name.
        lb.SelectedIndex = 2;
        Click(f, "BT_OK_Click");
        Assert.Equal(DialogResult.OK, f.DialogResult);
        Assert.Equal("パネルデータ", f.RetFolderName);
    }

    [Theory]
    [InlineData("", false)]
    [InlineData(" ", false)]
    [InlineData("a\\b", false)]
    [InlineData("メモ帳2", true)]
    public void InputFolderNameForm_RefusesEmptyOrInvalidNames(string name, bool ok)
    {
        InputFolderNameForm f = new InputFolderNameForm("old");
        forms.Add(f);
        ((TextBox)Field(f, "ED_Name")).Text = name;
        // Typing must set BT_OK.Enabled at once, and an empty name, a blank name or one holding
        // '\' keeps OK disabled.
        Assert.Equal(ok, ((Button)Field(f, "BT_OK")).Enabled);
        if (!ok) return;
        Click(f, "BT_OK_Click");
        Assert.Equal(name, f.RetFolderName);
    }

    [Theory]
    [InlineData("", false)]
    [InlineData("Notepad", true)]
    public void MakeApplifolderFm_ReturnsFolderAndTypedClass_RefusingAnEmptyFolder(string name, bool ok)
    {
        MakeApplifolderFm f = new MakeApplifolderFm(name);
        forms.Add(f);
        ((TextBox)Field(f, "ED_ClassName")).Text = "NotepadClass";
        // An empty folder name given to the constructor keeps OK disabled even with a class name
        // typed.
        Assert.Equal(ok, ((Button)Field(f, "BT_OK")).Enabled);
        if (!ok) return;
        Click(f, "BT_OK_Click");
        Assert.Equal(new[] { name, "NotepadClass" }, new[] { f.RetFolderName, f.RetClassName });
    }
}
