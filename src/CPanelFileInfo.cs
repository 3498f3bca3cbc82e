/*
 * Holds one button panel layout and reads and writes it as an XML project file. The layout is a
 * grid of XCount by YCount button descriptions, kept twice (a first and an optional second panel),
 * plus sound names per column and per row. Load walks the XML once: it takes the panel kind and
 * export settings from PanelInfo and ExportTblFileInfo, then on PanelLayout calls Init to rebuild
 * blank grids before ReadButton fills them from Panel elements, and Save writes the same element
 * tree back. The Add/Del methods grow or shrink the grid by one column or row at either edge,
 * moving existing button objects and renumbering Position so that index = y * XCount + x stays
 * true. Panel kind, the table export folder and file, screen size and a few flags are static, so
 * all instances share them.
 */
namespace PanelMaker
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Instance fields describe one panel's grid, while the static fields below are shared by every
    /// instance. Init must run, directly or through Load, before the grid helpers, because
    /// ButtonInfo1/2 and the four sound dictionaries are null until then.
    /// </summary>
    public class CPanelFileInfo
    {
        /// <summary>
        /// Written to the file only for AI panel kinds and only when not empty; Load reads it
        /// whatever the kind.
        /// </summary>
        public string LayoutName = System.String.Empty;

        /// <summary>
        /// Load resets this to true before reading, then sets it false for any LockBackGroundImage
        /// value other than "1"; Save writes 1 or 0.
        /// </summary>
        public static bool LockBackGroundImage = true;

        /// <summary>
        /// Load replaces it from the file; Save writes it only when isUseRemocon is true.
        /// </summary>
        public static string RemoconName = "BTO";

        /// <summary>
        /// Starts as the primary screen's pixel size. Load overwrites it from
        /// ScreenWidth/ScreenHeight, yet Save always writes the current primary screen bounds
        /// rather than this value.
        /// </summary>
        public static Size ScreenSize = new System.Drawing.Size(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width, System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height);

        /// <summary>
        /// Set by Init from PanelKind; a kind with no case in Init's switch leaves the previous
        /// code in place.
        /// </summary>
        public static string PanelKindCode = System.String.Empty;

        /// <summary>
        /// Load clears it to empty when the folder named in the file does not exist;
        /// GetTableBmpFileName joins it to the file name with a backslash.
        /// </summary>
        public static string TblFolder = System.String.Empty;

        /// <summary>
        /// Only its name without extension is used to build table image names.
        /// </summary>
        public static string TblFileName = System.String.Empty;

        /// <summary>
        /// Shared by all instances; isUseRemocon, isAiPanel, Save and Init's switch all read this
        /// one value, so it reflects the most recent Init.
        /// </summary>
        public static E_PanelKind PanelKind;

        public int Width;

        public int Height;

        /// <summary>
        /// Number of columns, the x part of a grid index (index = y * XCount + x).
        /// </summary>
        public int XCount;

        /// <summary>
        /// Number of rows; the ButtonInfo arrays hold XCount * YCount entries.
        /// </summary>
        public int YCount;

        /// <summary>
        /// Saved as ChangeWidth, with AHeight saved as ChangeHeight, when UseChangeSize is set.
        /// </summary>
        public int AWidth;

        public int AHeight;

        /// <summary>
        /// Saved only when UseChangeSize is true; on Load a value of 1 means ChangeWidth and
        /// ChangeHeight are not read.
        /// </summary>
        public bool SameTopSize;

        public bool UseChangeSize;

        /// <summary>
        /// Written to the file only for HL_WinCtrl panels and only when not none.
        /// </summary>
        public E_SetIme ImeMode;

        /// <summary>
        /// Set by Load when a Panel with Number 2 is read. It decides whether Save writes the
        /// second panel and whether table image names carry a page number.
        /// </summary>
        private bool mHaveSecondPanel;

        /// <summary>
        /// Row-major grid of the first panel at index y * XCount + x; each entry's Position equals
        /// its index after Init and after every Add/Del method.
        /// </summary>
        public CButtonInfo[] ButtonInfo1;

        /// <summary>
        /// Same layout as ButtonInfo1 for the second panel. Init always allocates it and every
        /// Add/Del method resizes it with ButtonInfo1, even when HaveSecondPanel is false.
        /// </summary>
        public CButtonInfo[] ButtonInfo2;

        /// <summary>
        /// Sound names keyed by column index (0 to XCount - 1) for panel 1; Save writes only keys
        /// in that range.
        /// </summary>
        public Dictionary<int, string> VerticalSound1;

        public Dictionary<int, string> VerticalSound2;

        /// <summary>
        /// Sound names keyed by row index (0 to YCount - 1) for panel 1; Save writes only keys in
        /// that range.
        /// </summary>
        public Dictionary<int, string> HorizonSound1;

        public Dictionary<int, string> HorizonSound2;


        /// <summary>
        /// Read from the ExportTblFileInfo element, where only the value "0" turns it off and any
        /// other value turns it on.
        /// </summary>
        public bool UseSoundPanel;

        /// <summary>
        /// リモコンパネルであるか
        /// </summary>
        public static bool isUseRemocon { get { return isRemoconPanel(PanelKind); } }

        /// <summary>
        /// リモコンパネルであるか
        /// </summary>
        /// <param name="pk"></param>
        /// <returns></returns>
        public static bool isRemoconPanel(E_PanelKind pk)
        {
            // Only these two kinds count; every other kind, none included, returns false.
            if (pk == E_PanelKind.AI_Key || pk == E_PanelKind.HL_KikiSousa) return true;
            return false;
        }

        /// <summary>
        /// AIパネルか調べる
        /// </summary>
        public static bool isAiPanel
        {
            get
            {
                // Reads the shared static PanelKind, so the answer follows the kind set by the
                // last Init.
                if (PanelKind == E_PanelKind.AI_Zoom) return true;
                if (PanelKind == E_PanelKind.AI_Key) return true;
                if (PanelKind == E_PanelKind.AI_Mouse_SisenMouse) return true;
                if (PanelKind == E_PanelKind.AI_Mouse_ZoomSelect) return true;
                return false;
            }
        }

        /// <summary>
        /// Plain wrapper over mHaveSecondPanel; Load writes the field directly.
        /// </summary>
        public bool HaveSecondPanel { get => this.mHaveSecondPanel; set => this.mHaveSecondPanel = value; }

        public Point GetButtonPoint(int nm)
        {
            // Inverse of GetButtonPositionNumber for a row-major index: with XCount 4, index 9
            // gives x = 1 and y = 2. XCount must not be zero here.
            int x = nm % this.XCount;
            int y = nm / this.XCount;
            return new System.Drawing.Point(x, y);

        }

        /// <summary>
        /// 指定したページ番号のテーブル画像ファイル名を取得する。
        /// </summary>
        /// <param name="pg">ページ番号</param>
        /// <param name="cl">クリアページか</param>
        /// <param name="num">決定ページか</param>
        public string GetTableBmpFileName(int pg, bool cl, bool num)
        {
            string fnm;
            string clstr = "";
            if (cl) clstr = "Cl";
            // The page number is appended only when a second panel exists or num is set. With
            // TblFolder "out", TblFileName "menu.tbl", pg 3 and cl true, this gives
            // out\menuCl3.bmp with a second panel and out\menuCl.bmp without one.
            if (HaveSecondPanel | num)
            {
                fnm = TblFolder + @"\" + System.IO.Path.GetFileNameWithoutExtension(TblFileName) + clstr + pg.ToString() + ".bmp";
            }
            else
            {
                fnm = TblFolder + @"\" + System.IO.Path.GetFileNameWithoutExtension(TblFileName) + clstr + ".bmp";
            }
            return fnm;
        }

        public int GetButtonPositionNumber(int x, int y)
        {
            // Row-major index used throughout: with XCount 4, x 1 and y 2 give 9.
            return y * this.XCount + x;
        }

        public void Init(E_PanelKind pk, int w, int h, int x, int y, bool use = false, int cyoko = 0, int ctate = 0, bool samesize = false)
        {
            // Resets the whole layout: sets the shared PanelKind and PanelKindCode, stores sizes
            // and counts, and replaces both button arrays and all four sound dictionaries with
            // fresh empty ones, so earlier buttons and sounds are dropped. x and y are the column
            // and row counts.
            VerticalSound1 = new Dictionary<int, string>();
            HorizonSound1 = new Dictionary<int, string>();
            VerticalSound2 = new Dictionary<int, string>();
            HorizonSound2 = new Dictionary<int, string>();
            PanelKind = pk;
            switch (PanelKind)
            {
                // The three AI kinds other than AI_Zoom share the code AI_Main; a kind without a
                // case here, such as none, keeps the previous PanelKindCode.
                case E_PanelKind.HL_Dialog:
                    PanelKindCode = "HL_Dialog";
                    break;
                case E_PanelKind.HL_KikiSousa:
                    PanelKindCode = "HL_Kiki";
                    break;
                case E_PanelKind.HL_Main:
                    PanelKindCode = "HL_Main";
                    break;
                case E_PanelKind.HL_WinCtrl:
                    PanelKindCode = "HL_WIN";
                    break;
                case E_PanelKind.HL_Web:
                    PanelKindCode = "HL_WEB";
                    break;
                case E_PanelKind.AI_Key:
                    PanelKindCode = "AI_Main";
                    break;
                case E_PanelKind.AI_Mouse_SisenMouse:
                    PanelKindCode = "AI_Main";
                    break;
                case E_PanelKind.AI_Mouse_ZoomSelect:
                    PanelKindCode = "AI_Main";
                    break;
                case E_PanelKind.AI_Zoom:
                    PanelKindCode = "AI_Zoom";
                    break;
            }
            this.Width = w;
            this.Height = h;
            this.AWidth = cyoko;
            this.AHeight = ctate;
            this.UseChangeSize = use;
            this.SameTopSize = samesize;
            this.XCount = x;
            this.YCount = y;
            this.ButtonInfo1 = new CButtonInfo[x * y];
            this.ButtonInfo2 = new CButtonInfo[x * y];
            // Every cell gets a blank button with three empty text slots, empty image names and
            // Position set to its index, so Save never meets a null entry.
            for (int i = 0; i < x * y; i++)
            {
                this.ButtonInfo1[i] = new CButtonInfo();
                this.ButtonInfo1[i].TextData[0].VText = "";
                this.ButtonInfo1[i].TextData[1].VText = "";
                this.ButtonInfo1[i].TextData[2].VText = "";
                this.ButtonInfo1[i].ImageFileName = "";
                this.ButtonInfo1[i].BackgroundImageFileName = "";
                this.ButtonInfo1[i].Position = i;
                this.ButtonInfo2[i] = new CButtonInfo();
                this.ButtonInfo2[i].TextData[0].VText = "";
                this.ButtonInfo2[i].TextData[1].VText = "";
                this.ButtonInfo2[i].TextData[2].VText = "";
                this.ButtonInfo2[i].ImageFileName = "";
                this.ButtonInfo2[i].BackgroundImageFileName = "";
                this.ButtonInfo2[i].Position = i;
            }
        }

        /// <summary>
        /// 行を増やす。
        /// </summary>
        /// <param name="tail">true:最後に、false:先頭に行を増やす</param>

        public void AddHorizon(bool tail)
        {
            // Widens the grid by one column (XCount + 1), at the right end when tail is true or
            // the left end when false. For a left insert, the column sound keys first move up by
            // one while XCount still holds the old count: with XCount 3, keys 0, 1, 2 become 1, 2,
            // 3, and key 0 is left empty for the new column.
            if (tail == false)
            {
                Dictionary<int, string> vs1 = new Dictionary<int, string>();
                Dictionary<int, string> vs2 = new Dictionary<int, string>();
                for (int q = 1; q < this.XCount + 1; q++)
                {
                    if (this.VerticalSound1.ContainsKey(q - 1))
                    {
                        vs1[q] = this.VerticalSound1[q - 1];
                    }
                    if (this.VerticalSound2.ContainsKey(q - 1))
                    {
                        vs2[q] = this.VerticalSound2[q - 1];
                    }
                }
                this.VerticalSound1 = vs1;
                this.VerticalSound2 = vs2;
            }
            // Existing button objects are moved by reference into the new arrays, not copied; only
            // their Position is rewritten.
            int oldx = this.XCount;
            CButtonInfo[] oldbt1 = this.ButtonInfo1;
            CButtonInfo[] oldbt2 = this.ButtonInfo2;
            this.XCount = this.XCount + 1;
            this.ButtonInfo1 = new CButtonInfo[this.XCount * this.YCount];
            this.ButtonInfo2 = new CButtonInfo[this.XCount * this.YCount];
            for (int i = 0; i < this.XCount * this.YCount; i++)
            {
                if (tail)
                {
                    // Right insert with oldx 3 and 2 rows: new index 5 is x 1, y 1 and takes old
                    // index 1 * 3 + 1 = 4, while new index 3 is x 3 and gets a blank button.
                    int x = i % this.XCount;
                    int y = i / this.XCount;
                    if (x < oldx)
                    {
                        int pos = y * oldx + x;
                        this.ButtonInfo1[i] = oldbt1[pos];
                        this.ButtonInfo2[i] = oldbt2[pos];
                    }
                    else
                    {
                        this.ButtonInfo1[i] = new CButtonInfo();
                        this.ButtonInfo1[i].TextData[0].VText = "";
                        this.ButtonInfo1[i].TextData[1].VText = "";
                        this.ButtonInfo1[i].TextData[2].VText = "";
                        this.ButtonInfo1[i].ImageFileName = "";
                        this.ButtonInfo1[i].BackgroundImageFileName = "";
                        this.ButtonInfo2[i] = new CButtonInfo();
                        this.ButtonInfo2[i].TextData[0].VText = "";
                        this.ButtonInfo2[i].TextData[1].VText = "";
                        this.ButtonInfo2[i].TextData[2].VText = "";
                        this.ButtonInfo2[i].ImageFileName = "";
                        this.ButtonInfo2[i].BackgroundImageFileName = "";
                    }
                    this.ButtonInfo1[i].Position = i;
                    this.ButtonInfo2[i].Position = i;
                }
                else
                {
                    int x = i % this.XCount;
                    int y = i / this.XCount;
                    // Left insert: every cell takes its left neighbour's old button. New index 5
                    // (x 1, y 1, oldx 3) takes old index 1 * 3 + 0 = 3, and column 0 gets blanks.
                    if (x > 0)
                    {
                        int pos = y * oldx + x - 1;
                        this.ButtonInfo1[i] = oldbt1[pos];
                        this.ButtonInfo2[i] = oldbt2[pos];
                    }
                    else
                    {
                        this.ButtonInfo1[i] = new CButtonInfo();
                        this.ButtonInfo1[i].TextData[0].VText = "";
                        this.ButtonInfo1[i].TextData[1].VText = "";
                        this.ButtonInfo1[i].TextData[2].VText = "";
                        this.ButtonInfo1[i].ImageFileName = "";
                        this.ButtonInfo1[i].BackgroundImageFileName = "";
                        this.ButtonInfo2[i] = new CButtonInfo();
                        this.ButtonInfo2[i].TextData[0].VText = "";
                        this.ButtonInfo2[i].TextData[1].VText = "";
                        this.ButtonInfo2[i].TextData[2].VText = "";
                        this.ButtonInfo2[i].ImageFileName = "";
                        this.ButtonInfo2[i].BackgroundImageFileName = "";
                    }
                }
                // Every cell is renumbered, because the same button sits at a different index
                // whenever XCount changes.
                this.ButtonInfo1[i].Position = i;
                this.ButtonInfo2[i].Position = i;
            }
        }

        /// <summary>
        /// 行を減らす。
        /// </summary>
        /// <param name="tail">true:最後に、false:先頭に行を減らす</param>
        public void DelHorizon(bool tail)
        {
            // Narrows the grid by one column, dropping the last column when tail is true or the
            // first when false. A left removal shifts the column sound keys down by one, so old
            // key 1 becomes 0 and old key 0 is lost. A right removal leaves the keys as they are,
            // and Save writes only keys below the new XCount.
            if (tail == false)
            {
                Dictionary<int, string> vs1 = new Dictionary<int, string>();
                Dictionary<int, string> vs2 = new Dictionary<int, string>();
                for (int q = 0; q < this.XCount; q++)
                {
                    if (this.VerticalSound1.ContainsKey(q + 1))
                    {
                        vs1[q] = this.VerticalSound1[q + 1];
                    }
                    if (this.VerticalSound2.ContainsKey(q + 1))
                    {
                        vs2[q] = this.VerticalSound2[q + 1];
                    }
                }
                this.VerticalSound1 = vs1;
                this.VerticalSound2 = vs2;
            }
            // Buttons of the dropped column are not carried into the new arrays.
            int oldx = this.XCount;
            CButtonInfo[] oldbt1 = this.ButtonInfo1;
            CButtonInfo[] oldbt2 = this.ButtonInfo2;
            this.XCount = this.XCount - 1;
            this.ButtonInfo1 = new CButtonInfo[this.XCount * this.YCount];
            this.ButtonInfo2 = new CButtonInfo[this.XCount * this.YCount];
            for (int i = 0; i < this.XCount * this.YCount; i++)
            {
                if (tail)
                {
                    int x = i % this.XCount;
                    int y = i / this.XCount;

                    // Right removal keeps columns 0 to XCount - 1: with oldx 4, new index 4 (x 1,
                    // y 1 under the new XCount 3) reads old index 1 * 4 + 1 = 5.
                    int pos = y * oldx + x;
                    this.ButtonInfo1[i] = oldbt1[pos];
                    this.ButtonInfo2[i] = oldbt2[pos];
                    this.ButtonInfo1[i].Position = i;
                    this.ButtonInfo2[i].Position = i;
                }
                else
                {
                    int x = i % this.XCount;
                    int y = i / this.XCount;

                    // Left removal skips old column 0, so the same new index 4 reads old index 1 *
                    // 4 + 1 + 1 = 6.
                    int pos = y * oldx + x + 1;
                    this.ButtonInfo1[i] = oldbt1[pos];
                    this.ButtonInfo2[i] = oldbt2[pos];
                    this.ButtonInfo1[i].Position = i;
                    this.ButtonInfo2[i].Position = i;
                }
            }
        }

        /// <summary>
        /// 列を増やす。
        /// </summary>
        /// <param name="tail">true:最後に、false:先頭に列を増やす</param>
        public void AddVertical(bool tail)
        {
            // Adds one row (YCount + 1), at the bottom when tail is true or at the top when false.
            // A top insert first moves the row sound keys up by one, so with YCount 2, keys 0 and
            // 1 become 1 and 2.
            if (tail == false)
            {
                Dictionary<int, string> hs1 = new Dictionary<int, string>();
                Dictionary<int, string> hs2 = new Dictionary<int, string>();
                for (int q = 1; q < this.YCount + 1; q++)
                {
                    if (this.HorizonSound1.ContainsKey(q - 1))
                    {
                        hs1[q] = this.HorizonSound1[q - 1];
                    }
                    if (this.HorizonSound2.ContainsKey(q - 1))
                    {
                        hs2[q] = this.HorizonSound2[q - 1];
                    }
                }
                this.HorizonSound1 = hs1;
                this.HorizonSound2 = hs2;
            }
            int oldy = this.YCount;
            CButtonInfo[] oldbt1 = this.ButtonInfo1;
            CButtonInfo[] oldbt2 = this.ButtonInfo2;
            this.YCount = this.YCount + 1;
            this.ButtonInfo1 = new CButtonInfo[this.XCount * this.YCount];
            this.ButtonInfo2 = new CButtonInfo[this.XCount * this.YCount];
            for (int i = 0; i < this.XCount * this.YCount; i++)
            {
                if (tail)
                {
                    int x = i % this.XCount;
                    int y = i / this.XCount;
                    // The grid is row-major and XCount is unchanged, so a bottom insert keeps
                    // every old button at the same index; only indices from oldy * XCount on are
                    // new blanks.
                    if (y < oldy)
                    {
                        int pos = i;
                        this.ButtonInfo1[i] = oldbt1[pos];
                        this.ButtonInfo2[i] = oldbt2[pos];
                    }
                    else
                    {
                        this.ButtonInfo1[i] = new CButtonInfo();
                        this.ButtonInfo1[i].TextData[0].VText = "";
                        this.ButtonInfo1[i].TextData[1].VText = "";
                        this.ButtonInfo1[i].TextData[2].VText = "";
                        this.ButtonInfo1[i].ImageFileName = "";
                        this.ButtonInfo1[i].BackgroundImageFileName = "";
                        this.ButtonInfo2[i] = new CButtonInfo();
                        this.ButtonInfo2[i].TextData[0].VText = "";
                        this.ButtonInfo2[i].TextData[1].VText = "";
                        this.ButtonInfo2[i].TextData[2].VText = "";
                        this.ButtonInfo2[i].ImageFileName = "";
                        this.ButtonInfo2[i].BackgroundImageFileName = "";
                    }
                }
                else
                {
                    int x = i % this.XCount;
                    int y = i / this.XCount;
                    // A top insert shifts everything down one row: new index i takes old index i -
                    // XCount, and row 0 gets blanks. With XCount 3, new index 4 takes old index 1.
                    if (y > 0)
                    {
                        int pos = i - this.XCount;
                        this.ButtonInfo1[i] = oldbt1[pos];
                        this.ButtonInfo2[i] = oldbt2[pos];
                    }
                    else
                    {
                        this.ButtonInfo1[i] = new CButtonInfo();
                        this.ButtonInfo1[i].TextData[0].VText = "";
                        this.ButtonInfo1[i].TextData[1].VText = "";
                        this.ButtonInfo1[i].TextData[2].VText = "";
                        this.ButtonInfo1[i].ImageFileName = "";
                        this.ButtonInfo1[i].BackgroundImageFileName = "";
                        this.ButtonInfo2[i] = new CButtonInfo();
                        this.ButtonInfo2[i].TextData[0].VText = "";
                        this.ButtonInfo2[i].TextData[1].VText = "";
                        this.ButtonInfo2[i].TextData[2].VText = "";
                        this.ButtonInfo2[i].ImageFileName = "";
                        this.ButtonInfo2[i].BackgroundImageFileName = "";
                    }
                }
                this.ButtonInfo1[i].Position = i;
                this.ButtonInfo2[i].Position = i;
            }
        }

        /// <summary>
        /// 列を減らす。
        /// </summary>
        /// <param name="tail">true:最後から、false:先頭から列を減らす</param>
        public void DelVertical(bool tail)
        {
            // Removes one row, the bottom one when tail is true or the top one when false; a top
            // removal shifts the row sound keys down by one and drops key 0.
            if (tail == false)
            {
                Dictionary<int, string> hs1 = new Dictionary<int, string>();
                Dictionary<int, string> hs2 = new Dictionary<int, string>();
                for (int q = 0; q < this.YCount; q++)
                {
                    if (this.HorizonSound1.ContainsKey(q + 1))
                    {
                        hs1[q] = this.HorizonSound1[q + 1];
                    }
                    if (this.HorizonSound2.ContainsKey(q + 1))
                    {
                        hs2[q] = this.HorizonSound2[q + 1];
                    }
                }
                this.HorizonSound1 = hs1;
                this.HorizonSound2 = hs2;
            }
            int oldy = this.YCount;
            CButtonInfo[] oldbt1 = this.ButtonInfo1;
            CButtonInfo[] oldbt2 = this.ButtonInfo2;
            this.YCount = this.YCount - 1;
            this.ButtonInfo1 = new CButtonInfo[this.XCount * this.YCount];
            this.ButtonInfo2 = new CButtonInfo[this.XCount * this.YCount];
            for (int i = 0; i < this.XCount * this.YCount; i++)
            {
                if (tail)
                {
                    int x = i % this.XCount;
                    int y = i / this.XCount;

                    // A bottom removal keeps old indices 0 to XCount * YCount - 1 unchanged.
                    int pos = i;
                    this.ButtonInfo1[i] = oldbt1[pos];
                    this.ButtonInfo2[i] = oldbt2[pos];
                    this.ButtonInfo1[i].Position = i;
                    this.ButtonInfo2[i].Position = i;
                }
                else
                {
                    int x = i % this.XCount;
                    int y = i / this.XCount;

                    int pos = i;
                    // A top removal skips the first XCount old entries: with XCount 3, new index 0
                    // reads old index 3.
                    this.ButtonInfo1[i] = oldbt1[pos + XCount];
                    this.ButtonInfo2[i] = oldbt2[pos + XCount];
                    this.ButtonInfo1[i].Position = i;
                    this.ButtonInfo2[i].Position = i;
                }
            }
        }

        public static Dictionary<string, string> GetAttributes(XmlReader xml)
        {
            // Collects all attributes of the current element into a dictionary keyed by
            // lower-cased name, which lets Load look up "kind" while Save writes "Kind". Names
            // that differ only in case overwrite one another, the later one winning. An element
            // without attributes yields an empty dictionary. The reader is left on the last
            // attribute, and the caller's next Read moves past the element.
            Dictionary<string, string> Temp = new Dictionary<string, string>();
            if (xml.HasAttributes)
            {
                for (int i = 0; i < xml.AttributeCount; i++)
                {
                    xml.MoveToAttribute(i);
                    Temp[xml.Name.ToLower()] = xml.Value;
                }
                return Temp;
            }
            return Temp;
        }

        //ファイルを読み込む
        public bool Load(string fnm)
        {
            // Reads a project file written by Save and records its name in CData before reading
            // starts. Any exception ends the load with a message box and a false result: a missing
            // required attribute, a number outside the Int16 range, or a button id beyond the
            // grid.
            CData.ProjectFileName = fnm;
            this.mHaveSecondPanel = false;
            E_PanelKind pk = E_PanelKind.none;
            bool loaded = true;
            XmlTextReader xml = null;
            try
            {
                xml = new XmlTextReader(fnm);
                // Turns off resolution of external resources such as a DTD while parsing.
                xml.XmlResolver = null;
                LockBackGroundImage = true;

                while (xml.Read())
                {
                    switch (xml.NodeType)
                    {
                        case XmlNodeType.Element:
                            if (xml.Name == "PanelInfo")
                            {
                                Dictionary<string, string> Temp = GetAttributes(xml);
                                // pk is only held here and reaches the shared PanelKind when
                                // PanelLayout calls Init. PanelInfo therefore has to come before
                                // PanelLayout in the file, or the kind stays none.
                                if (Temp.ContainsKey("kind")) pk = CPanelKind.GetEnumByXmlStr(Temp["kind"]);
                                if (Temp.ContainsKey("remoconname")) RemoconName = Temp["remoconname"];
                                // Convert.ToInt16 throws on values above 32767 or on text that is
                                // not a number, and the outer catch turns that into a failed load.
                                if (Temp.ContainsKey("screenwidth")) ScreenSize.Width = Convert.ToInt16(Temp["screenwidth"]);
                                if (Temp.ContainsKey("screenheight")) ScreenSize.Height = Convert.ToInt16(Temp["screenheight"]);
                                if (Temp.ContainsKey("lockbackgroundimage"))
                                {
                                    if (Temp["lockbackgroundimage"] == "1")
                                    {
                                        LockBackGroundImage = true;
                                    }
                                    else
                                    {
                                        LockBackGroundImage = false;
                                    }
                                }
                            }
                            else if (xml.Name == "ExportTblFileInfo")
                            {
                                Dictionary<string, string> Temp = GetAttributes(xml);
                                if (Temp.ContainsKey("tblfolder"))
                                {
                                    TblFolder = Temp["tblfolder"];
                                    // A folder that no longer exists is cleared to empty rather
                                    // than kept.
                                    if (System.IO.Directory.Exists(TblFolder) == false) TblFolder = "";
                                }
                                if (Temp.ContainsKey("tblfilename")) TblFileName = Temp["tblfilename"];
                                if (Temp.ContainsKey("usesoundpanel"))
                                {
                                    if (Temp["usesoundpanel"] == "0")
                                    {
                                        UseSoundPanel = false;
                                    }
                                    else
                                    {
                                        UseSoundPanel = true;
                                    }
                                }



                            }
                            else if (xml.Name == "PanelLayout")
                            {
                                Dictionary<string, string> Temp = GetAttributes(xml);
                                if (Temp.ContainsKey("width")) this.Width = Convert.ToInt16(Temp["width"]);
                                if (Temp.ContainsKey("height")) this.Height = Convert.ToInt16(Temp["height"]);
                                if (Temp.ContainsKey("xcount")) this.XCount = Convert.ToInt16(Temp["xcount"]);
                                if (Temp.ContainsKey("ycount")) this.YCount = Convert.ToInt16(Temp["ycount"]);
                                if (Temp.ContainsKey("imemode"))
                                {
                                    // A bad ImeMode value is ignored here and ImeMode keeps its
                                    // earlier value, unlike the other numeric attributes, which
                                    // fail the whole load.
                                    try
                                    {
                                        this.ImeMode = (E_SetIme)Convert.ToInt16(Temp["imemode"]);
                                    }
                                    catch
                                    {
                                    }
                                }
                                if (Temp.ContainsKey("layoutname")) this.LayoutName = Temp["layoutname"];

                                // ChangeWidth and ChangeHeight are read only when UseChangeSize is
                                // not "0" and SameTopSize is "0". Otherwise AWidth and AHeight
                                // keep this instance's earlier values, which Init then stores
                                // again.
                                if (Temp.ContainsKey("usechangesize"))
                                {
                                    if (Temp["usechangesize"] == "0") this.UseChangeSize = false;
                                    else
                                    {
                                        this.UseChangeSize = true;
                                        if (Temp.ContainsKey("sametopsize"))
                                        {
                                            if (Temp["sametopsize"] == "0")
                                            {
                                                this.SameTopSize = false;
                                                if (Temp.ContainsKey("changewidth")) this.AWidth = Convert.ToInt16(Temp["changewidth"]);
                                                if (Temp.ContainsKey("changeheight")) this.AHeight = Convert.ToInt16(Temp["changeheight"]);
                                            }
                                            else
                                            {
                                                this.SameTopSize = true;
                                            }
                                        }
                                    }
                                }
                                bool find = false;
                                // Rebuilds both grids with XCount * YCount blank buttons and
                                // empties the sound dictionaries before any Panel content is read.
                                // Attributes missing from the file fall back to this instance's
                                // current field values.
                                this.Init(pk, Width, Height, XCount, YCount, UseChangeSize, AWidth, AHeight, SameTopSize);
                                // Reads Panel elements until the first end tag at this level. That
                                // tag is PanelLayout's own end, because ReadButton consumes each
                                // Panel up to its end tag.
                                while (xml.Read())
                                {
                                    switch (xml.NodeType)
                                    {
                                        case XmlNodeType.Element:
                                            if (xml.Name == "Panel")
                                            {
                                                Temp = GetAttributes(xml);
                                                if (Temp.ContainsKey("number"))
                                                {
                                                    // Only the value "2" selects the second panel; any
                                                    // other Number fills the first one.
                                                    if (Temp["number"] == "2")
                                                    {
                                                        this.mHaveSecondPanel = true;
                                                        this.ReadButton(xml, ButtonInfo2, 2);
                                                    }
                                                    else
                                                    {
                                                        this.ReadButton(xml, ButtonInfo1, 1);
                                                    }
                                                }

                                            }
                                            break;
                                        case XmlNodeType.EndElement:
                                            find = true;
                                            break;
                                    }
                                    if (find) break;
                                }
                            }
                            break;
                        case XmlNodeType.EndElement:
                            break;
                    }
                    if (loaded == false) break;
                }

            }
            catch (Exception e)
            {
                // The message shows only the exception text; loaded = false makes Load return
                // false once the reader is closed.
                MessageBox.Show("エラーがありました" + e.Message);
                loaded = false;
                // A file read only in part leaves no buttons, so the editor does not open (and save) it.
                this.ButtonInfo1 = null;
            }
            if (xml != null) xml.Close();
            return loaded;
        }

        protected bool ReadButton(XmlTextReader xml, CButtonInfo[] btList, int pn)
        {
            // Reads the children of one Panel element into btList and into the sound dictionaries
            // of panel pn, stopping at the first end tag at its level, the Panel's end. pn 1
            // writes VerticalSound1/HorizonSound1, pn 2 writes the second set, and any other value
            // stores no sounds. It always returns true; errors reach Load as exceptions.
            bool find = false;
            while (xml.Read())
            {
                switch (xml.NodeType)
                {
                    case XmlNodeType.Element:
                        if (xml.Name == "VerticalSound")
                        {
                            Dictionary<string, string> Temp = GetAttributes(xml);
                            // Num and Name are required here; a missing one raises
                            // KeyNotFoundException.
                            int num = Convert.ToInt16(Temp["num"]);
                            string Name = Temp["name"];
                            if (pn == 1)
                            {
                                this.VerticalSound1[num] = Name;
                            }
                            else if (pn == 2)
                            {
                                this.VerticalSound2[num] = Name;
                            }
                        }
                        else if (xml.Name == "HorizonSound")
                        {
                            Dictionary<string, string> Temp = GetAttributes(xml);
                            int num = Convert.ToInt16(Temp["num"]);
                            string Name = Temp["name"];
                            if (pn == 1)
                            {
                                this.HorizonSound1[num] = Name;
                            }
                            else if (pn == 2)
                            {
                                this.HorizonSound2[num] = Name;
                            }
                        }
                        else if (xml.Name == "Button")
                        {
                            Dictionary<string, string> Temp = GetAttributes(xml);
                            string image = ""; string b_image = ""; string snd = "";
                            Padding padding = new System.Windows.Forms.Padding(0);
                            PictureBoxSizeMode sizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                            System.Drawing.Color BackColor = Color.Black;
                            // id is required and must be below XCount * YCount, since it indexes
                            // btList directly; the button object created by Init is updated in
                            // place.
                            int id = Convert.ToInt16(Temp["id"]);
                            if (Temp.ContainsKey("sound")) snd = Temp["sound"];
                            if (Temp.ContainsKey("image")) image = Temp["image"];
                            if (Temp.ContainsKey("backimage")) b_image = Temp["backimage"];
                            if (Temp.ContainsKey("imagesizemode")) sizeMode = (PictureBoxSizeMode)Convert.ToInt32(Temp["imagesizemode"]);
                            if (Temp.ContainsKey("backcolor"))
                            {
                                // Colours are packed as r * 65536 + g * 256 + b, the form Save
                                // writes. For example, 66051 gives r = 66051 / 65536 = 1 with
                                // remainder 515, then g = 515 / 256 = 2 and b = 3. A value of
                                // 16777216 or more gives r above 255, which Color.FromArgb rejects
                                // with an exception.
                                int p = Convert.ToInt32(Temp["backcolor"]);
                                int r = p / 256 / 256;
                                p = p % (256 * 256);
                                int g = p / 256;
                                p = p % 256;
                                int b = p;
                                BackColor = Color.FromArgb(r, g, b);
                            }
                            if (Temp.ContainsKey("imagepadding"))
                            {
                                // Only a list of exactly four integers (left, top, right, bottom)
                                // is applied; otherwise the padding stays 0.
                                List<int> pList = BritetorSpace.BritetorFunc.GetIntegerByToken(Temp["imagepadding"], ", ");
                                if (pList.Count == 4) padding = new Padding(pList[0], pList[1], pList[2], pList[3]);
                            }
                            CButtonInfo btn = btList[id];
                            btn.ImageFileName = image;
                            btn.BackgroundImageFileName = b_image;
                            btn.SoundFileName = snd;
                            btn.ImageSizeMode = sizeMode;
                            btn.BackColor = BackColor;
                            btn.ImagePadding = padding;
                            bool find2 = false;
                            // Reads the Button's children until an end tag closes the button. Save
                            // writes Text with attributes only, so the reader sees it as an empty
                            // element without its own end tag.
                            while (xml.Read())
                            {
                                switch (xml.NodeType)
                                {
                                    case XmlNodeType.Element:
                                        int num = -1;
                                        if (xml.Name == "Text")
                                        {
                                            Temp = GetAttributes(xml);
                                            string text = "";
                                            Color fc = Color.Black;
                                            // Defaults used for any attribute the Text element
                                            // lacks.
                                            string f_name = "Meiryo UI";
                                            float f_size = 9.0F;
                                            FontStyle f_style = FontStyle.Regular;
                                            Padding t_padding = new Padding(0);
                                            ContentAlignment alignment = System.Drawing.ContentAlignment.MiddleCenter;
                                            if (Temp.ContainsKey("id")) num = Convert.ToInt16(Temp["id"]);
                                            if (Temp.ContainsKey("text")) text = Temp["text"];
                                            if (Temp.ContainsKey("padding"))
                                            {
                                                List<int> pList = BritetorSpace.BritetorFunc.GetIntegerByToken(Temp["padding"], ", ");
                                                if (pList.Count == 4) t_padding = new Padding(pList[0], pList[1], pList[2], pList[3]);
                                            }
                                            if (Temp.ContainsKey("alignment")) alignment = (ContentAlignment)Convert.ToInt16(Temp["alignment"]);
                                            if (Temp.ContainsKey("forecolor"))
                                            {
                                                int p = Convert.ToInt32(Temp["forecolor"]);
                                                int r = p / 256 / 256;
                                                p = p % (256 * 256);
                                                int g = p / 256;
                                                p = p % 256;
                                                int b = p;
                                                fc = Color.FromArgb(r, g, b);
                                            }
                                            if (Temp.ContainsKey("fontname")) f_name = Temp["fontname"];
                                            // fontsize is parsed with the current culture,
                                            // matching Save, which writes Font.Size with the
                                            // current culture too.
                                            if (Temp.ContainsKey("fontsize")) f_size = (float)Convert.ToDouble(Temp["fontsize"]);
                                            if (Temp.ContainsKey("fontstyle")) f_style = (FontStyle)Convert.ToInt32(Temp["fontstyle"]);
                                            Font f = new Font(f_name, f_size, f_style);
                                            // Only slots 0 to 2 are filled; a Text with a missing
                                            // or other id is parsed and then discarded.
                                            if (num >= 0 && num < 3)
                                            {
                                                CTextAttribute tt = btn.TextData[num];
                                                tt.StrFont = f;
                                                tt.TextAligment = alignment;
                                                tt.Padding = new System.Windows.Forms.Padding(t_padding.Left, t_padding.Top, t_padding.Right, t_padding.Bottom);
                                                tt.StrForeColor = fc;
                                                tt.VText = text;
                                            }
                                        }
                                        else if (xml.Name == "Command")
                                        {
                                            bool sl_read = false;
                                            // Command parses its own attributes from the reader;
                                            // the loop below then handles its children.
                                            btn.Command.Load(xml);
                                            Temp = GetAttributes(xml);
                                            while (xml.Read())
                                            {
                                                bool find3 = false;
                                                switch (xml.NodeType)
                                                {
                                                    case XmlNodeType.Element:
                                                        if (xml.Name == "StringList")
                                                        {
                                                            btn.Command.LoadStringList(xml);
                                                            sl_read = true;
                                                        }
                                                        break;
                                                    case XmlNodeType.EndElement:
                                                        find3 = true;
                                                        // If no StringList was read, the end tag reached is
                                                        // taken to be the Button's own end, so find2 also
                                                        // ends the Button loop. After a StringList, the tag
                                                        // is treated as the Command's end and the Button
                                                        // loop goes on.
                                                        if (sl_read == false) find2 = true;
                                                        break;
                                                }
                                                if (find3) break;
                                            }
                                        }
                                        break;
                                    case XmlNodeType.EndElement:
                                        find2 = true;
                                        break;
                                }
                                if (find2) break;

                            }
                        }
                        break;
                    case XmlNodeType.EndElement:
                        find = true;
                        break;
                }
                if (find) break;

            }
            return true;
        }

        /// <summary>
        /// 設定ファイルを保存する。
        /// </summary>
        /// <param name="fnm">ファイル名</param>
        public bool Save(string fnm = "")
        {
            // Writes the whole layout back in the element order Load expects, overwriting the
            // file. With no name given, it saves to the project file recorded by Load. Saving to a
            // name not ending in bkup first deletes a leftover name.bkup file. There is no catch,
            // so I/O errors reach the caller.
            if (fnm == "") fnm = CData.ProjectFileName;
            if (fnm.Substring(fnm.Length - 4) != "bkup")
            {
                if (System.IO.File.Exists(fnm + ".bkup")) System.IO.File.Delete(fnm + ".bkup");
            }
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fnm, false);
            XmlTextWriter xml = new XmlTextWriter(sw);
            xml.Formatting = Formatting.Indented;
            xml.WriteStartDocument();
            // ExportTblFileInfo and PanelLayout are written inside PanelInfo; Load matches
            // elements by name only, so the nesting is not checked when reading.
            xml.WriteStartElement("PanelInfo");
            string code = CPanelKind.GetXmlString(PanelKind);
            xml.WriteAttributeString("Kind", code);
            if (isUseRemocon)
            {
                xml.WriteAttributeString("RemoconName", RemoconName);
            }
            if (LockBackGroundImage)
            {
                xml.WriteAttributeString("LockBackGroundImage", "1");
            }
            else
            {
                xml.WriteAttributeString("LockBackGroundImage", "0");
            }
            // The current primary screen size is written, not the ScreenSize value read from the
            // file.
            xml.WriteAttributeString("ScreenWidth", System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToString());
            xml.WriteAttributeString("ScreenHeight", System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height.ToString());
            {
                xml.WriteStartElement("ExportTblFileInfo");
                xml.WriteAttributeString("TblFolder", TblFolder);
                xml.WriteAttributeString("TblFileName", TblFileName);
                if (UseSoundPanel == true)
                {
                    xml.WriteAttributeString("UseSoundPanel", "1");
                }
                else
                {
                    xml.WriteAttributeString("UseSoundPanel", "0");
                }
                xml.WriteEndElement();
            }

            xml.WriteStartElement("PanelLayout");
            xml.WriteAttributeString("Width", this.Width.ToString());
            xml.WriteAttributeString("Height", this.Height.ToString());
            xml.WriteAttributeString("XCount", this.XCount.ToString());
            xml.WriteAttributeString("YCount", this.YCount.ToString());
            if (isAiPanel)
            {
                if (LayoutName != "") xml.WriteAttributeString("LayoutName", LayoutName);
            }
            if (UseChangeSize)
            {
                xml.WriteAttributeString("UseChangeSize", "1");
                xml.WriteAttributeString("ChangeWidth", AWidth.ToString());
                xml.WriteAttributeString("ChangeHeight", AHeight.ToString());
                if (this.SameTopSize == true)
                {
                    xml.WriteAttributeString("SameTopSize", "1");
                }
                else
                {
                    xml.WriteAttributeString("SameTopSize", "0");
                }

            }
            else
            {
                xml.WriteAttributeString("UseChangeSize", "0");
            }
            if (PanelKind == E_PanelKind.HL_WinCtrl)
            {
                if (this.ImeMode != E_SetIme.none)
                {
                    xml.WriteAttributeString("ImeMode", System.Convert.ToInt32(this.ImeMode).ToString());
                }
            }
            // Panel 1 is always written; panel 2 only when HaveSecondPanel is set, even though
            // ButtonInfo2 always exists.
            for (int j = 0; j < 2; j++)
            {
                if (j == 1 && this.mHaveSecondPanel == false) break;
                xml.WriteStartElement("Panel");
                CButtonInfo[] btList;
                if (j == 0) btList = ButtonInfo1; else btList = ButtonInfo2;
                xml.WriteAttributeString("Number", (j + 1).ToString());
                // Only keys 0 to XCount - 1 are written, so entries left past the grid edge by a
                // removal are dropped from the file.
                for (int q = 0; q < XCount; q++)
                {
                    Dictionary<int, string> vs;
                    if (j == 0) vs = VerticalSound1; else vs = VerticalSound2;
                    if (vs.ContainsKey(q))
                    {
                        xml.WriteStartElement("VerticalSound");
                        xml.WriteAttributeString("Num", q.ToString());
                        xml.WriteAttributeString("Name", vs[q]);
                        xml.WriteEndElement();
                    }
                }
                {
                    for (int q = 0; q < YCount; q++)
                    {
                        Dictionary<int, string> vs;
                        if (j == 0) vs = HorizonSound1; else vs = HorizonSound2;
                        if (vs.ContainsKey(q))
                        {
                            xml.WriteStartElement("HorizonSound");
                            xml.WriteAttributeString("Num", q.ToString());
                            xml.WriteAttributeString("Name", vs[q]);
                            xml.WriteEndElement();
                        }
                    }
                }
                // Every cell is written with its index as ID, which is how ReadButton puts it back
                // in place.
                for (int i = 0; i < this.XCount * this.YCount; i++)
                {
                    CButtonInfo bt = btList[i];
                    xml.WriteStartElement("Button");
                    xml.WriteAttributeString("ID", i.ToString());
                    xml.WriteAttributeString("Sound", bt.SoundFileName);
                    xml.WriteAttributeString("BackImage", bt.BackgroundImageFileName);
                    xml.WriteAttributeString("Image", bt.ImageFileName);
                    Padding padding = bt.ImagePadding;
                    xml.WriteAttributeString("ImagePadding", padding.Left.ToString() + "," + padding.Top.ToString() + "," + padding.Right.ToString() + "," + padding.Bottom.ToString());
                    xml.WriteAttributeString("ImageSizeMode", System.Convert.ToInt32(bt.ImageSizeMode).ToString());
                    // Packs the colour as r * 65536 + g * 256 + b; r 1, g 2, b 3 gives 66051,
                    // which ReadButton decodes back.
                    xml.WriteAttributeString("BackColor", (bt.BackColor.R * 65536 + bt.BackColor.G * 256 + bt.BackColor.B).ToString());
                    // All three text slots are always written, even empty ones, so each Button has
                    // child elements and a full end tag for ReadButton to stop at.
                    for (int t = 0; t < 3; t++)
                    {
                        xml.WriteStartElement("Text");
                        xml.WriteAttributeString("ID", t.ToString());
                        xml.WriteAttributeString("Text", bt.TextData[t].VText);
                        padding = bt.TextData[t].Padding;
                        xml.WriteAttributeString("Padding", padding.Left.ToString() + "," + padding.Top.ToString() + "," + padding.Right.ToString() + "," + padding.Bottom.ToString());
                        xml.WriteAttributeString("Alignment", System.Convert.ToInt32(bt.TextData[t].TextAligment).ToString());
                        xml.WriteAttributeString("ForeColor", (bt.TextData[t].StrForeColor.R * 65536 + bt.TextData[t].StrForeColor.G * 256 + bt.TextData[t].StrForeColor.B).ToString());
                        xml.WriteAttributeString("FontName", bt.TextData[t].StrFont.Name);
                        xml.WriteAttributeString("FontSize", bt.TextData[t].StrFont.Size.ToString());
                        xml.WriteAttributeString("FontStyle", System.Convert.ToInt32(bt.TextData[t].StrFont.Style).ToString());
                        xml.WriteEndElement();
                    }
                    // Command writes its own element, with any string list, inside the Button.
                    bt.Command.Save(xml);
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
            // Closes PanelLayout and then PanelInfo.
            xml.WriteEndElement();
            xml.WriteEndElement();

            // The XML writer is closed first so its buffered output reaches the stream before the
            // stream writer is closed.
            xml.Close();
            sw.Close();
            sw.Dispose();
            return true;
        }
    }
}
