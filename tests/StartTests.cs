/*
 * Tests the start window Form1 and the project file format. The history list is driven by
 * UsedFile.inf in CData.DataFolder, a Unicode text file with tab-separated time, path and pin flag
 * on each line. Any existing copy of that file is saved beforehand, then written back or deleted
 * afterwards. Private controls are reached by reflection, and clicks are raised by calling OnClick
 * directly.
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
public class StartTests : TempFolders
{
    static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }

    [Fact]
    public void StartWindowListsTheNineKindsAndTheProjectFolder()
    {
        using (Form1 f = new Form1())
        {
            Assert.Equal(9, Field<ComboBox>(f, "CB_PanelKind").Items.Count);
            Assert.True(Directory.Exists(Field<TextBox>(f, "ED_ProjectFolder").Text));
        }
    }

    /// <summary>
    /// Writes a minimal project file; when thumb is true it also writes an 8 by 6 Thumb.png in the
    /// name_Resource folder beside it.
    /// </summary>
    static string MakeProject(string dir, string name, bool thumb)
    {
        string p = Path.Combine(dir, name + ".pnprj");
        File.WriteAllText(p, "<x/>");
        if (thumb)
        {
            Directory.CreateDirectory(Path.Combine(dir, name + "_Resource"));
            using (Bitmap b = new Bitmap(8, 6))
            {
                b.Save(Path.Combine(dir, name + "_Resource", "Thumb.png"));
            }
        }
        return p;
    }

    /// <summary>
    /// Returns the history line names in screen order, by Top, taking each line's first control
    /// text.
    /// </summary>
    static List<string> ShownNames(Form1 f)
    {
        return Field<Panel>(f, "PN_Rireki").Controls.OfType<RirekiItem>()
            .OrderBy(r => r.Top).Select(r => r.Controls[0].Text).ToList();
    }

    [Fact]
    public void HistoryIsShownInOrderAndPinAndRemoveKeepLinesTrue()
    {
        string dir = NewFolder();
        string pinned = MakeProject(dir, "pinned", false);
        string newer = MakeProject(dir, "newer", true);
        string older = MakeProject(dir, "older", false);
        DateTime now = DateTime.Now;
        string inf = CData.DataFolder + "\\UsedFile.inf";
        Directory.CreateDirectory(CData.DataFolder);
        // Keeps the existing history file's bytes so the finally block can restore them; if there
        // was none, the test's file is deleted.
        byte[] users = File.Exists(inf) ? File.ReadAllBytes(inf) : null;
        try
        {
            ShowHistory(inf, now, pinned, newer, older, dir);
        }
        finally
        {
            if (users != null)
            {
                File.WriteAllBytes(inf, users);
            }
            else
            {
                File.Delete(inf);
            }
        }
    }

    static void ShowHistory(string inf, DateTime now, string pinned, string newer, string older, string dir)
    {
        // Deletes every entry by always taking index 0 until the count is zero.
        while (CUsedFile.GetDataCount() > 0)
        {
            CUsedFile.Delete(CUsedFile.GetFileName(0));
        }
        // Four entries: pinned, 9 days old with flag 1; newer, 2 hours old; gone.pnprj, 3 hours
        // old but never created; and older, 1 day old. The expected display puts the pinned entry
        // first, then by recency, and leaves out the missing file.
        File.WriteAllText(inf, now.AddDays(-9) + "\t" + pinned + "\t1\r\n" + now.AddHours(-2) + "\t" + newer + "\t0\r\n"
            + now.AddHours(-3) + "\t" + Path.Combine(dir, "gone.pnprj") + "\t0\r\n" + now.AddDays(-1) + "\t" + older + "\t0\r\n", Encoding.Unicode);

        using (Form1 f = new Form1())
        {
            f.Show();
            Assert.Equal(new[] { "pinned.pnprj", "newer.pnprj", "older.pnprj" }, ShownNames(f));

            RirekiItem newerLine = Field<Panel>(f, "PN_Rireki").Controls.OfType<RirekiItem>().OrderBy(r => r.Top).ElementAt(1);
            // Clicking the line's first control fills the open-file box with newer's path and
            // loads its thumbnail, since only newer has Thumb.png.
            newerLine.Controls[0].GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(newerLine.Controls[0], new object[] { EventArgs.Empty });
            Assert.Equal(newer, Field<TextBox>(f, "ED_OpenFileName").Text);
            Assert.NotNull(Field<PictureBox>(f, "PanelImage").Image);

            // Pinning the last line moves its entry up; every line then shows the re-sorted list,
            // and a click on a line opens what that line shows.
            RirekiItem olderLine = Field<Panel>(f, "PN_Rireki").Controls.OfType<RirekiItem>().OrderBy(r => r.Top).ElementAt(2);
            CheckBox pin = olderLine.Controls.OfType<CheckBox>().Single();
            // Pinning older moves it above the pinned entry, and the selection index is updated so
            // it still names newer.
            pin.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pin, new object[] { EventArgs.Empty });
            Assert.Equal(new[] { "older.pnprj", "pinned.pnprj", "newer.pnprj" }, ShownNames(f));
            Assert.Equal(newer, CUsedFile.GetFileName(RirekiItem.SelectingRireki));

            CUsedFile.Delete(pinned);
            // DrawRirekiList rebuilds the lines after pinned is removed from the list.
            f.GetType().GetMethod("DrawRirekiList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
            Assert.Equal(new[] { "older.pnprj", "newer.pnprj" }, ShownNames(f));

            // The start window names a project with '\\', the file dialogs with '/': one entry.
            CUsedFile.UpdateUsedFile(dir + "\\newer.pnprj");
            // The backslash path matches the existing entry, so the count stays at 2.
            Assert.Equal(2, CUsedFile.GetDataCount());
        }
        // After the form is disposed, the history file holds older with pin flag 1.
        Assert.Contains("\t" + older + "\t1", File.ReadAllText(inf, Encoding.Unicode));
    }

    [Fact]
    public void ProjectFileKeepsPaddingsAndFonts()
    {
        string dir = NewFolder();
        // KindData is cleared and reloaded so this test does not rely on an earlier test's state.
        CPanelKind.KindData.Clear();
        CPanelKind.Init();
        CPanelFileInfo pi = new CPanelFileInfo();
        pi.Init(E_PanelKind.HL_Main, 80, 60, 2, 1);
        // The second button gets text, alignment, paddings and a bold 14-point font, all checked
        // after a save and load.
        CButtonInfo b = pi.ButtonInfo1[1];
        b.DisplayString1 = "あ";
        b.TextAligment2 = ContentAlignment.TopLeft;
        b.Padding2 = new Padding(1, 2, 3, 4);
        b.TextFont3 = new Font(FontFamily.GenericSansSerif, 14, FontStyle.Bold);
        b.ImagePadding = new Padding(5, 6, 7, 8);
        string file = Path.Combine(dir, "p.pnprj");
        Assert.True(pi.Save(file));

        CPanelFileInfo back = new CPanelFileInfo();
        Assert.True(back.Load(file));
        CButtonInfo r = back.ButtonInfo1[1];
        Assert.Equal("あ", r.DisplayString1);
        Assert.Equal(new Padding(1, 2, 3, 4), r.Padding2);
        Assert.Equal(new Padding(5, 6, 7, 8), r.ImagePadding);
        Assert.Equal(14, r.TextFont3.Size);
        Assert.True(r.TextFont3.Bold);
    }
}
