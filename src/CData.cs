/*
 * Holds process-wide static paths and settings for the panel editor. ProjectFileName drives the
 * resource, image, sound, backup and window-image folders, so it must be set before those members
 * are used. Option values are loaded from and saved to option.inf under DataFolder through
 * COptionFile. Key codes come from a tab-separated table beside the exe and are kept in two
 * dictionaries, so lookups work in both directions; LoadKeyData must run before either lookup, or
 * the null dictionaries throw. New resource names are found by probing for the first unused
 * numbered file, and the backup methods skip files that already seem to have a copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using CwavName;
using BritetorSpace;

namespace PanelMaker
{
    class CData
    {
        /// <summary>
        /// Maps key name to code. KeyDataDic2 is the reverse map. LoadKeyData rebuilds both; if two
        /// names share a code, the reverse map keeps the later line.
        /// </summary>
        static Dictionary<string, int> KeyDataDic1;
        static Dictionary<int, string> KeyDataDic2;

        public static Point Kaizoudo;
        public static int DPI;

        public const string KeyCharForData = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz1234567890ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾏﾐﾑﾒﾓﾔﾕﾖﾜｦﾝﾗﾘﾙﾚﾛ";
        /// <summary>
        /// Holds the same characters as KeyCharForData, minus the lowercase Latin letters.
        /// </summary>
        public const string KeyCharForFile = "ABCDEFGHIJKLMNOPQRSTUVWXYZ1234567890ｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾏﾐﾑﾒﾓﾔﾕﾖﾜｦﾝﾗﾘﾙﾚﾛ";

        static public string ProjectFileName;

        /// <summary>
        /// Returns the first line of RunFolder.inf in HeartyAiDataFolder, read as code page 932,
        /// but only if that directory exists. A missing, unreadable or empty file, or a path that
        /// doesn't exist, gives "".
        /// </summary>
        public static string HeartyAiRunFolder
        {
            get
            {
                string strf = "";

                bool fflg = false;
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(CData.HeartyAiDataFolder + @"\RunFolder.inf",
                    Encoding.GetEncoding(932));
                    fflg = true;

                    if (sr.Peek() > -1)
                    {
                        strf = sr.ReadLine();
                        if (Directory.Exists(strf) == false)
                        {
                            strf = "";
                        }
                    }
                    sr.Close();
                }
                catch
                {
                    // fflg is set only after the reader opens, so the catch closes the reader only
                    // when one exists.
                    if (fflg)
                    {
                        sr.Close();
                    }
                    strf = "";
                }
                return strf;
            }
        }

        /// <summary>
        /// Reverse lookup in the table from LoadKeyData. An unknown code gives "".
        /// </summary>
        static public string GetTypeKeyName(int cd)
        {
            if (KeyDataDic2.ContainsKey(cd))
            {
                return KeyDataDic2[cd];
            }
            return "";
        }

        /// <summary>
        /// An unknown name gives 0, so a code of 0 in the table can't be told apart from "not
        /// found".
        /// </summary>
        static public int GetTypeKeyCode(string key)
        {
            if (KeyDataDic1.ContainsKey(key))
            {
                return KeyDataDic1[key];
            }
            return 0;
        }

        /// <summary>
        /// Clears both dictionaries first, so a missing or unreadable PanelMakerKeyCode.tbl leaves
        /// them empty rather than stale. Each line is "name&lt;TAB&gt;code".
        /// </summary>
        static public void LoadKeyData()
        {
            KeyDataDic1 = new Dictionary<string, int>();
            KeyDataDic2 = new Dictionary<int,string >();

            bool fflg = false;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(JikkouFolder + @"\PanelMakerKeyCode.tbl",
                Encoding.GetEncoding(932));
                fflg = true;

                // A line with no tab (or an empty code) gives a null code and is skipped.
                while (sr.Peek() > -1)
                {
                    StrToken tk = new StrToken(sr.ReadLine());
                    string key = tk.GetNext("\t");
                    string cds = tk.GetNext("\t");
                    int cd = 0;
                    if (cds == null)
                    {
                        continue;
                    }
                    // A one-character code is stored as that character's numeric value; for
                    // example "A" gives 65.
                    if (cds.Length == 1)
                    {
                        cd = cds[0];
                    }
                    else
                    {
                        // A longer code must be '#' followed by a decimal number, such as "#13"
                        // giving 13. Any other form, or a number Convert can't parse, skips the
                        // line.
                        if (cds[0] != '#')
                        {
                            continue;
                        }
                        try
                        {
                            cd = Convert.ToInt32(cds.Substring(1));
                        }
                        catch
                        {
                            continue;
                        }
                    }
                    // Indexer assignment lets a later duplicate line overwrite an earlier one
                    // instead of throwing.
                    KeyDataDic1[key] = cd;
                    KeyDataDic2[cd] = key;
                }
                sr.Close();
            }
            catch
            {
                if (fflg)
                {
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Builds a string of S, C, A and W flags, always in that order, from the sets that contain
        /// the character. 'Z' gives "SCA", 'z' gives "SCAW", 'b' gives "CAW" and 'W' gives "W". 'N'
        /// gives "N", and a character in no set gives "".
        /// </summary>
        static public string GetDoujiKeyCode(char sct)
        {
            if (sct == 'N')
            {
                return "N";
            }

            string ret = "";

            if ("SsDdTtZz".IndexOf(sct) != -1)
            {
                ret += "S";
            }
            if ("CcBbDdZz".IndexOf(sct) != -1)
            {
                ret += "C";
            }
            if ("AaBbTtZz".IndexOf(sct) != -1)
            {
                ret += "A";
            }
            if ("Wacsbdtz".IndexOf(sct) != -1)
            {
                ret += "W";
            }
            return ret;
        }

        static public string GetSoundFileName(string nm)
        {
            return GetSoundFolder() + @"\" + nm + ".wav";
        }

        static public string GetSoundFolder()
        {
            return ResourceFolder + @"\Sound";
        }

        /// <summary>
        /// Returns a free sound name with no folder and no extension. With no argument the header
        /// is "Sound". A name without '-' gets "_" appended; a name with '-' is cut at the first
        /// '-'. "Hello" tries "Hello_" and then "Hello_-0000"; "Greet-0003" tries "Greet" and then
        /// "Greet-0000".
        /// </summary>
        static public string GetNewSoundFileName(string nfnm = "")
        {
            int i;
            string nfn = "";
            string header , fn;
            if (nfnm == "")
            {
                header = "Sound";
            }
            else
            {
                int p = nfnm.IndexOf('-');
                if (p == -1)
                {
                    header = nfnm + "_";
                }
                else
                {
                    header = nfnm.Substring(0,  p);
                }
            }
            fn = GetSoundFileName(header);
            if (File.Exists(fn) == false)
            {
                nfn = fn;
            }
            else
            {
                // Probes the suffixes 0000 to 9999 in order. If all are taken, nfn stays "" and
                // the method returns "".
                for (i = 0; i < 10000; i++)
                {
                    string sn = GetSoundFileName(header + "-" + i.ToString().PadLeft(4, '0'));

                    if (File.Exists(sn) == false)
                    {
                        nfn = sn;
                        break;
                    }
                }
            }
            return Path.GetFileNameWithoutExtension(nfn);
        }

        /// <summary>
        /// For the project C:\p\Demo.xml this gives C:\p\Demo_Resource.
        /// </summary>
        public static string ResourceFolder
        {
            get
            {
                return Path.GetDirectoryName(ProjectFileName) + @"\" + Path.GetFileNameWithoutExtension(ProjectFileName) + "_Resource";
            }
        }

        public static string ImageTempFileName
        {
            get
            {
                // Every caller shares this one temp path, so each write replaces the previous
                // image.
                return Path.Combine(Path.GetTempPath(), "HeartyPMtemp.png");
            }
        }

        static public string GetImageFileName(string nm)
        {
            // Replaces backslashes with the platform separator, which GetSoundFileName does not
            // do.
            return (GetImageFolder() + @"\" + nm + ".png").Replace('\\', Path.DirectorySeparatorChar);
        }

        static public string GetImageFolder()
        {
            return ResourceFolder + @"\Image";
        }

        /// <summary>
        /// Differs from GetNewSoundFileName: no unsuffixed candidate is tried, no "_" is added, and
        /// the full path with ".png" is returned. "Btn-0002" gives header "Btn", so if Btn-0000.png
        /// exists it returns ...\Image\Btn-0001.png. If all 10000 are taken it returns "".
        /// </summary>
        static public string GetNewImageFileName(string nfnm = "")
        {
            int i;
            string nfn = "";
            string header = "";
            if (nfnm == "")
            {
                header = "Image";
            }
            else
            {
                int p = nfnm.IndexOf('-');
                if (p == -1)
                {
                    header = nfnm;
                }
                else
                {
                    header = nfnm.Substring(0, p);
                }
            }
            for (i = 0; i < 10000; i++)
            {
                string fn = GetImageFileName(header + "-" + i.ToString().PadLeft(4, '0'));

                if (File.Exists(fn) == false)
                {
                    nfn = fn;
                    break;
                }
            }
            return nfn;
        }

        /// <summary>
        /// Creates the Image, Sound and winimg subfolders. With needclear, an existing subfolder has
        /// all its top-level files deleted. Nested folders such as backup are left alone.
        /// </summary>
        public static void MakeResourceFolder(bool needclear)
        {
            // The resource root is only created, never cleared. Only the three subfolders below
            // are emptied.
            string wfnm = ResourceFolder;
            if (Directory.Exists(wfnm) == false)
            {
                Directory.CreateDirectory(wfnm);
            }
            wfnm = wfnm + @"\Image";
            if (Directory.Exists(wfnm) == false)
            {
                Directory.CreateDirectory(wfnm);
            }
            else if (needclear)
            {
                foreach (string f in Directory.GetFiles(wfnm))
                {
                    File.Delete(f);
                }
            }

            wfnm = ResourceFolder + @"\Sound";
            if (Directory.Exists(wfnm) == false)
            {
                Directory.CreateDirectory(wfnm);
            }
            else if (needclear)
            {
                foreach (string f in Directory.GetFiles(wfnm))
                {
                    File.Delete(f);
                }
            }

            // Same path as WindowImageFolder.
            wfnm = ResourceFolder + @"\winimg";
            if (Directory.Exists(wfnm) == false)
            {
                Directory.CreateDirectory(wfnm);
            }
            else if (needclear)
            {
                foreach (string f in Directory.GetFiles(wfnm))
                {
                    File.Delete(f);
                }
            }
        }

        /// <summary>
        /// Documents folder plus "HeartyAi". A backslash is added only when the folder path lacks
        /// one, so the join never doubles it.
        /// </summary>
        static public string HeartyAiDataFolder
        {
            get
            {
                string dtf = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                if (dtf[dtf.Length - 1] != '\\')
                {
                    dtf = dtf + @"\";
                }
                dtf = dtf + @"HeartyAi";
                return dtf;
            }
        }

        /// <summary>
        /// Base folder comes from the first line of folder.dat in the install folder, falling back to
        /// Documents; "heartyLadder" is then appended to whichever base is used.
        /// </summary>
        static public string HeartyLadderDataFolder
        {
            get
            {
                string dtf = "";

                bool fflg = false;
                StreamReader sr = null;
                try
                {
                    sr = new StreamReader(InstallFolder + @"\folder.dat", Encoding.GetEncoding(932));
                    fflg = true;
                    if (sr.Peek() > -1)
                    {
                        dtf = sr.ReadLine();
                    }
                    sr.Close();
                }
                catch
                {
                    if (fflg)
                    {
                        sr.Close();
                    }
                }
                // An empty first line and a missing or unreadable folder.dat both fall back to
                // Documents.
                if (dtf == "")
                {
                    dtf = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                if (dtf[dtf.Length - 1] != '\\')
                {
                    dtf = dtf + @"\";
                }
                dtf = dtf + @"heartyLadder";
                return dtf;
            }
        }
        /// <summary>
        /// Reads the first line of the table file as up to two tab-separated image names, relative
        /// to the table's folder. pnum 1 picks the first name; any other value picks the second, or
        /// the first when there is no second. Any failure returns null.
        /// </summary>
        static public Bitmap GetTableImage(string tgfnm , int pnum)
        {
            string ln = "";
            bool fflg = false;
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(tgfnm, Encoding.GetEncoding(932));
                fflg = true;
                if (sr.Peek() > -1)
                {
                    ln = sr.ReadLine();
                }
                sr.Close();

                string name1;
                string name2 = "";
                StrToken tk = new StrToken(ln);

                name1 = tk.GetNext("\t");
                name2 = tk.GetNext("\t");
                if (name2 == null)
                {
                    name2 = name1;
                }

                Bitmap bmp;
                Bitmap org;
                string tfol = Path.GetDirectoryName(tgfnm);
                if (pnum == 1)
                {
                    org = new Bitmap(Path.Combine(tfol, name1));
                }
                else
                {
                    org = new Bitmap(Path.Combine(tfol, name2));
                }
                // Copies the image into a new Bitmap and disposes the one loaded from file. A GDI+
                // bitmap built from a file keeps that file locked, so the copy leaves the image
                // file free.
                bmp = new Bitmap(org);
                org.Dispose();
                return bmp;
            }
            catch
            {
                if (fflg)
                {
                    sr.Close();
                }
                return null;
            }
        }

        /// <summary>
        /// Shared instance that SendRemocon uses when RemoconName is "BTO".
        /// </summary>
        static public CRelayControl RelayControl = new CRelayControl();

        static public string TalkerName = "";
        /// <summary>
        /// Starts at 10, but LoadReg sets 5 when the option file has no TalkSpeed key.
        /// </summary>
        static public int TalkSpeed = 10;
        static public string SoundSaveFolder = "";
        static public string SansyouTblFolder = "";
        static public string SansyouProjectFolder = "";
        static public string NewProjectFolder = "";
        static public string SansyouImageFolder = "";
        static public string SansyouSoundFolder = "";
        /// <summary>The target program's install folder.</summary>
        static public string InstallFolder = @"c:\heartyladder";

        /// <summary>
        /// port is parsed as a 16-bit number, and only the "TYO" branch uses it. A non-numeric or
        /// out-of-range port leaves 1. An unrecognised RemoconName returns false without sending.
        /// </summary>
        static public bool SendRemocon(string cm , string port)
        {
            int porti = 1;
            try
            {
                porti = Convert.ToInt16( port );
            }
            catch
            {
            }

            bool bret = false;
            if (CPanelFileInfo.RemoconName == "BTO")
            {
                bret = RelayControl.SendBTO(cm);
            }
            else if (CPanelFileInfo.RemoconName == "TYO")
            {
                bret = Tyoudai.Send(cm , porti);
            }
            else if (CPanelFileInfo.RemoconName == "NAN")
            {
                bret = CNandemoIr.Send(cm);
            }
            return bret;
        }

        /// <summary>
        /// Each folder option defaults to DataFolder. LoadFile ignores a missing file, so defaults
        /// apply. This catch covers things like a non-numeric TalkSpeed, which throws in Convert
        /// and skips the remaining assignment, leaving InstallFolder unchanged.
        /// </summary>
        public static void LoadReg(string fnm = "")
        {
            if (fnm == "")
            {
                fnm = DataFolder + @"\option.inf";
            }
            try
            {
                COptionFile of = new COptionFile();
                of.LoadFile(fnm);
                SansyouTblFolder = of.GetValue("SansyouTblFolder", DataFolder);
                SansyouProjectFolder = of.GetValue("SansyouProjectFolder", DataFolder);
                NewProjectFolder = of.GetValue("NewProjectFolder", DataFolder);
                SansyouImageFolder = of.GetValue("SansyouImageFolder", DataFolder);
                SansyouSoundFolder = of.GetValue("SansyouSoundFolder", DataFolder);
                SoundSaveFolder = of.GetValue("SoundSaveFolder", DataFolder);
                TalkerName = of.GetValue("TalkerName", "");
                TalkSpeed = of.GetValue("TalkSpeed", 5);
                InstallFolder = of.GetValue("InstallFolder", @"c:\heartyladder");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes a new file holding only these nine keys, replacing any other keys stored in it.
        /// File errors, such as a missing DataFolder, are not caught here.
        /// </summary>
        public static void SaveOptionFile(string fnm = "")
        {
            if (fnm == "")
            {
                fnm = DataFolder + @"\option.inf";
            }

            COptionFile of = new COptionFile();
            of.SetValue("SansyouTblFolder", SansyouTblFolder);
            of.SetValue("SoundSaveFolder", SoundSaveFolder);
            of.SetValue("SansyouProjectFolder", SansyouProjectFolder);
            of.SetValue("NewProjectFolder", NewProjectFolder);
            of.SetValue("SansyouImageFolder", SansyouImageFolder);
            of.SetValue("SansyouSoundFolder", SansyouSoundFolder);
            of.SetValue("TalkerName", TalkerName);
            of.SetValue("TalkSpeed", TalkSpeed);
            of.SetValue("InstallFolder", InstallFolder);

            of.Save(fnm);
        }

        //バックアップのデータ位置
        public static string BackupFolder
        {
            get
            {
                return ResourceFolder + @"\backup";
            }
        }

        public static string BackupSoundFolder
        {
            get
            {
                return BackupFolder + @"\Sound";
            }
        }
        public static string BackupImageFolder
        {
            get
            {
                return BackupFolder + @"\Image";
            }
        }

        public static string WindowImageFolder
        {
            get
            {
                return ResourceFolder + @"\winimg";
            }
        }

        public static string PanelsBaseFolder
        {
            get
            {
                // The folder containing the project file, which is also the parent of
                // ResourceFolder.
                return Path.GetDirectoryName(ProjectFileName);
            }
        }

        public static string DataFolder
        {
            get
            {
                // Unlike HeartyAiDataFolder, this does not check for a trailing separator.
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\HeartyPanelMaker";
            }
        }

        /// <summary>The folder of this program's exe; the tables beside it are read from here.</summary>
        public static string JikkouFolder
        {
            get
            {
                // Removes the trailing separator so callers can append @"\name".
                return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            }
        }

        /// <summary>
        /// Copies fnm into backup\Image as name_N.png, using the first free N from 1. The copy is
        /// skipped if any existing backup has the same byte length; content is not compared. The
        /// extension is ".png" whatever the source file is.
        /// </summary>
        public static void BackupImageFile(string fnm)
        {
            FileInfo fi1 = new FileInfo(fnm);
            string flr = BackupFolder;

            if (Directory.Exists(flr) == false)
            {
                Directory.CreateDirectory(flr);
            }
            flr = BackupImageFolder;
            if (Directory.Exists(flr) == false)
            {
                Directory.CreateDirectory(flr);
            }

            bool fexflg = false;
            foreach (string fn in Directory.GetFiles(flr))
            {
                FileInfo fi = new FileInfo(fn);
                if (fi1.Length == fi.Length)
                {
                    fexflg = true;
                } 
            }

            if (fexflg == false)
            {
                //じゃあ新規に登録
                string fpre = flr + @"\" + Path.GetFileNameWithoutExtension(fnm);
                for (int j = 1; j < 10000; j++)
                {
                    string bfn = fpre + "_" + j.ToString() + ".png";

                    if (File.Exists(bfn) == false)
                    {
                        File.Copy(fnm, bfn);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Copies fnm into backup\Sound as name_N.wav, using the first free N from 1. The copy is
        /// skipped if an existing backup of similar size has matching 16-bit samples.
        /// </summary>
        public static void BackupSoundFile( string fnm )
        {
            string flr = BackupFolder;

            if (Directory.Exists(flr) == false)
            {
                Directory.CreateDirectory(flr);
            }
            flr = BackupSoundFolder;
            if (Directory.Exists(flr) == false)
            {
                Directory.CreateDirectory(flr);
            }

            CwavName.Cwav cwav = new CwavName.Cwav();
            cwav.loadWav(fnm);
            Int16[] s16data = cwav.getWaveData16();

            FileInfo fi1 = new FileInfo(fnm);
            foreach (string fn in Directory.GetFiles(BackupSoundFolder))
            {
                FileInfo fi = new FileInfo(fn);
                long a = fi1.Length - fi.Length;

                // Only backups whose size differs by at most 9 bytes are loaded and compared.
                if (-10 < a && a < 10)
                {
                    CwavName.Cwav cwav2 = new CwavName.Cwav();
                    cwav2.loadWav(fn);

                    bool differs = false;
                    Int16[] s16data2 = cwav2.getWaveData16();

                    // Compares indices 0 to Length-11 of the new file's samples, so the last ten
                    // samples are ignored. With 1000 samples, indices 0 to 989 are checked.
                    for (int j = 0; j < s16data.Length - 10; j++)
                    {
                        if (s16data[j] != s16data2[j])
                        {
                            differs = true;
                            break;
                        }
                    }

                    if (differs == false)
                    {
                        // An identical backup already exists, so nothing is copied.
                        return;
                    }
                }
            }

            //じゃあ新規に登録
            string fpre = flr + @"\" + Path.GetFileNameWithoutExtension(fnm);
            for (int j = 1; j < 10000; j++)
            {
                string bfn = fpre + "_" + j.ToString() + ".wav";

                if (File.Exists(bfn) == false)
                {
                    File.Copy(fnm, bfn);
                    break;
                }
            }

        }
    }
}
