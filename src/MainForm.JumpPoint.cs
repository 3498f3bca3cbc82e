using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Jump-mouse points of a window-operation panel: the selected button's command becomes 'J'
    /// with "&lt;picture name&gt;,x,y", a point clicked on a window picture of the project's winimg
    /// folder.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>The desktop's window class; SelectStampForm's DesktopImage lists only pictures of this name.</summary>
        const string DesktopClassName = "PROGMAN";

        partial void InitJumpPoint()
        {
            if (CPanelFileInfo.PanelKind != E_PanelKind.HL_WinCtrl) return;
            foreach (ToolStripItemCollection items in new[] { MN_Edit.DropDownItems, ButtonMenu.Items })
            {
                ToolStripMenuItem jm = AddItem(items, "ジャンプマウス", null);
                AddItem(jm.DropDownItems, "デスクトップ...", (s, e) => JumpPoint_Click(SelectStampForm.E_ImageKind.DesktopImage));
                AddItem(jm.DropDownItems, "ウィンドウ...", (s, e) => JumpPoint_Click(SelectStampForm.E_ImageKind.WinImage));
            }
        }

        /// <summary>
        /// A picture from the list, or a new one ("新たに取得" returns no file); then the point on it,
        /// from the button's current point. "再所得" takes the picture again and asks again.
        /// </summary>
        void JumpPoint_Click(SelectStampForm.E_ImageKind kind)
        {
            if (CurrentButton == null) return;
            string file;
            using (SelectStampForm f = new SelectStampForm(kind))
            {
                if (f.ShowDialog(this) != DialogResult.OK) return;
                file = f.SelectedFileName;
            }
            Point p = GetJumpPoint(CurrentButton.ButtonInfo.Command);
            while (true)
            {
                if (file == "") file = CaptureScreen();
                // The kind names the top left corner after its first character: the point is from the
                // picture's top left, and the star shows the default point.
                // Read through a stream: GDI+ is not given the name, and the file stays free to be taken again.
                using (Bitmap bmp = new Bitmap(new MemoryStream(File.ReadAllBytes(file))))
                using (SetjumpPointForm f = new SetjumpPointForm(bmp, "基準左上", p.X, p.Y))
                {
                    if (f.ShowDialog(this) != DialogResult.OK) return;
                    p = f.RetPoint;
                    if (!f.Again) break;
                }
                file = "";
            }
            SetJumpCommand(Path.GetFileNameWithoutExtension(file), p);
        }

        /// <summary>The point of a 'J' command, or (-1, -1) (no point) for any other.</summary>
        internal static Point GetJumpPoint(CCommand c)
        {
            string[] s = c.Command == 'J' ? c.StringData.Split(',') : new string[0];
            int x, y;
            if (s.Length >= 3 && int.TryParse(s[1], out x) && int.TryParse(s[2], out y)) return new Point(x, y);
            return new Point(-1, -1);
        }

        /// <summary>The selected button's command: jump to point p of the window pictured as name.</summary>
        internal void SetJumpCommand(string name, Point p)
        {
            CCommand c = CurrentButton.ButtonInfo.Command;
            c.Command = 'J';
            c.SubCommand = ' ';
            c.Option = ' ';
            c.StringData = name + "," + p.X + "," + p.Y;
            RedrawButtons();
        }

        /// <summary>
        /// Taking another program's window needs user32, so the new picture is the whole screen,
        /// taken with this window moved off the screen and saved as the desktop's picture,
        /// winimg\PROGMAN.png.
        /// </summary>
        internal string CaptureScreen()
        {
            string file = CData.WindowImageFolder + @"\" + DesktopClassName + ".png";
            Directory.CreateDirectory(CData.WindowImageFolder);
            Point at = Location;
            Location = new Point(-32000, -32000);
            Application.DoEvents();
            Thread.Sleep(500);
            Rectangle r = Screen.PrimaryScreen.Bounds;
            try
            {
                using (Bitmap bmp = new Bitmap(r.Width, r.Height))
                {
                    using (Graphics g = Graphics.FromImage(bmp)) g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                    using (FileStream fs = new FileStream(file, FileMode.Create)) bmp.Save(fs, ImageFormat.Png);
                }
            }
            finally
            {
                Location = at;
            }
            return file;
        }
    }
}
