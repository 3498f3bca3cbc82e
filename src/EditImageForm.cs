/*
 * Lets the user place a picture under a fixed red frame and saves what lies inside the frame,
 * either as a button image or as the start window's reference image. Init must run before the form
 * is used, because only Init creates EditData and every handler except Paint dereferences it. Init
 * sizes the view and loads the current file into a CEditData that draws on PB_Image. Each tool
 * handler calls CEditData and then invalidates PB_Image, so Paint draws the frame again over the
 * result. OK gives FrameRect to CEditData, takes the bitmap to save and writes it as PNG.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// The image editor of a button's picture or background, and of the start window's reference
    /// image (name "$$$$$$$$$$"). The image is edited by CEditData; OK saves the part under the
    /// trim frame as PNG: a button's image under a new name in the project's image folder (base
    /// name in RetFileName, the old file kept in the backup), the reference image to
    /// CData.ImageTempFileName.
    /// </summary>
    public class EditImageForm : Form
    {
        /// <summary>
        /// Init and BT_OK_Click compare the constructor's name with this value to choose the
        /// reference-image mode.
        /// </summary>
        public const string SansyouName = "$$$$$$$$$$";

        /// <summary>
        /// The panel size the start window's counts ask for (button size x counts), set by Form1
        /// before it opens the reference-image mode; Empty leaves the whole image as the frame.
        /// </summary>
        public static Size SansyouPanelSize = Size.Empty;

        /// <summary>
        /// Stays empty unless OK saves a button image; it then holds the new file's name without
        /// its folder or extension.
        /// </summary>
        public string RetFileName = "";

        /// <summary>
        /// Never null. Empty means the button has no image yet, so Init starts from a blank bitmap
        /// and OK has nothing to back up.
        /// </summary>
        string ImageName;
        /// <summary>
        /// Empty only in reference-image mode while SansyouPanelSize is left Empty; FrameRect, Init
        /// and OK each branch on this.
        /// </summary>
        Size FrameSize;
        CEditData EditData;
        /// <summary>
        /// Mouse position at the press. MoveTo always receives the offset from this point, not from
        /// the previous move.
        /// </summary>
        Point DragStart;
        bool Dragging = false;

        private Panel PN_View;
        private PictureBox PB_Image;
        private FlowLayoutPanel PN_Tools;
        private Button BT_OpenFile;
        private Button BT_Stamp;
        private Button BT_Paste;
        private RadioButton RB_Move;
        private RadioButton RB_Toumei;
        private Button BT_ZoomIn;
        private Button BT_ZoomOut;
        private Button BT_Undo;
        private Button BT_OK;
        private Button BT_Cancel;

        public EditImageForm(string name)
        {
            ImageName = name ?? "";
            InitializeComponent();
        }

        /// <summary>
        /// Sets the frame (the button's size, or the reference-image panel size) and starts from
        /// the current image, or from an empty one when there is none.
        /// </summary>
        public void Init()
        {
            if (ImageName == SansyouName)
            {
                FrameSize = SansyouPanelSize;
            }
            else
            {
                FrameSize = new Size(MainForm.PanelInfo.Width, MainForm.PanelInfo.Height);
            }

            // The view is at least 480x360 and grows with the frame. A 200x100 frame gives a
            // 480x360 view and, with the 190-wide tool panel, a 670x440 client area. A 1600x900
            // frame gives a 1600x900 view in a 1590x860 client area, and PN_View scrolls to show
            // the rest.
            Size view = new Size(Math.Max(FrameSize.Width, 480), Math.Max(FrameSize.Height, 360));
            PB_Image.Size = view;
            this.ClientSize = new Size(Math.Min(view.Width, 1400) + PN_Tools.Width, Math.Max(Math.Min(view.Height, 860), 440));

            string fn = "";
            if (ImageName == SansyouName)
            {
                fn = CData.ImageTempFileName;
            }
            else if (ImageName != "")
            {
                fn = CData.GetImageFileName(ImageName);
            }

            Bitmap img;
            // A name whose file is missing falls through to a blank bitmap, so the editor still
            // opens.
            if (fn != "" && File.Exists(fn))
            {
                // Copied so that the file is not held open and can be overwritten on OK.
                Bitmap b = new Bitmap(fn);
                img = new Bitmap(b);
                b.Dispose();
            }
            else
            {
                // The blank image is the frame's size, or the view's size when there is no frame.
                img = new Bitmap(FrameSize.IsEmpty ? view.Width : FrameSize.Width, FrameSize.IsEmpty ? view.Height : FrameSize.Height);
            }
            EditData = new CEditData(view.Width, view.Height, img, PB_Image);
            img.Dispose();
        }

        void InitializeComponent()
        {
            this.PN_View = new Panel();
            this.PB_Image = new PictureBox();
            this.PN_Tools = new FlowLayoutPanel();
            this.BT_OpenFile = new Button();
            this.BT_Stamp = new Button();
            this.BT_Paste = new Button();
            this.RB_Move = new RadioButton();
            this.RB_Toumei = new RadioButton();
            this.BT_ZoomIn = new Button();
            this.BT_ZoomOut = new Button();
            this.BT_Undo = new Button();
            this.BT_OK = new Button();
            this.BT_Cancel = new Button();

            this.PB_Image.Location = new Point(0, 0);
            this.PB_Image.BackColor = Color.DarkGray;
            this.PB_Image.MouseDown += new MouseEventHandler(this.PB_Image_MouseDown);
            this.PB_Image.MouseMove += new MouseEventHandler(this.PB_Image_MouseMove);
            this.PB_Image.MouseUp += new MouseEventHandler(this.PB_Image_MouseUp);
            this.PB_Image.Paint += new PaintEventHandler(this.PB_Image_Paint);

            this.PN_View.AutoScroll = true;
            this.PN_View.Dock = DockStyle.Fill;
            this.PN_View.Controls.Add(this.PB_Image);

            this.PN_Tools.Dock = DockStyle.Right;
            this.PN_Tools.FlowDirection = FlowDirection.TopDown;
            this.PN_Tools.Width = 190;

            SetTool(this.BT_OpenFile, "ファイルを開く", this.BT_OpenFile_Click);
            SetTool(this.BT_Stamp, "サンプル・使用画像", this.BT_Stamp_Click);
            SetTool(this.BT_Paste, "貼り付け (Ctrl+V)", this.BT_Paste_Click);
            SetTool(this.RB_Move, "移動 (ドラッグ)", null);
            SetTool(this.RB_Toumei, "透明にする (クリック)", null);
            SetTool(this.BT_ZoomIn, "拡大", this.BT_ZoomIn_Click);
            SetTool(this.BT_ZoomOut, "縮小", this.BT_ZoomOut_Click);
            SetTool(this.BT_Undo, "元に戻す", this.BT_Undo_Click);
            SetTool(this.BT_OK, "OK", this.BT_OK_Click);
            SetTool(this.BT_Cancel, "キャンセル", this.BT_Cancel_Click);
            this.RB_Move.Checked = true;

            this.AcceptButton = this.BT_OK;
            this.CancelButton = this.BT_Cancel;
            this.Controls.Add(this.PN_View);
            this.Controls.Add(this.PN_Tools);
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(this.EditImageForm_KeyDown);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "画像の編集";
        }

        /// <summary>
        /// Radio buttons get no click handler because MouseDown reads RB_Toumei.Checked. Both radio
        /// buttons sit in PN_Tools, so checking one unchecks the other.
        /// </summary>
        void SetTool(ButtonBase b, string text, EventHandler click)
        {
            b.Text = text;
            b.Size = new Size(170, 36);
            if (click != null)
            {
                b.Click += click;
            }
            this.PN_Tools.Controls.Add(b);
        }

        /// <summary>The trim frame, at the view's top left corner.</summary>
        Rectangle FrameRect
        {
            get
            {
                // In frameless mode the rectangle comes from CEditData.TrimmingRect, so OK writes
                // the same rectangle back.
                return FrameSize.IsEmpty ? EditData.TrimmingRect : new Rectangle(new Point(0, 0), FrameSize);
            }
        }

        private void PB_Image_Paint(object sender, PaintEventArgs e)
        {
            // Paint can run before Init has created EditData.
            if (EditData == null) return;
            Rectangle r = FrameRect;
            // One is taken off the width and height because DrawRectangle covers one pixel more
            // than its size; this keeps the right and bottom edges inside the frame.
            e.Graphics.DrawRectangle(Pens.Red, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        private void BT_OpenFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.InitialDirectory = CData.SansyouImageFolder;
            of.Filter = "Image File|*.png;*.bmp;*.jpg;*.jpeg;*.gif";
            of.Title = "画像ファイル";
            of.RestoreDirectory = true;
            if (of.ShowDialog() == DialogResult.OK)
            {
                // The chosen folder is stored in the option file, so the next dialog opens in it.
                CData.SansyouImageFolder = Path.GetDirectoryName(of.FileName);
                CData.SaveOptionFile("");
                EditData.SetByFile(of.FileName);
                PB_Image.Invalidate();
            }
            of.Dispose();
        }

        private void BT_Stamp_Click(object sender, EventArgs e)
        {
            SelectStampForm sf = new SelectStampForm(SelectStampForm.E_ImageKind.picture);
            if (sf.ShowDialog() == DialogResult.OK)
            {
                EditData.SetByFile(sf.SelectedFileName);
                PB_Image.Invalidate();
            }
            sf.Dispose();
        }

        private void BT_Paste_Click(object sender, EventArgs e)
        {
            EditData.FromClipBoard();
            PB_Image.Invalidate();
        }

        private void EditImageForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets Ctrl+V reach the form even while a tool button has focus.
            if (e.Control && e.KeyCode == Keys.V)
            {
                BT_Paste_Click(sender, e);
            }
        }

        private void BT_ZoomIn_Click(object sender, EventArgs e)
        {
            EditData.ZoomIn(10);
            PB_Image.Invalidate();
        }

        private void BT_ZoomOut_Click(object sender, EventArgs e)
        {
            // Zooming out is the same call with a negative step.
            EditData.ZoomIn(-10);
            PB_Image.Invalidate();
        }

        private void BT_Undo_Click(object sender, EventArgs e)
        {
            EditData.Undo();
            PB_Image.Invalidate();
        }

        private void PB_Image_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // A click in transparent mode never starts a drag; the early return keeps Dragging
            // false.
            if (RB_Toumei.Checked)
            {
                try
                {
                    EditData.SetToumei(e.Location);
                }
                catch (ArgumentOutOfRangeException)
                {
                    // A click beside the image has nothing to fill.
                }
                PB_Image.Invalidate();
                return;
            }
            DragStart = e.Location;
            Dragging = true;
        }

        private void PB_Image_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Dragging) return;
            // The offset is the total distance since the press. For example, a press at (10,10)
            // and a move to (25,4) gives (15,-6).
            EditData.MoveTo(e.X - DragStart.X, e.Y - DragStart.Y);
            PB_Image.Invalidate();
        }

        private void PB_Image_MouseUp(object sender, MouseEventArgs e)
        {
            if (!Dragging) return;
            Dragging = false;
            EditData.MoveTo(e.X - DragStart.X, e.Y - DragStart.Y);
            // SetMovingPoint is called only on release, after the final MoveTo.
            EditData.SetMovingPoint();
            PB_Image.Invalidate();
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            // In frameless mode this writes back the rectangle that FrameRect has just read, so
            // only a framed edit changes TrimmingRect.
            EditData.TrimmingRect = FrameRect;
            // Without a frame the whole image is kept at its own pixel size.
            Bitmap bm = EditData.GetSaveImage(FrameSize.IsEmpty);
            // The marker colour CEditData fills an image's transparent pixels with is saved clear.
            bm.MakeTransparent(Color.FromArgb(255, 255, 254));
            string fn;
            if (ImageName == SansyouName)
            {
                fn = CData.ImageTempFileName;
            }
            else
            {
                // A backup is taken only when an old file exists. The image is then saved under
                // the name that GetNewImageFileName returns.
                if (ImageName != "" && File.Exists(CData.GetImageFileName(ImageName)))
                {
                    CData.BackupImageFile(CData.GetImageFileName(ImageName));
                }
                fn = CData.GetNewImageFileName(ImageName);
                RetFileName = Path.GetFileNameWithoutExtension(fn);
            }
            bm.Save(fn, ImageFormat.Png);
            bm.Dispose();
            // Setting DialogResult before Close makes ShowDialog return OK, after which the caller
            // can read RetFileName.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
