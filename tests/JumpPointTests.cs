/*
 * Checks jump points on a window-operation panel. A point clicked in SetjumpPointForm becomes a
 * button's J command, which the HL_WinCtrl exporter writes out. A captured screen picture is
 * offered by SelectStampForm only for desktop pictures. Open saves a fresh 4 x 3 HL_WinCtrl
 * project of 80 x 60 buttons and opens it in MainForm. It fills the static kind list and command
 * table only when they are still empty.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PanelMaker;
using Xunit;

[Collection("Statics")]
public class JumpPointTests : TempFolders
{
    /// <summary>A 4 x 3 window-operation project in a fresh folder, opened in the editor.</summary>
    MainForm Open()
    {
        string dir = NewFolder();
        CData.ProjectFileName = Path.Combine(dir, "w.pnprj");
        if (CPanelKind.KindData.Count == 0) CPanelKind.Init();
        if (CCommand.CommandTable == null) CCommand.CommandTable = new List<CCommandTable>();
        CPanelFileInfo pi = new CPanelFileInfo();
        pi.Init(E_PanelKind.HL_WinCtrl, 80, 60, 4, 3);
        pi.Save();
        return new MainForm(pi, false);
    }

    static void Call(Form f, string handler, EventArgs e, object sender = null)
    {
        // The sender is passed in, null unless a test needs it, as bt_Click does.
        f.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { sender, e });
    }

    [Fact]
    public void PointClickedInTheDialogBecomesTheButtonsJumpAndIsExported()
    {
        using (MainForm f = Open())
        using (Bitmap bmp = new Bitmap(200, 100))
        using (SetjumpPointForm jf = new SetjumpPointForm(bmp, "基準左上", -1, -1))
        {
            // A left click at (30, 40) on the 200 x 100 picture, which OK then returns as
            // RetPoint.
            Call(jf, "Gazou_MouseDown", new MouseEventArgs(MouseButtons.Left, 1, 30, 40, 0));
            Call(jf, "BT_OK_Click", EventArgs.Empty);
            f.SelectButton(2, false);
            // The command's text is the window name followed by the point, and GetJumpPoint reads
            // the point back from it.
            f.SetJumpCommand("PROGMAN", jf.RetPoint);
            CCommand c = MainForm.PanelInfo.ButtonInfo1[2].Command;
            Assert.Equal('J', c.Command);
            Assert.Equal("PROGMAN,30,40", c.StringData);
            Assert.Equal(new Point(30, 40), MainForm.GetJumpPoint(c));
            Assert.Equal("ｼﾞｬﾝﾌﾟ\r\nPROGMAN,30,40", c.GetDisplayCommand());
            COptionDataSyoriHLWinCtrl ex = new COptionDataSyoriHLWinCtrl(MainForm.PanelInfo, MainForm.ButtonPanelList, CData.ResourceFolder);
            // BeforeSyori runs before GetWriteData, which then holds the jump section.
            ex.BeforeSyori();
            Assert.Contains("<ジャンプマウスデータ>\r\nA=PROGMAN,30,40\r\n<END>\r\n", ex.GetWriteData());
        }
    }

    [Fact]
    public void NewPictureIsListedForTheDesktopOnly()
    {
        using (MainForm f = Open())
        {
            string file = f.CaptureScreen();
            // The picture is saved under the window name, and slashes are normalised before
            // comparing.
            Assert.Equal("PROGMAN.png", Path.GetFileName(file.Replace('\\', '/')));
            foreach (var kind in new[] { SelectStampForm.E_ImageKind.DesktopImage, SelectStampForm.E_ImageKind.WinImage })
            {
                using (SelectStampForm sf = new SelectStampForm(kind))
                {
                    sf.GetType().GetMethod("SetTanbunList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sf, new object[] { CData.WindowImageFolder });
                    Control list = sf.Controls.Find("TanbunPanel", true)[0];
                    // The one saved picture is listed under DesktopImage and not under WinImage.
                    Assert.Equal(kind == SelectStampForm.E_ImageKind.DesktopImage ? 1 : 0, list.Controls.Count);
                    if (list.Controls.Count == 1)
                    {
                        // The clicked button is the sender, and it must leave the captured file's
                        // path in SelectedFileName.
                        Call(sf, "bt_Click", EventArgs.Empty, list.Controls[0]);
                        Assert.Equal(file.Replace('\\', '/'), sf.SelectedFileName.Replace('\\', '/'));
                    }
                }
            }
        }
    }
}
