using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// A panel table read from a .tbl file (code page 932): the image names, the sizes, one
    /// line a row of 4-character cells for each panel, then the tail of settings and sections.
    /// </summary>
    public class CSansyouTableInfo
    {
        public string ImageFile1 = "";
        public string ImageFile2 = "";
        public int PanelSuu;
        public int OrgYokoSize;
        public int OrgTateSize;
        public int YokoCount;
        public int TateCount;
        public bool UseAppliSize;
        public int YokoSize;
        public int TateSize;
        public bool ChangeSameSize;
        public E_SetIme ImeMode;
        public string LayoutName = "";
        public Dictionary<string, List<string>> TailData = new Dictionary<string, List<string>>();

        /// <summary>The row lines of panel 1 and panel 2.</summary>
        string[][] Rows = new string[2][];

        /// <summary>
        /// Reads the table; on a file it cannot read, sizes or counts below 1 or a missing image
        /// it says why and returns false.
        /// </summary>
        public bool LoadPanelData(string path)
        {
            string why = ReadPanelData(path);
            if (why != "")
            {
                MessageBox.Show(why);
                return false;
            }
            return true;
        }

        /// <summary>Reads the table and returns why it is refused, or "" when it is read.</summary>
        internal string ReadPanelData(string path)
        {
            List<string> lines = new List<string>();
            try
            {
                using (StreamReader sr = new StreamReader(path, Encoding.GetEncoding(932)))
                {
                    string ln;
                    while ((ln = sr.ReadLine()) != null)
                    {
                        lines.Add(ln);
                    }
                }
            }
            catch
            {
                return "テーブルファイルが読めません\n" + path;
            }
            if (lines.Count < 2)
            {
                return "テーブルファイルの形式が違います\n" + path;
            }

            string[] names = lines[0].Split('\t');
            ImageFile1 = names[0];
            ImageFile2 = (names.Length > 1) ? names[1] : "";
            PanelSuu = (ImageFile2 == "") ? 1 : 2;

            int[] v = new int[8];
            if (!ReadNumbers(lines[1], v))
            {
                return "テーブルファイルの大きさが読めません\n" + path;
            }
            OrgYokoSize = v[0];
            OrgTateSize = v[1];
            YokoCount = v[2];
            TateCount = v[3];
            UseAppliSize = v[4] == 1;
            YokoSize = v[5];
            TateSize = v[6];
            ChangeSameSize = v[7] == 1;
            if (OrgYokoSize < 1 || OrgTateSize < 1 || YokoCount < 1 || TateCount < 1)
            {
                return "テーブルのボタンの大きさか数が不正です\n" + path;
            }

            string folder = Path.GetDirectoryName(path);
            for (int p = 0; p < PanelSuu; p++)
            {
                string img = (p == 0) ? ImageFile1 : ImageFile2;
                if (img == "" || !File.Exists(Path.Combine(folder, img)))
                {
                    return "テーブルの画像がありません\n" + Path.Combine(folder, img);
                }
            }

            // Rows the file does not hold count as blank rows.
            int pos = 2;
            for (int p = 0; p < PanelSuu; p++)
            {
                Rows[p] = new string[TateCount];
                for (int y = 0; y < TateCount; y++, pos++)
                {
                    Rows[p][y] = (pos < lines.Count) ? lines[pos] : "";
                }
            }

            // A table with no Screen= line was made on a screen like this one.
            CPanelFileInfo.ScreenSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Size;
            List<string> section = null;
            for (; pos < lines.Count; pos++)
            {
                string ln = lines[pos];
                if (section != null)
                {
                    if (ln == "<END>")
                    {
                        section = null;
                    }
                    else if (ln != "")
                    {
                        section.Add(ln);
                    }
                }
                else if (ln.StartsWith("レイアウト名="))
                {
                    LayoutName = ln.Substring("レイアウト名=".Length);
                }
                else if (ln == "SetImeOn")
                {
                    ImeMode = E_SetIme.on;
                }
                else if (ln == "SetImeOff")
                {
                    ImeMode = E_SetIme.off;
                }
                else if (ln.StartsWith("Screen="))
                {
                    int[] wh = new int[2];
                    if (!ReadNumbers(ln.Substring("Screen=".Length), wh))
                    {
                        return "テーブルファイルの画面の大きさが読めません\n" + path;
                    }
                    CPanelFileInfo.ScreenSize = new Size(wh[0], wh[1]);
                }
                else if (ln.Length > 2 && ln[0] == '<' && ln[ln.Length - 1] == '>' && ln != "<END>")
                {
                    section = new List<string>();
                    TailData[ln.Substring(1, ln.Length - 2)] = section;
                }
            }
            return "";
        }

        /// <summary>Reads comma-separated numbers into v, at most v.Length of them; missing ones stay 0.</summary>
        static bool ReadNumbers(string s, int[] v)
        {
            string[] items = s.Split(',');
            for (int i = 0; i < items.Length && i < v.Length; i++)
            {
                if (!int.TryParse(items[i].Trim(), out v[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The four characters of a cell; a cell past the end of its row is blank.</summary>
        public CSansyouTableButtonCommandInfo GetButtonInfo(int panel, int y, int x)
        {
            CSansyouTableButtonCommandInfo bi = new CSansyouTableButtonCommandInfo();
            string row = Rows[panel][y];
            int p = x * 4;
            if (p < row.Length) bi.MainCommand = row[p];
            if (p + 1 < row.Length) bi.SubCommand = row[p + 1];
            if (p + 2 < row.Length) bi.Option = row[p + 2];
            if (p + 3 < row.Length) bi.Group = row[p + 3];
            return bi;
        }
    }
}
