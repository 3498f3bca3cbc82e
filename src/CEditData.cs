/*
 * Keeps a loaded picture at full resolution, draws a scaled and shifted copy of it into a
 * PictureBox, and turns clicked regions transparent. ResetImage is the shared entry for files, the
 * clipboard and Undo. It stores an undo copy, copies the picture onto a near-white (255,255,254)
 * background, picks a Zoom that fits the start-up area and redraws. Draw renders MemoryBMP into
 * WorkBmp at ZeroPoint and Zoom, and every view change goes through it. GetSaveImage maps the
 * visible area and TrimmingRect from display pixels back to image pixels to cut out the result.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace PanelMaker
{
    public class CEditData
    {
        private Bitmap UndoBMP;     //Undo用データ

        private Bitmap MemoryBMP;   //オリジナルデータx100%のサイズで保存場所
        private Bitmap WorkBmp;     //表示用サイズに縮小されている(PictureBoxに登録)
        /// <summary>
        /// Offset in display pixels; a display point p maps to image pixel (p - ZeroPoint) * 100 /
        /// Zoom.
        /// </summary>
        private Point ZeroPoint;    //表示位置の基準点(拡大縮小は、Zoomだけで行うと丸められる)
        private int Width, Height;  //画像のピクセル数
        /// <summary>
        /// Set only by the constructor, to the display area size; GetSaveImage uses it as the
        /// extent of the visible area.
        /// </summary>
        private int MotoWidth,MotoHeight;  //Reset前の大きさ
        /// <summary>
        /// Holds the drag preview offset written by MoveTo until SetMovingPoint makes it the new
        /// ZeroPoint.
        /// </summary>
        private Point MovingPoint;      //ドラッグ中の予想座標

        /// <summary>
        /// Percent; Draw shows the image at Width * Zoom / 100 by Height * Zoom / 100.
        /// </summary>
        private int Zoom = 100;     //表示の拡大縮小は100%までZoomIn,Zoomoutで変更
        private PictureBox PictBox; //表示用のPictbox

        private Size InitSize;      //起動時の表示画像領域サイズ

        /// <summary>
        /// In display pixels relative to the visible area; ResetImage sets it to the whole
        /// displayed image.
        /// </summary>
        public Rectangle TrimmingRect;  //トリミング領域 Save用

        //コンストラクタ *********************
        public CEditData(int w, int h,Image img,PictureBox pp)
        {
            InitSize = new Size(w, h);
            PictBox = pp;

            MotoWidth = w; MotoHeight = h;
            Width = img.Width; Height = img.Height;
            ZeroPoint = new Point(0, 0);

            // WorkBmp keeps the display area size; Draw clears and redraws it rather than
            // replacing it.
            WorkBmp = new Bitmap(img, new Size(w, h));              //表示用に縮小してあるBITMAP
            MemoryBMP = new Bitmap(img);
            UndoBMP = new Bitmap(img);

            pp.Image = WorkBmp;
            if (img != null) ResetImage(img);
        }

        //編集ルーチン 
        public void Undo()
        {
            // ResetImage disposes UndoBMP, so it is copied first. ResetImage then stores this copy
            // as the new undo image, so Undo returns to the picture last passed to ResetImage and
            // drops the fills made since then.
            Bitmap tmpBMP = new Bitmap(UndoBMP);
            ResetImage(tmpBMP); 
            tmpBMP.Dispose();
        }
        public void SetToumei(Point pt)             //塗りつぶし=透明
        {
            // Example: Zoom 40, ZeroPoint (10,20) and a click at (110,70) give zz 2.5 and image
            // pixel (250,125).
            double zz = 100.0 / Zoom;
            SetToumeiColor(new Point((int)((-ZeroPoint.X * zz) + (pt.X*zz)), (int)((-ZeroPoint.Y * zz) + (pt.Y*zz))));
            Draw(ZeroPoint.X, ZeroPoint.Y);
        }

        //ファイル操作ルーチン 
        public void SetByFile(string fnm)
        {
            try
            {
                // Backslashes become the platform separator, so Windows-style paths also open on
                // other systems.
                Bitmap im = new Bitmap(fnm.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                ResetImage(im);
                im.Dispose();
            }
            catch
            {
                MessageBox.Show("ファイルが異常です");
            }
        }

        //-------------------------------------------------------------------------------
        /// <summary>
        /// 透明にしたい場所を指示して、透明色設定。
        /// 波及した場所を透明指定
        /// </summary>
        /// <param name="pt"></param>
        private void SetToumeiColor(Point pt)                   
        {
            // A click beside the image has no pixel to fill.
            if (pt.X < 0 || pt.Y < 0 || pt.X >= MemoryBMP.Width || pt.Y >= MemoryBMP.Height) return;

            // The fill uses the same near-white as the background marker. The next line therefore
            // clears the filled region together with any pixels left as background by ResetImage.
            CHanyou.FloodFill4(MemoryBMP, pt, Color.FromArgb(255, 255, 254), 240);

            MemoryBMP.MakeTransparent(Color.FromArgb(255, 255, 254));
        }

        public Bitmap GetSaveImage(bool org)
        {
            Rectangle rr = TrimmingRect;
            double zz = 100.0 / Zoom;

            // Converts the display area size to image pixels; for example, 800 at Zoom 40 gives
            // 2000.
            int g1 = (int)(MotoWidth * zz);
            int g2 = (int)(MotoHeight * zz);
            // Above 60, a result ending in 9 is raised by one, so a value truncated to 799 becomes
            // 800.
            if (9 == g1 % 10 && g1 > 60) g1++;
            if (9 == g2 % 10 && g2 > 60) g2++;

            // bb holds the part of MemoryBMP under the visible area, starting at the image pixel
            // shown at the display origin.
            Bitmap bb = new Bitmap(g1,g2);     //基本
            Graphics gg = Graphics.FromImage(bb);

            gg.DrawImage(MemoryBMP, new System.Drawing.Rectangle(0, 0, g1, g2),
                new System.Drawing.Rectangle((int)(-ZeroPoint.X * zz), (int)(-ZeroPoint.Y * zz), g1, g2), GraphicsUnit.Pixel);
            gg.Dispose();

            int h1 = (int)(rr.Width*zz);
            int h2 = (int)(rr.Height*zz);
            if (9 == h1 % 10 && h1 > 60) h1++;
            if (9 == h2 % 10 && h2 > 60) h2++;

            Bitmap im;
            // With org, the cut-out keeps image resolution; otherwise the same region is scaled to
            // TrimmingRect's display size.
            if (org)
                im = new Bitmap(h1, h2);
            else
                im = new Bitmap(rr.Width, rr.Height);

            gg = Graphics.FromImage(im);

            int qq1 = (int)(rr.Left * zz);
            int qq2 = (int)(rr.Top * zz);

            if (org)
                gg.DrawImage(bb, new System.Drawing.Rectangle(0, 0,h1, h2), new System.Drawing.Rectangle
                    (qq1, qq2, h1, h2), GraphicsUnit.Pixel);
            else
                gg.DrawImage(bb, new System.Drawing.Rectangle(0, 0, rr.Width, rr.Height), new System.Drawing.Rectangle
                    (qq1, qq2, h1, h2), GraphicsUnit.Pixel);
            gg.Dispose();
            bb.Dispose();

            return im;
        }
        //-------------------------------------------------------------------------------
        /// <summary>
        /// 大きさ・画像をリセットする
        /// </summary>
        /// <param name="img"></param>
        public void ResetImage(Image img)
        {
            UndoBMP.Dispose();
            UndoBMP = new Bitmap(img);         //今のデータをUndo

            MemoryBMP.Dispose();
            MemoryBMP = new Bitmap(img.Width, img.Height);

            Width = MemoryBMP.Width;
            Height = MemoryBMP.Height;

            // Only pictures larger than the start-up area are shrunk, and the smaller ratio keeps
            // both sides inside it. Example: 2000x1000 into 800x600 gives 40 and 60, so Zoom is
            // 40.
            if (Width > InitSize.Width || Height > InitSize.Height)
            {
                int z0 = 100 * InitSize.Width / Width;
                int z1 = 100 * InitSize.Height / Height;

                if (z0 > z1) Zoom = z1;
                else Zoom = z0;
            }
            else
            {
                Zoom = 100;
            }


            Graphics gg = Graphics.FromImage(MemoryBMP);

            // Wherever img is transparent, this near-white stays, and Draw and SetToumeiColor
            // treat it as transparent.
            gg.Clear(Color.FromArgb(255, 255, 254));
            gg.DrawImage(img, new System.Drawing.Rectangle(0, 0, Width, Height), 
                new System.Drawing.Rectangle(0, 0, Width, Height), GraphicsUnit.Pixel);
            gg.Dispose();

            ZeroPoint.X = 0;
            ZeroPoint.Y = 0;
            // Runs after the Zoom update so the new picture appears at its fitted size.
            Draw(0,0);
            double zz = 100.0 / Zoom;
            int w = (int)(Width / zz);
            int h = (int)(Height / zz);

            TrimmingRect = new Rectangle(0, 0, w, h);

            return;
        }

        ~CEditData()
        {
            UndoBMP.Dispose();
            MemoryBMP.Dispose();
            WorkBmp.Dispose();
        }
        // クリップボードから張り付け Ctrl-V キー ***************************************
        public void FromClipBoard()
        {
            // A PNG from X11Clipboard is tried first. The Windows Forms clipboard is read only
            // when that returns null, and then only the Bitmap format is accepted.
            Image data = X11Clipboard.GetPng();
            IDataObject iData = (data == null) ? Clipboard.GetDataObject() : null;

            if (data != null || iData.GetDataPresent(DataFormats.Bitmap))           //形式が違うなら無視
            {
                data = data ?? (Image)iData.GetData(DataFormats.Bitmap);

                if (MessageBox.Show("クリップボードの画像を使いますか", "確認",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)           //確認して
                {
                    ResetImage(data);
                    return;
                }
            }
            else
                MessageBox.Show("クリップボードは画像ではありません");
 

        }

        /// <summary>
        /// ドラック時始めの中心座標をセット
        /// </summary>
        public void SetMovingPoint()
        {
            // Commits the preview from MoveTo. If MoveTo has never run, MovingPoint is still (0,0)
            // and the view returns to the origin.
            ZeroPoint.X = MovingPoint.X;
            ZeroPoint.Y = MovingPoint.Y;
        }

        //描画ルーチン *********************************

        private void Draw(int x, int y)
        {
            Graphics gg = Graphics.FromImage(WorkBmp);

            // Clearing to the marker color and then making that color transparent leaves
            // everything outside the scaled image see-through.
            gg.Clear(Color.FromArgb(255, 255, 254));

            double zz = 100.0 / Zoom;

            int w = (int)(Width / zz);
            int h = (int)(Height / zz);

            gg.DrawImage(MemoryBMP, new System.Drawing.Rectangle(x, y,w, h), 0, 0, Width,Height, GraphicsUnit.Pixel);
            gg.Dispose();

            WorkBmp.MakeTransparent(Color.FromArgb(255, 255, 254));

            PictBox.Image = WorkBmp;
        }
        public void MoveTo(int x, int y)
        {
            // x and y are the drag distance from ZeroPoint. ZeroPoint itself stays unchanged, so
            // repeated calls during one drag do not add up.
            int xx = ZeroPoint.X + x;
            int yy = ZeroPoint.Y + y;

            MovingPoint.X = xx;
            MovingPoint.Y = yy;

            Draw(xx, yy);
        }

        public void Move(int x, int y)      //! 位置調整
        {
            // Unlike MoveTo, this shifts ZeroPoint at once.
            ZeroPoint.X += x;
            ZeroPoint.Y += y;
            Draw(ZeroPoint.X, ZeroPoint.Y);
        }

        public void ZoomIn(int n)           //! 拡大表示 |n|
        {
            // n may be negative to zoom out; the check refuses a step that would bring Zoom to
            // zero or below.
            if (Zoom + n > 0)
            {
                Zoom += n;
                Draw(ZeroPoint.X, ZeroPoint.Y);
            }
        }
    }
}
