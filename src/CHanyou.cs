/*
 * Gathers general helpers: the Win32 window class name, recursive folder deletion,
 * case-insensitive file-name comparison, path splitting with StrToken, file-safe names, Shift_JIS
 * byte counts and a 4-neighbour flood fill. The flood fill works through LockBitsBuff. That class
 * locks a bitmap, copies its pixels into a managed array and lets callers read and write them.
 * UpdateBitmap writes the pixels back, and it must come before Unlock releases the lock.
 * LockBitsBuff addresses pixels as 4 bytes each, in B, G, R, A order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using BritetorSpace;

namespace PanelMaker
{
	public class CHanyou
	{
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern int GetClassName(IntPtr hWnd, System.Text.StringBuilder lpClassName, int nMaxCount);

        /// <summary>
        /// GetClassName returns 0 on failure, which becomes "". The buffer holds up to 900
        /// characters.
        /// </summary>
        public static string GetWindowClassName(IntPtr wnd)
        {
            string ret;
            System.Text.StringBuilder csb = new System.Text.StringBuilder(900);

            if (GetClassName(wnd, csb, 900) == 0)
            {
                ret = "";
            }
            else
            {
                ret = csb.ToString();
            }
            return ret;

        }

        /// <summary>
        /// A folder that doesn't exist counts as success. The folder itself is removed only after
        /// all its contents were. The first failure returns false and can leave a partly emptied
        /// tree.
        /// </summary>
        public static bool DeleteFolder( string fnm )
        {
            bool bret = true;

            if (Directory.Exists(fnm) == false)
            {
                return true;
            }

            try
            {
                bret = CHanyou.DeleteFolderSub(fnm);
                if (bret)
                {
                    Directory.Delete(fnm);
                }
            }
            catch
            {
                bret = false;
            }

            return bret;
        }

        /// <summary>
        /// Goes depth first: each subfolder is emptied and removed before this folder's files are
        /// deleted. The first exception or failed subfolder stops the walk.
        /// </summary>
        private static bool DeleteFolderSub(string fnm)
        {
            try
            {
                foreach (string flnm in Directory.GetDirectories(fnm))
                {
                    if (CHanyou.DeleteFolderSub(flnm) == false)
                    {
                        return false;
                    }
                    Directory.Delete(flnm);
                }
                foreach (string f in Directory.GetFiles(fnm))
                {
                    File.Delete(f);
                }

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries an exact match, then rejects different lengths, then compares ignoring case;
        /// "Command" and "command" give true.
        /// </summary>
        public static bool isSameFileName(string fn1, string fn2)
        {
            if (fn1 == fn2)
            {
                return true;
            }

            if (fn1.Length != fn2.Length)
            {
                return false;
            }

            if (string.Compare(fn1, fn2, true) == 0)
            {
                return true;
            }

            return false;
        }

        public static string StrConvFileNameToUpper(string fn)
        {
            return fn.ToUpper();
        }

        /// <summary>
        /// Last non-null segment split on backslashes or slashes (the separator Mono's paths carry);
        /// with a trailing separator this depends on what StrToken returns for the empty tail.
        /// </summary>
        public static string GetLastFolderName(string p)
        {
            StrToken st = new StrToken(p);
            string ln = "";
            string rln = "";

            ln = st.GetNext(@"\/");
            while (ln != null)
            {
                rln = ln;
                ln = st.GetNext(@"\/");
            }
            return rln;
        }

        /// <summary>
        /// Splits on backslashes only and returns the segment before the last one. For C:\a\b\c,
        /// with segments C:, a, b and c, it returns "b". A single segment gives "".
        /// </summary>
        public static string GetParentFolder(string p)
        {
            StrToken st = new StrToken(p);
            string ln = "";
            string lln = "";
            string rln = "";

            ln = st.GetNext(@"\");
            while (ln != null)
            {
                rln = lln;
                lln = ln;
                ln = st.GetNext(@"\");
            }
            return rln;
        }

        public static char[] GetInvalidChars()
        {
            // The array has one entry per character of this literal, in the same order.
            string v = "!\"'#%&()=~^\\|{}[].,,;:@<>/";
            char[] chs = new char[v.Length];
            int p = 0;
            foreach (char ch in v)
            {
                chs[p] = ch;
                p++;
            }
            return chs;
        }

        /// <summary>
        /// ASCII letters and the digits 1 to 9 are kept. Every other character becomes one
        /// underscore, so the length doesn't change; "Main Panel2" gives "Main_Panel2".
        /// </summary>
        public static string ChangeClassNameToFileName(string fnm)
        {
            string fn = "";
            foreach (char c in fnm)
            {
                if ('0' < c && c <= '9')
                {
                    fn = fn + c;
                    continue;
                }
                if ('a' <= c && c <= 'z')
                {
                    fn = fn + c;
                    continue;
                }
                if ('A' <= c && c <= 'Z')
                {
                    fn = fn + c;
                    continue;
                }
                fn = fn + "_";
            }
            return fn;
        }


        public static int GetStrByteCount( string str )
        {
            // In Shift_JIS, ASCII and half-width katakana take one byte, and most full-width
            // Japanese characters take two.
            return System.Text.Encoding.GetEncoding("Shift_JIS").GetBytes(str).Length;
        }

        /// <summary>
        /// A breadth-first search from point marks every pixel reachable through up, down, left or
        /// right moves whose masked colour equals the seed's. A second pass paints the marked
        /// pixels with fillcolor; alpha is left alone. The mask is ANDed with each channel, so with
        /// 0xF0 the values 0x12 and 0x1F both become 0x10 and match. point must lie inside the
        /// bitmap.
        /// </summary>
        public static int FloodFill4(Bitmap bmp, Point point, Color fillcolor, byte colormask)
        {
            LockBitsBuff buff = new LockBitsBuff(bmp);
            int width = buff.Width;
            int height = buff.Height;
            byte[,] jisekis = new byte[width, height];
            byte nextMark = 1;

            // The seed is marked before the loop, so it is painted too and never enqueued again.
            jisekis[point.X , point.Y] = nextMark;
            Color seed = buff.GetColor(point.X, point.Y, colormask);

            int[] xs = { -1, 1, 0, 0 };
            int[] ys = { 0, 0, -1, 1 };

            Queue<Point> que = new Queue<Point>();
            que.Enqueue(point);

            while (que.Count > 0)
            {
                Point p = que.Dequeue();
                int px = p.X;
                int py = p.Y;
                for (int i = 0; i < 4; i++)
                {
                    int nx = px + xs[i];
                    int ny = py + ys[i];
                    if (nx >= 0 && nx < width && ny >= 0 && ny < height)
                    {
                        // The visited mark means each pixel is enqueued at most once, which bounds
                        // the queue by the pixel count.
                        if (jisekis[nx, ny] == 0 && buff.GetColor(nx, ny, colormask) == seed)
                        {
                            jisekis[nx, ny] = nextMark;
                            que.Enqueue(new Point(nx, ny));
                        }
                    }
                }
            }

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    if (jisekis[x, y] == nextMark)
                    {
                        buff.SetColor(x, y, fillcolor);
                    }
                }
            }
            // Must come before Unlock, or the painted pixels never reach the bitmap.
            buff.UpdateBitmap();
            buff.Unlock();
            return 0;
        }

	}


    public class LockBitsBuff
    {
        private Bitmap m_bmp;
        private byte[] m_buff;
        private BitmapData m_bd;
        private int m_stride;
        private int m_width;
        private int m_height;

        public int Stride
        {
            get
            {
                return m_stride;
            }
        }

        public int Width
        {
            get
            {
                return m_width;
            }
        }

        public int Height
        {
            get
            {
                return m_height;
            }
        }

        /// <summary>
        /// Locks the whole bitmap ReadWrite in its own pixel format and copies stride × height
        /// bytes. Row padding is included, which is why offsets use the stride rather than the
        /// width.
        /// </summary>
        public LockBitsBuff(Bitmap bmp)
        {
            m_bmp = bmp;
            Rectangle rect = new Rectangle(Point.Empty, bmp.Size);
            m_bd = bmp.LockBits(rect, ImageLockMode.ReadWrite, bmp.PixelFormat);
            m_width = bmp.Width;
            m_height = bmp.Height;
            m_stride = m_bd.Stride;
            m_buff = new byte[m_stride * m_height];
            System.Runtime.InteropServices.Marshal.Copy(m_bd.Scan0, m_buff, 0, m_buff.Length);
        }

        public Color GetColor(int x, int y, byte mask)
        {
            // Stride 400 and pixel (3,2) give offset 2×400 + 12 = 812. Alpha is ignored, so the
            // colour comes back opaque.
            int offset = y * m_stride + (x << 2);
            byte cb = (byte)(m_buff[offset + 0] & mask);
            byte cg = (byte)(m_buff[offset + 1] & mask);
            byte cr = (byte)(m_buff[offset + 2] & mask);
            return Color.FromArgb(cr, cg, cb);
        }

        public Color GetAColor(int x, int y)
        {
            int offset = y * m_stride + (x << 2);
            byte cb = m_buff[offset + 0];
            byte cg = m_buff[offset + 1];
            byte cr = m_buff[offset + 2];
            byte ca = m_buff[offset + 3];
            return Color.FromArgb(ca, cr, cg, cb);
        }

        public void SetColor(int x, int y, Color color)
        {
            // Leaves the alpha byte as it was. SetAColor writes alpha too.
            int offset = y * m_stride + (x << 2);
            m_buff[offset + 0] = color.B;
            m_buff[offset + 1] = color.G;
            m_buff[offset + 2] = color.R;
        }

        public void SetAColor(int x, int y, Color color)
        {
            int offset = y * m_stride + (x << 2);
            m_buff[offset + 0] = color.B;
            m_buff[offset + 1] = color.G;
            m_buff[offset + 2] = color.R;
            m_buff[offset + 3] = color.A;
        }

        public void UpdateBitmap()
        {
            System.Runtime.InteropServices.Marshal.Copy(m_buff, 0, m_bd.Scan0, m_buff.Length);
        }

        /// <summary>
        /// Sets the buffer to null, so the object can't be used for pixel access after this call.
        /// </summary>
        public void Unlock()
        {
            m_bmp.UnlockBits(m_bd);
            m_buff = null;
        }
    }

}
