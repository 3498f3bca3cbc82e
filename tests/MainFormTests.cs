/*
 * Opens a project in MainForm and checks that edits made through the property grid, selection,
 * copy and paste, and resizing show in the button grid and survive saving. Open saves a fresh 4 x
 * 3 project of 80 x 60 buttons, unless isNew leaves the saving to MainForm. It also fills the
 * static kind list and command table when they are empty. Reload reads the project, or its .bkup
 * file, into a new CPanelFileInfo, which lets a test compare what is on disk with what is on
 * screen. MainForm keeps its panel and buttons in statics (PanelInfo, ButtonPanelList,
 * SelectedButton), so tests read them directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PanelMaker;
using Xunit;

[Collection("Statics")]
public class MainFormTests : TempFolders
{
    /// <summary>A 4 x 3 project of 80 x 60 buttons in a fresh folder, opened in the editor.</summary>
    MainForm Open(E_PanelKind pk, Action<CPanelFileInfo> setup = null, bool isNew = false)
    {
        string dir = NewFolder();
        CData.ProjectFileName = Path.Combine(dir, "p.pnprj");
        if (CPanelKind.KindData.Count == 0) CPanelKind.Init();
        if (CCommand.CommandTable == null) CCommand.CommandTable = new List<CCommandTable>();
        // This static is set on every Open, because
        // CopyPasteChosenPartsClearAndLockActOnSelectedButtons clears it and saves the change.
        CPanelFileInfo.LockBackGroundImage = true;
        CPanelFileInfo pi = new CPanelFileInfo();
        pi.Init(pk, 80, 60, 4, 3);
        setup?.Invoke(pi);
        // A new project is not saved here. MainForm saves it itself, as the first test asserts.
        if (!isNew) pi.Save();
        return new MainForm(pi, isNew);
    }

    static CPanelFileInfo Reload(string file = null)
    {
        string keep = CData.ProjectFileName;
        CPanelFileInfo pi = new CPanelFileInfo();
        // Load may change CData.ProjectFileName to the file it read, such as a .bkup. It is put
        // back so later saves and reloads use the project.
        Assert.True(pi.Load(file ?? keep));
        CData.ProjectFileName = keep;
        return pi;
    }

    static Label Part(int n, string name)
    {
        // Reads a private label of the ButtonPanel at grid index n.
        return (Label)typeof(ButtonPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MainForm.ButtonPanelList[n]);
    }

    [Fact]
    public void NewBlankPanelIsSavedWithGridTitleAndThumbnail()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main, pi => pi.ButtonInfo1[5].BackColor = Color.Blue, true))
        {
            Assert.True(File.Exists(CData.ProjectFileName));
            Assert.EndsWith(" " + CData.ProjectFileName, f.Text);
            Assert.Equal(12, MainForm.ButtonPanelList.Count);
            // Index 5 in a row of 4 is column 1, row 1, so it sits at (80, 60).
            Assert.Equal(new Rectangle(80, 60, 80, 60), MainForm.ButtonPanelList[5].Bounds);
            f.Show();
            f.SaveThumb();
            using (Bitmap b = new Bitmap(new MemoryStream(File.ReadAllBytes(Path.Combine(CData.ResourceFolder, "Thumb.png")))))
            {
                // The thumbnail is 4 x 80 by 3 x 60 pixels, the grid at full size. (120, 90) falls
                // inside button 5 (80..159, 60..119).
                Assert.Equal(new Size(320, 180), b.Size);
                Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(120, 90).ToArgb());
            }
        }
    }

    [Fact]
    public void LookSetInPropertyListShowsAndSurvivesReopen()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main))
        {
            f.SelectButton(0, false);
            f.SelectButton(1, true);
            // Adding button 1 keeps button 0, so the grid edits both at once.
            Assert.Equal(2, f.PropGrid.SelectedObjects.Length);
            foreach (CButtonInfo bi in f.PropGrid.SelectedObjects)
            {
                bi.DisplayString1 = "Hi";
                bi.TextFont1 = new Font(FontFamily.GenericSansSerif, 14);
                bi.TextForeColor1 = Color.Red;
                bi.Padding1 = new Padding(1, 2, 3, 4);
                bi.BackColor = Color.Yellow;
            }
            f.RedrawButtons();
            Assert.Equal("Hi", Part(1, "Moji1").Text);
            Assert.Equal(Color.Red, Part(1, "Moji1").ForeColor);
            // A second text shows while the first is empty: the first layer fills the button.
            MainForm.ButtonPanelList[2].ButtonInfo.DisplayString2 = "Lo";
            f.RedrawButtons();
            Label m1 = Part(2, "Moji1");
            Assert.Equal(m1.Parent.ClientRectangle, m1.Bounds);
            // Saved so Reload below reads the edits from the project file.
            f.SaveProject();
        }
        CButtonInfo r = Reload().ButtonInfo1[1];
        Assert.Equal("Hi", r.DisplayString1);
        Assert.Equal(14, r.TextFont1.Size);
        Assert.Equal(Color.Red.ToArgb(), r.TextForeColor1.ToArgb());
        Assert.Equal(new Padding(1, 2, 3, 4), r.Padding1);
        Assert.Equal(Color.Yellow.ToArgb(), r.BackColor.ToArgb());
    }

    [Fact]
    public void ChangeIsBackedUpAndANormalCloseLeavesNoBackup()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main))
        {
            string bkup = CData.ProjectFileName + ".bkup";
            f.SelectButton(3, false);
            ((CButtonInfo)f.PropGrid.SelectedObject).DisplayString2 = "edit";
            f.RedrawButtons();
            // An edit goes to the .bkup file at once, while the project file stays unchanged until
            // it is saved.
            Assert.Equal("edit", Reload(bkup).ButtonInfo1[3].DisplayString2);
            Assert.Equal("", Reload().ButtonInfo1[3].DisplayString2);
            // No means close without saving. It returns true and removes the backup.
            Assert.True(f.ConfirmClose(DialogResult.No));
            Assert.False(File.Exists(bkup));
        }
    }

    [Fact]
    public void PicturesOfAnOpenedProjectAreDrawnWhenTheWindowShowsAndAGoneOneIsDropped()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main, pi =>
        {
            Directory.CreateDirectory(CData.GetImageFolder());
            using (Bitmap b = new Bitmap(80, 60))
            {
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Red);
                using (FileStream fs = File.Create(CData.GetImageFileName("red"))) b.Save(fs, ImageFormat.Png);
            }
            pi.ButtonInfo1[5].ImageFileName = "red";
        }))
        {
            f.Show();
            // Lets the window paint before pixels are read back from the screen.
            Application.DoEvents();
            using (Bitmap shot = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(shot))
                    g.CopyFromScreen(MainForm.ButtonPanelList[5].PointToScreen(new Point(40, 30)), Point.Empty, shot.Size);
                Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(0, 0).ToArgb());
            }
            // A picture whose file is gone by the next redraw leaves the button without one, and it paints.
            File.Copy(CData.GetImageFileName("red"), CData.GetImageFileName("gone"));
            MainForm.ButtonPanelList[5].ButtonInfo.ImageFileName = "gone";
            File.Delete(CData.GetImageFileName("gone"));
            Exception shown = null;
            // Anything MainForm reports through Application.ThreadException during the redraw
            // fails the test.
            System.Threading.ThreadExceptionEventHandler h = (s, e) => shown = e.Exception;
            Application.ThreadException += h;
            try { f.RedrawButtons(); } finally { Application.ThreadException -= h; }
            Assert.Null(shown);
        }
    }

    /// <summary>Ctrl+S pressed on a grid button reaches the window, which saves as its menu item does.</summary>
    [Fact]
    public void CtrlSOnAGridButtonSavesTheProject()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main))
        {
            f.Show();
            f.SelectButton(3, false);
            ((CButtonInfo)f.PropGrid.SelectedObject).DisplayString2 = "edit";
            f.RedrawButtons();
            ButtonPanel bp = MainForm.ButtonPanelList[3];
            // A message aimed at the grid button's handle, with Control+S as key data.
            object[] args = { Message.Create(bp.Handle, 0x100, (IntPtr)Keys.S, IntPtr.Zero), Keys.Control | Keys.S };
            // True means the key was handled. The save must then reach the project file and remove
            // the backup.
            Assert.True((bool)typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bp, args));
            Assert.Equal("edit", Reload().ButtonInfo1[3].DisplayString2);
            Assert.False(File.Exists(CData.ProjectFileName + ".bkup"));
        }
    }

    [Fact]
    public void CopyPasteChosenPartsClearAndLockActOnSelectedButtons()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main))
        {
            using (Bitmap b = new Bitmap(4, 4))
            using (FileStream fs = File.Create(CData.GetImageFileName("bg"))) b.Save(fs, ImageFormat.Png);
            CButtonInfo src = MainForm.ButtonPanelList[0].ButtonInfo;
            src.DisplayString1 = "Hi";
            src.BackgroundImageFileName = "bg";
            f.SelectButton(0, false);
            f.CopyButton();
            f.SelectButton(1, false);
            f.SelectButton(2, true);
            f.SelectButton(3, true);
            // Selecting 3 again while adding removes it, so the selection becomes [1, 2].
            f.SelectButton(3, true);
            Assert.Equal(new[] { 1, 2 }, MainForm.SelectedButton);
            // A null parameter pastes the text but not the background image.
            f.PasteButtons(null);
            CButtonInfo b1 = MainForm.ButtonPanelList[1].ButtonInfo, b2 = MainForm.ButtonPanelList[2].ButtonInfo;
            Assert.Equal("Hi", b2.DisplayString1);
            Assert.Equal("", b2.BackgroundImageFileName);
            b1.DisplayString1 = "own";
            // With only BackBackgroundImageName set, only the background is pasted, and the
            // button's own text stays.
            f.PasteButtons(new CSetLayoutParam { BackBackgroundImageName = true });
            Assert.Equal("own", b1.DisplayString1);
            Assert.Equal("bg", b1.BackgroundImageFileName);
            // While backgrounds are locked, clearing removes text but keeps background images.
            f.ClearButtons();
            Assert.Equal("", b1.DisplayString1);
            Assert.Equal("bg", b2.BackgroundImageFileName);
            f.SetLockBackground(false);
            // Once the lock is off, clearing removes the background too.
            f.ClearButtons();
            Assert.Equal("", b2.BackgroundImageFileName);
            f.SaveProject();
        }
        Reload();
        // The lock state is saved with the project and read back.
        Assert.False(CPanelFileInfo.LockBackGroundImage);
    }

    [Fact]
    public void ButtonSizeLaysTheGridOutAgain()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main))
        {
            f.SetButtonSize(new Size(50, 40));
            Assert.Equal(new Rectangle(50, 40, 50, 40), MainForm.ButtonPanelList[5].Bounds);
            // Resizing writes the .bkup file, which already holds the new width.
            Assert.Equal(50, Reload(CData.ProjectFileName + ".bkup").Width);
        }
    }

    [Fact]
    public void RemoteModelChangeClearsRemoteCommandsOfBothPanels()
    {
        using (MainForm f = Open(E_PanelKind.AI_Key, pi =>
        {
            pi.ButtonInfo1[0].Command.Command = '1';
            pi.ButtonInfo2[0].Command.Command = '3';
            pi.ButtonInfo1[1].Command.Command = 'A';
        }))
        {
            // The new remote clears commands '1' and '3' to '@' on both panels, and leaves 'A'
            // alone.
            f.SetRemocon("NAN");
            Assert.Equal("NAN", CPanelFileInfo.RemoconName);
            Assert.Equal('@', MainForm.PanelInfo.ButtonInfo1[0].Command.Command);
            Assert.Equal('@', MainForm.PanelInfo.ButtonInfo2[0].Command.Command);
            Assert.Equal('A', MainForm.PanelInfo.ButtonInfo1[1].Command.Command);
        }
    }

    [Fact]
    public void SecondPanelShowsAndEditsItsOwnButtons()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main, pi => { pi.HaveSecondPanel = true; pi.ButtonInfo2[0].DisplayString1 = "P2"; }))
        {
            // Panel 2 puts ButtonInfo2 into the same grid, so index 0 now shows P2 and selects
            // ButtonInfo2[0].
            f.ShowPanel(2);
            Assert.Equal("P2", Part(0, "Moji1").Text);
            f.SelectButton(0, false);
            Assert.Same(MainForm.PanelInfo.ButtonInfo2[0], f.PropGrid.SelectedObject);
        }
    }

    [Fact]
    public void CommandViewShowsLabelsAndGroupColoursFirstSeenFirst()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main, pi =>
        {
            pi.HaveSecondPanel = true;
            pi.ButtonInfo1[0].Command.Group = 'B';
            pi.ButtonInfo1[1].Command.Group = 'A';
            pi.ButtonInfo1[2].Command.Group = 'B';
            pi.ButtonInfo2[0].Command.Group = 'C';
        }))
        {
            f.CommandView.Checked = true;
            // Groups are numbered in the order first seen, panel 1 before panel 2: B (button 0), A
            // (button 1), then C.
            Assert.Equal(new Dictionary<char, int> { { 'B', 0 }, { 'A', 1 }, { 'C', 2 } }, MainForm.GroupKindList);
            Assert.Equal("A", Part(1, "LB_Group").Text);
            // Group A, numbered 1, gives its button's label parent a yellow background.
            Assert.Equal(Color.Yellow, Part(1, "LB_Group").Parent.BackColor);
        }
    }

    [Fact]
    public void CancelOnCloseWithChangesKeepsTheWindowAndYesSaves()
    {
        using (MainForm f = Open(E_PanelKind.HL_Main))
        {
            f.SetButtonSize(new Size(70, 70));
            // Cancel keeps the window open (false) and leaves Changed set.
            Assert.False(f.ConfirmClose(DialogResult.Cancel));
            Assert.True(f.Changed);
            // Yes saves the 70-pixel width, closes and removes the backup.
            Assert.True(f.ConfirmClose(DialogResult.Yes));
            Assert.False(File.Exists(CData.ProjectFileName + ".bkup"));
            Assert.Equal(70, Reload().Width);
        }
    }

    [Fact]
    public void ProjectWithoutButtonsMarksTheWindowFailedInsteadOfThrowing()
    {
        string file = Path.Combine(NewFolder(), "bad.pnprj");
        // A project with a kind but no button entries.
        File.WriteAllText(file, "<PanelInfo Kind=\"HL_Main\" />");
        CPanelFileInfo pi = new CPanelFileInfo();
        pi.Load(file);
        using (MainForm f = new MainForm(pi, false))
        {
            // Construction sets LoadFailed and builds no buttons instead of throwing.
            Assert.True(f.LoadFailed);
            Assert.Empty(MainForm.ButtonPanelList);
        }
    }
}
