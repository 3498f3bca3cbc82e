/*
 * Models one panel button command as a main command character plus sub-command, option, group, a
 * string value and a string list. A command is filled in one of three ways: from a reference-table
 * button entry plus named lists of tail data (SetSansyouTableInfo), from XML attributes (Load,
 * LoadStringList), or by copying another command. It is written back with Save. A static
 * CommandTable, read from a tab-separated file, supplies labels. CCommandHLMain filters that table
 * by panel kind and category, classifies commands, and writes 'B' and 'R' data back in the same
 * key-character line formats that GetOptionText parses. Sound entries that name a WAV file are
 * copied into the sound folder, and only the new file name is kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;

namespace PanelMaker
{
    /// <summary>
    /// Base class for one button command. Subclasses supply the kind, the labels, the table-row
    /// filter, and the field normalization in CheckErrorCommand, which SetDataBySansyouTableInfo
    /// calls as its last step.
    /// </summary>
    public abstract class CCommand
    {
        /// <summary>
        /// Rows read by LoadCommandTable. The field is null until that method runs, and GetLabel
        /// iterates it, so the table must be loaded before any label is requested.
        /// </summary>
        static public List <CCommandTable> CommandTable;
        /// <summary>
        /// Reads PanelMakercommand.tbl from CData.JikkouFolder with code page 932, one row per
        /// line. Each line holds tab-separated fields in this order: panel kind, main command,
        /// sub-command plus option, label, category and tag. Any exception silently ends reading;
        /// rows added before it stay in the table, and a file that cannot be opened leaves the
        /// table empty.
        /// </summary>
        public static void LoadCommandTable()
        {
            CommandTable = new List<CCommandTable>();
            // Set only once the reader has opened, so the catch block closes the reader only when
            // one exists.
            bool ok = false;
            
            System.IO.StreamReader sr = null;
            try
            {
                sr = new System.IO.StreamReader(CData.JikkouFolder + "\\PanelMakercommand.tbl", Encoding.GetEncoding(932));
                ok = true;
                while (sr.Peek() > -1)
                {
                    string s=sr.ReadLine();
                    // Empty fields are filled with Φ so the tokenizer still sees every field in
                    // position. A single Replace pass is not enough for runs: three tabs become
                    // tab, Φ, tab, tab after one pass, and only a second pass gives tab, Φ, tab,
                    // Φ, tab.
                    while (s.IndexOf("\t\t") != -1)
                    {
                        s = s.Replace("\t\t", "\t" + "Φ" + "\t");
                    }
                    BritetorSpace.StrToken sp= new BritetorSpace.StrToken(s);
                    string ssp;
                    CCommandTable c = new CCommandTable();
                    ssp = sp.GetNext("\t");// パネルの種類
                    c.PanelKind = ssp;
                    ssp = sp.GetNext("\t"); // 主コマンド
                    // Only the first character of the field is kept as the main command.
                    c.MainCommand = ssp[0];
                    ssp = sp.GetNext("\t"); // 副コマンド
					// The third field packs two characters: the sub-command, then an optional
					// option. A Φ field gives \0 for both, because its length is 1. "ab" gives sub
					// 'a' and option 'b', and "a" gives sub 'a' and option \0. GetLabel reads 0 in
					// these members as a row without a sub-command or option.
					if (ssp == "Φ")
					{
						c.SubCommand = '\0';
					}
					else
					{
						c.SubCommand = ssp[0];
					}
					if (ssp.Length == 1)
					{
						c.Option = '\0';
					}
					else
					{
						c.Option = ssp[1];
					}
                    ssp = sp.GetNext("\t"); // ラベル
                    c.Label = ssp;
                    ssp = sp.GetNext("\t"); // 分類
                    c.CommandCategory = ssp;
                    ssp = sp.GetNext("\t"); // タグ
                    c.TgKind = ssp;

                    CommandTable.Add(c);
                }
                sr.Close();
            }
            catch
            {
                if (ok)
                {
                    sr.Close();
                }
            }
        }
        /// <summary>
        /// All four are single characters. ConvertCommand can put \0 into them, and
        /// CCommandHLMain.CheckErrorCommand turns that back into a space.
        /// </summary>
        protected char mCommand = ' '; // 主コマンド
        protected char mSubCommand = ' ';// 副コマンド
        protected char mOption = ' ';// オプション
        protected char mGroup = ' ';// 追加
        /// <summary>
        /// Entries are added by the remote-control branch of SetDataBySansyouTableInfo, by
        /// LoadStringList and by the Set copies. Save writes each entry as its own StringList
        /// element.
        /// </summary>
        protected List<string> mStringList = new List<string>();
        /// <summary>
        /// Each panel subclass uses these members to classify the command, build its button text,
        /// filter CommandTable rows, normalize fields, write its data as key-character lines, and
        /// report whether it refers to a given sound file.
        /// </summary>
        public abstract E_CommandKind GetCommandKind();
        protected abstract string GetCommandDisplayLabel();
        public abstract bool OKCategory(CCommandTable ct, E_CommandKind cm);
        public abstract string GetLabel();
        protected abstract void CheckErrorCommand();
        public abstract string SetOptionValue(string key, int ct);
        public abstract bool UseSoundFile(string nm);
        public System.Collections.Generic.List<string> StringList
        {
            get
            {
                return mStringList;
            }
            set
            {
                mStringList = value;
            }
        }
        /// <summary>
        /// Its meaning depends on Command. It holds text for 'B', a program path for 'R', a macro
        /// for '+', and a comma-separated jump point for 'J'.
        /// </summary>
        protected string mStringData;// ストリング値
        public string StringData
        {
            get
            {
                return mStringData;
            }
            set
            {
                mStringData = value;
            }
        }
        /// <summary>
        /// Returns the sound name of a 'B' command whose value ends in .WAV, in any case, with the
        /// extension removed. For example, "bell.wav" gives "bell". Any other command, or a value
        /// of four characters or fewer, gives "".
        /// </summary>
        public string GetTanbunSoundFile()
        {
            string result = "";
            if ((this.Command == 'B') && (this.StringData.Length > 4))
            {
                var fnm = this.StringData.Substring(this.StringData.Length - 4);
                if (".WAV" == CHanyou.StrConvFileNameToUpper(fnm))
                {
                    result = this.StringData.Substring(0, this.StringData.Length - 4);
                }
            }
            return result;
        }
        public char SubCommand // 副コマンド
        {
            get
            {
                return mSubCommand;
            }
            set
            {
                mSubCommand = value;
            }
        }
        public char Group
        {
            get
            {
                return mGroup;
            }
            set
            {
                mGroup = value;
            }
        }
        public char Option // オプション
        {
            get
            {
                return mOption;
            }
            set
            {
                mOption = value;
            }
        }
        /// <summary>
        /// '@' with '_' is the empty command; CCommandHLMain classifies it as None and displays it
        /// as 無.
        /// </summary>
        public void Clear()
        {
            this.Command = '@';
            this.SubCommand = '_';
            this.Option = ' ';
            this.Group = ' ';
            this.mStringData = "";
            this.mStringList.Clear();
        }
        public char Command // 主コマンド
        {
            get
            {
                return mCommand;
            }
            set
            {
                mCommand = value;
            }
        }
        public string GetDisplayCommand()
        {
            return GetCommandDisplayLabel();// 表示ラベル
        }
        /// <summary>
        /// Fills this command from a reference-table entry only for the listed panel kinds; for any
        /// other kind the command is left unchanged. The switch tests pk, but the branches inside
        /// SetDataBySansyouTableInfo test the static CPanelFileInfo.PanelKind.
        /// </summary>
        public void SetSansyouTableInfo(CSansyouTableButtonCommandInfo bi, E_PanelKind pk, Dictionary<string, System.Collections.Generic.List<string>> tailData)
        {
            switch (pk)
            {
                case E_PanelKind.HL_Main:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                case E_PanelKind.HL_Dialog:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                case E_PanelKind.HL_KikiSousa:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                case E_PanelKind.HL_WinCtrl:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                case E_PanelKind.HL_Web:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                case E_PanelKind.AI_Key:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                case E_PanelKind.AI_Mouse_SisenMouse:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                case E_PanelKind.AI_Mouse_ZoomSelect:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                case E_PanelKind.AI_Zoom:
                    SetDataBySansyouTableInfo(bi, tailData);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Copies the entry's command characters, resets the string value and list, then fills the
        /// string data from the tail list that matches the main command and the current panel kind.
        /// It finishes by calling CheckErrorCommand. The returned string is always "".
        /// </summary>
        public string SetDataBySansyouTableInfo(CSansyouTableButtonCommandInfo bi, Dictionary<string, System.Collections.Generic.List<string>> taildata)
        {
            string result = "";

            this.mCommand = bi.MainCommand; // 主コマンド
            // A blank main command becomes the empty command, and the entry's sub-command is then
            // ignored.
            if (this.mCommand == ' ')
            {
                this.mCommand = '@';
                this.mSubCommand = '_';// 副コマンド
            }
            else
            {
                this.mSubCommand = bi.SubCommand;// 副コマンド
            }
            // Option and group are always taken from the entry. The string value and list are
            // reset so that no data from an earlier command survives a branch that sets nothing.
            this.mOption = bi.Option; // オプション
            this.Group = bi.Group; // 追加
            this.mStringData = "";// ストリング値
            this.mStringList.Clear();

            // When remote control is in use, digit main commands take their data from the
            // remote-control tail list.
            if (CPanelFileInfo.isUseRemocon && ('0' <= this.mCommand && this.mCommand <= '9'))
            {
                this.mStringList.Clear();
                List<string> lst = null;

                // Picks the tail list by CPanelFileInfo.RemoconName. Any other name empties the
                // command, and the loop then runs over an empty list.
                if (CPanelFileInfo.RemoconName == "BTO")
                {
                    lst = GetStringsData("ＢＴＯリモコンデータ", taildata);
                }
                else if (CPanelFileInfo.RemoconName == "TYO")
                {
                    lst = GetStringsData("長大リモコンデータ", taildata);
                }
                else if (CPanelFileInfo.RemoconName == "NAN")
                {
                    lst = GetStringsData("なんでもＩＲリモコンデータ", taildata);
                }
                else
                {
                    lst = new List<string>();
                    this.mCommand = '@';
                    this.mSubCommand = '_';
                }

                // cc counts every line of the list, matching or not, so it is the line's position
                // in the list.
                int cc = 0;
                foreach (string s0 in lst)
                {
                    string s = s0.Trim();
                    // A line matches when, after trimming, it starts with the main command, the
                    // sub-command and '='. For example, with main '1' and sub 'a', "1a=XYZ" adds
                    // "XYZ" to the list.
                    if (s.Length > 3 && s[0] == this.mCommand && s[1] == this.mSubCommand && s[2] == '=')
                    {
                        s = s.Substring(3);
                        // For TYO, a match at list position 1 does not go into the list; only its
                        // last character is stored as the string value. For example, "1a=ABCD"
                        // stores "D".
                        if (CPanelFileInfo.RemoconName == "TYO" && cc == 1)
                        {
                            this.mStringData = s.Substring(s.Length - 1); // 長大ＩＲリモコンの場合０ｘ１６進数には触れない
                        }
                        else
                        {
                            mStringList.Add(s);
                        }
                    }
                    cc++;
                }
            }
            else if (this.mCommand == 'R' && (CPanelFileInfo.PanelKind == E_PanelKind.HL_Main || CPanelFileInfo.PanelKind == E_PanelKind.HL_KikiSousa))
            {
                // Reads the sub-command's line from the 外部コマンド list, split at '='.
                this.mSubCommand = bi.SubCommand;
                string onePiece = GetOptionText("外部コマンド", taildata, this.mSubCommand, '=');
                var fnm = CHanyou.StrConvFileNameToUpper(onePiece);
                // A path ending in .WAV, in any case, is copied into the sound folder, and the
                // command becomes 'B' holding the new file name. So this entry is thereafter
                // handled as a sound command.
                if (fnm.Length >= 4 && fnm.Substring(fnm.Length - 4) == ".WAV")
                {
                    this.mStringData = SoundDataSyori(onePiece);
                    this.mCommand = 'B';
                }
                else
                {
                    this.mStringData = onePiece;
                }
            }
            else if (this.mCommand == '+' && ((CPanelFileInfo.PanelKind == E_PanelKind.HL_WinCtrl) || (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key) || (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) || (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect)))
            {
                // Reads the sub-command's key-macro text, split at '=', and stores it as is.
                this.mSubCommand = bi.SubCommand;
                string onePiece = GetOptionText("キーマクロ", taildata, this.mSubCommand, '=');
                _ = CHanyou.StrConvFileNameToUpper(onePiece);
                this.mStringData = onePiece;
            }
            else if (this.mCommand == 'B' && (CPanelFileInfo.PanelKind == E_PanelKind.HL_Main || CPanelFileInfo.PanelKind == E_PanelKind.HL_Dialog || CPanelFileInfo.PanelKind == E_PanelKind.HL_WinCtrl || CPanelFileInfo.PanelKind == E_PanelKind.HL_Web || CPanelFileInfo.PanelKind == E_PanelKind.AI_Key || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect))
            {
                // Reads the sub-command's text lines, split at ','. Several matching lines arrive
                // joined by GetOptionText.
                this.mSubCommand = bi.SubCommand;
                
                var val = GetOptionText("ワンタッチ文章", taildata, this.mSubCommand, ',');
                // Only '$' values longer than 10 characters, or '%' values longer than 5, can be
                // sound references. For example, "%a.wav" (6 characters) is copied, while "%.wav"
                // (5) stays as text. A match whose name does not end in .WAV is kept as text.
                if (val.Length > 0 && (((val[0] == '$') && (val.Length > 10)) || ((val[0] == '%') && (val.Length > 5))))
                {
                    var fnm = CHanyou.StrConvFileNameToUpper(val);
                    if (fnm.Substring(fnm.Length - 4) == ".WAV")
                    {
                        val = this.SoundDataSyori(val);
                    }
                }
                this.mStringData = val;
            }
            else if (this.mCommand == 'J' && CPanelFileInfo.PanelKind == E_PanelKind.HL_WinCtrl)
            {
                // The jump point is stored, then rescaled to the current screen.
                this.mSubCommand = bi.SubCommand;
                string onePiece = GetOptionText("ジャンプマウスデータ", taildata, this.mSubCommand, '=');
                this.mStringData = onePiece;
                this.HoseiJumpPoint();
            }

        // Runs after every branch, so the subclass's normalization also covers data this method
        // did not touch.
        CheckErrorCommand();
            return result;
        }
        /// <summary>
        /// The value is name,x,y followed by optional extra items. When the primary screen differs
        /// from CPanelFileInfo.ScreenSize, x and y are scaled by the width and height ratios. Fewer
        /// than three items leave the value unchanged. So does a coordinate that Convert.ToInt16
        /// rejects (not a number or out of range), because the exception is caught.
        /// </summary>
        void HoseiJumpPoint()
        {
            var st = this.StringData;
            int sw = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            int sh = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

            string[] items = st.Split(',');
            int x, y;
            try
            {
                if (items.Length >= 3)
                {
                    x = Convert.ToInt16(items[1]);
                    y = Convert.ToInt16(items[2]);

                    if (sw != CPanelFileInfo.ScreenSize.Width || sh != CPanelFileInfo.ScreenSize.Height)
                    {
                        // Example: a stored size of 1600x900 on an 800x450 screen gives ratios of
                        // 0.5. Then "p,1000,301,z" becomes "p,500,150,z".
                        double rw = (double)sw / (double)CPanelFileInfo.ScreenSize.Width;
                        double rh = (double)sh / (double)CPanelFileInfo.ScreenSize.Height;

                        // The int cast truncates: 150.5 becomes 150.
                        int newx = (int)(x * rw);
                        int newy = (int)(y * rh);

                        this.StringData = items[0] + "," + newx.ToString() + "," + newy.ToString();
                        // Items after the third are appended back unchanged.
                        if (items.Length >= 4)
                        {
                            for (int kk = 3; kk < items.Length; kk++)
                            {
                                this.StringData += "," + items[kk];
                            }
                        }
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Resolves a sound reference to a file, saves it into the sound folder, and returns only
        /// the saved file name. '%' and '$' prefixes are resolved relative to
        /// Form1.LoadingTblFileName. A prefixed reference that cannot be resolved returns the input
        /// plus "-err". A plain path that does not exist returns "".
        /// </summary>
        String SoundDataSyori(string fnm)
        {
            var filename = "";
            if ((fnm[0] == '%') || (fnm[0] == '$'))
            {
                var fnm2 = "";

                if (fnm[0] == '%')
                {
                    // '%' means the folder beside the table file named after it. For example, with
                    // C:\p\a.tbl, "%x.wav" becomes C:\p\a_リソース\x.wav.
                    var xdir = Path.GetDirectoryName(Form1.LoadingTblFileName);
                    var xflname = Path.GetFileNameWithoutExtension(Form1.LoadingTblFileName);

                    fnm2 = xdir + "\\" + xflname + "_リソース" + "\\" + fnm.Substring(1);
                }
                else if (fnm[0] == '$')
                {
                    var xdir = Path.GetDirectoryName(Form1.LoadingTblFileName);

                    // '$' means the parent of the table file's folder. The loop walks back to that
                    // folder's last separator and stops at index 2 if none is found.
                    var pl = xdir.Length - 1;
                    for (; pl > 2; pl--)
                    {
                        if (xdir[pl] == '\\' || xdir[pl] == Path.DirectorySeparatorChar)
                        {
                            break;
                        }
                    }
                    // No separator is inserted, so the text after '$' must begin with one. With a
                    // folder of C:\p\q, "$\snd\x.wav" becomes C:\p\snd\x.wav. With a folder of
                    // C:\p, pl ends at 2 and the result is "".
                    if (pl > 3)
                    {
                        fnm2 = xdir.Substring(0, pl) + fnm.Substring(1);
                    }
                }
                if (fnm2 != "")
                {
                    // The sound is loaded through SelectSoundForm.SetMainFile and saved under its
                    // own file name, or under a new name if that name is taken.
                    CwavName.Cwav we = SelectSoundForm.SetMainFile(fnm2, false);
                    filename = Path.GetFileName(fnm2);
                    var newname = CData.GetSoundFolder() + "\\" + filename;
                    // When the name is already taken in the sound folder, CData.GetNewSoundFileName
                    // supplies a different name. Only the file name, without the folder, is
                    // returned.
                    if (File.Exists(newname))
                    {
                        newname = CData.GetSoundFileName(CData.GetNewSoundFileName(Path.GetFileNameWithoutExtension(newname)));
                    }
                    we.saveWav(newname);
                    filename = Path.GetFileName(newname);
                }
                else
                {
                    filename = fnm + "-err";
                }
            }
            else if (File.Exists(fnm))
            {
                // An unprefixed value is used as a path as it stands, and is copied in the same
                // way only if the file exists.
                CwavName.Cwav we = SelectSoundForm.SetMainFile(fnm, false);
                filename = Path.GetFileName(fnm);
                var newname = CData.GetSoundFolder() + "\\" + filename;
                if (File.Exists(newname))
                {
                    newname = CData.GetSoundFileName(CData.GetNewSoundFileName(Path.GetFileNameWithoutExtension(newname)));
                }
                we.saveWav(newname);
                filename = Path.GetFileName(newname);

            }
            return filename;
        }
        /// <summary>
        /// Returns the stored list itself, or null when the key is absent.
        /// </summary>
        List<string> GetStringsData(string key, Dictionary<string, List<string>> dt)
        {
            if (dt.ContainsKey(key))
            {
                return dt[key];
            }
            return null;
        }
        /// <summary>
        /// Collects the text after the first two characters of every line in the key's list whose
        /// first character is k and whose second is token. For example, with k 'a' and token '=',
        /// the lines "a=foo", "b=bar", "a=baz" give foo and baz, joined. The result is "" if the
        /// key is missing or no line matches.
        /// </summary>
        string GetOptionText(string key, Dictionary<string, List<string>> dt, char k, char token)
        {
            string result = "";
            if (dt.ContainsKey(key))
            {
                foreach (string str in dt[key])
                {
                    char ch = str[0];
                    if (str.Length >= 3 && str[1] == token && ch == k)
                    {
                        if (result != "")
                        {
                            // The separator is the four literal characters backslash, r,
                            // backslash, n, not a line break. CCommandHLMain turns them into real
                            // breaks for display and when splitting.
                            result += "\\r\\n";
                        }
                        result += str.Substring(2);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Appends one strdata attribute to the list. The method always returns true.
        /// </summary>
        public bool LoadStringList(System.Xml.XmlReader xml)
        {
            Dictionary<string, string> att = CPanelFileInfo.GetAttributes(xml);
            if (att.ContainsKey("strdata"))
            {
                string s = att["strdata"];
                mStringList.Add(s);
            }
            return true;
        }

        /// <summary>
        /// Reads the lowercase attribute keys that CPanelFileInfo.GetAttributes returns; any
        /// attribute that is absent leaves its member unchanged. The method always returns false.
        /// </summary>
        public bool Load(System.Xml.XmlReader xml)
        {
            Dictionary<string, string> att = CPanelFileInfo.GetAttributes(xml);
            if (att.ContainsKey("main"))
            {
                Command = ConvertCommand(att["main"]);
            }
            if (att.ContainsKey("sub"))
            {
                mSubCommand = ConvertCommand(att["sub"]);
            }
            if (att.ContainsKey("group"))
            {
                Group = ConvertCommand(att["group"]);
            }
            if (att.ContainsKey("option"))
            {
                mOption = ConvertCommand(att["option"]);
            }
            if (att.ContainsKey("strdata"))
            {
                mStringData = att["strdata"];
                // Command has already been read from main at this point, so a 'J' value is
                // rescaled to the current screen on loading.
                if (Command == 'J')
                {
                    HoseiJumpPoint();
                }
            }
            // A main command of '_' becomes the empty command.
            if (mCommand == '_')
            {
                mCommand = '@';
                mSubCommand = '_';
            }
            return false;
        }
        /// <summary>
        /// The inverse of ToCommandString: "" gives \0, "#95" gives the character with code 95
        /// ('_'), and anything else gives its first character.
        /// </summary>
        protected char ConvertCommand(string s)
        {
            if (s == "")
            {
                return '\0'; // 何もないのでNULL
            }
            if (s[0] == '#')
            {
                return Convert.ToChar(Convert.ToInt32(s.Substring(1)));
            }
            return s[0];
        }
        /// <summary>
        /// Writes one Command element with the four characters encoded by ToCommandString, the
        /// string value, and one StringList child per list entry.
        /// </summary>
        public void Save(System.Xml.XmlTextWriter xml)
        {
            // A '>' group with no option is reset to a space on this object itself before writing,
            // not only in the output.
            if (this.Group == '>' && this.Option == ' ')
            {
                this.Group = ' ';
            }

            xml.WriteStartElement("Command");//コマンド

            string st = ToCommandString(Command);
            xml.WriteAttributeString("Main", st); // 主コマンド
            st = ToCommandString(mSubCommand);
            xml.WriteAttributeString("Sub", st);// 副コマンド
            st = ToCommandString(Group);
            xml.WriteAttributeString("Group", st); // 追加
            st = ToCommandString(mOption);
            xml.WriteAttributeString("Option", st); // オプション
            xml.WriteAttributeString("StrData", mStringData);// ストリング値

            if (StringList.Count > 0)
            {
                foreach (string str in StringList)
                {
                    xml.WriteStartElement("StringList");
                    xml.WriteAttributeString("StrData", str);
                    xml.WriteEndElement();
                }
            }

            xml.WriteEndElement();
        }
        /// <summary>
        /// Characters in the set are written as '#' followed by their decimal code; for example,
        /// '_' becomes "#95". '#' itself is in the set, so a literal '#' is written as "#35", and a
        /// leading '#' read by ConvertCommand is always a code.
        /// </summary>
        protected string ToCommandString(char cc)
        {
            string st = "#0";
            if ("!\"#'()=~|?_{}[]\\".IndexOf(cc) != -1)
            {
                st = "#" + ((int)cc).ToString();
            }
            else
            {
                st = cc.ToString();
            }
            return st;
        }
        /// <summary>
        /// Copies every member. The list entries are copied into this object's own list, so the two
        /// commands keep separate lists.
        /// </summary>
        public virtual void Set(CCommand cm)
        {
            mCommand = cm.Command;
            mSubCommand = cm.SubCommand;
            mOption = cm.Option;
            mGroup = cm.Group;
            mStringData = cm.StringData;
            mStringList.Clear();
            for (int k = 0; k < cm.StringList.Count; k++)
            {
                string s = cm.StringList[k];
                mStringList.Add(s);
            }
        }
        public virtual void Set(ClipCommand cm)
        {
            mCommand = cm.Command;
            mSubCommand = cm.SubCommand;
            mOption = cm.Option;
            mGroup = cm.Group;
            mStringData = cm.StringData;
            mStringList.Clear();
            for (int k = 0; k < cm.StringList.Count; k++)
            {
                string s = cm.StringList[k];
                mStringList.Add(s);
            }
            // A clipboard command for which this subclass has no display text becomes the empty
            // command.
            if (GetCommandDisplayLabel() == "")
            {
                this.Clear();
            }
        }
        /// <summary>
        /// Compares all members, including the list entry by entry in order.
        /// </summary>
        public virtual bool Same(CCommand cm)
        {
            if (mCommand != cm.Command)
            {
                return false;
            }
            if (mSubCommand != cm.SubCommand)
            {
                return false;
            }
            if (mOption != cm.Option)
            {
                return false;
            }
            if (mGroup != cm.Group)
            {
                return false;
            }
            if (mStringData != cm.StringData)
            {
                return false;
            }
            if (mStringList.Count != cm.StringList.Count)
            {
                return false;
            }
            for (int k = 0; k < mStringList.Count; k++)
            {
                if (mStringList[k] != cm.StringList[k])
                {
                    return false;
                }
            }
            return true;
        }
    };

    /// <summary>
    /// Command for the HL_Main panel family. Its labels come from CommandTable rows whose panel
    /// kind matches CPanelFileInfo.PanelKindCode.
    /// </summary>
    public class CCommandHLMain : CCommand
    {
        public CCommandHLMain()
        {

        }
        /// <summary>
        /// True when this is a 'B' command whose value is nm plus a .WAV extension, compared with
        /// CHanyou.isSameFileName. For example, "bell.wav" matches nm "bell".
        /// </summary>
        public override bool UseSoundFile(string nm)
        {
            if (this.Command == 'B')
            {
                var fnm1 = this.StringData;
                if (fnm1.Length > 4)
                {
                    var fnm = fnm1.Substring(fnm1.Length - 4);
                    if (CHanyou.isSameFileName(fnm, ".WAV"))
                    {
                        var myfname= StringData.Substring(0, StringData.Length - 4);
                        if (CHanyou.isSameFileName(nm, myfname))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Writes this command's data as key-character lines: "k,text" lines for 短文 with 'B', and
        /// one "k=value" line for 外部コマンド with 'R'. These are the formats GetOptionText reads back
        /// with ',' and '=', and the sub-command is set to the key character. Any other pairing
        /// returns "".
        /// </summary>
        public override string SetOptionValue(string key, int ct)
            {
            if (key == "短文" && mCommand == 'B')
            {
                // ct must be a valid index into CData.KeyCharForData.
                char[] idx = CData.KeyCharForData.ToArray();
                mSubCommand = idx[ct];
                string s = "";
                // The literal backslash-r-backslash-n separators become real breaks. Each empty
                // line is given a single space before splitting. The loop handles runs: three
                // breaks need two passes.
                string ss = mStringData.Replace("\\r\\n", "\n");
                while (ss.IndexOf("\n\n") != -1)
                {
                    ss = ss.Replace("\n\n", "\n \n");
                }
                BritetorSpace.StrToken sp = new BritetorSpace.StrToken(ss);
                string spp;
                spp = sp.GetNext("\n");
                while (spp != null)
                {
                    // With key character 'a', the value "hi", separator, "yo" gives a,hi and a,yo,
                    // each ended by CRLF.
                    s += (idx[ct].ToString() + ",");
                    s += spp;
                    s += "\r\n";
                    spp = sp.GetNext("\n");
                }
                // If no line was produced, the command is cleared.
                if (s == "")
                {
                    this.Clear();
                }
                else
                {
                    mSubCommand = idx[ct];
                }
                return s;
            }
            else if (key == "外部コマンド" && mCommand == 'R')
            {
                char[] idx = CData.KeyCharForData.ToArray();
                mSubCommand = idx[ct];
                string s = idx[ct].ToString() + "=" + mStringData + "\r\n";
                mSubCommand = idx[ct];
                return s;

            }
            return "";
        }
        /// <summary>
        /// \0 in the option, group or sub-command becomes a space. A blank main command, or a 'G'
        /// command without a panel sub-command, becomes the empty command.
        /// </summary>
        protected override void CheckErrorCommand()
        {
            if (this.mOption == 0)
            {
                this.mOption = ' ';
            }
            if (this.mGroup == 0)
            {
                this.mGroup = ' ';
            }
            if (this.mSubCommand == 0)
            {
                this.mSubCommand = ' ';
            }
            if (this.mCommand == ' ')
            {
                this.Clear();
            }
            else if (this.mCommand == 'G' && this.mSubCommand == ' ')
            {
                this.Clear();
            }
        }
        /// <summary>
        /// Scans matching CommandTable rows with the same main command. It stops at the first row
        /// whose sub-command and option both fit: an equal sub-command and option, or a row without
        /// one where this command has a space. Otherwise it falls back first to the latest row with
        /// the same sub-command and no option, then to the latest row with no sub-command. If none
        /// of these exists, it returns "".
        /// </summary>
        public override string GetLabel()
        {
            string result = "";
            var cm = this.GetCommandKind();
            string defLabel = "";
            string same_kubun = "";
            foreach (var ctt in CCommand.CommandTable)
            {
                if (this.OKCategory(ctt, cm))
                {
                    if (this.Command == ctt.MainCommand)
                    {
                        if (ctt.SubCommand == 0)
                        {
                            defLabel = ctt.Label;
                        }
                        if (ctt.SubCommand == 0 && this.SubCommand == ' ')
                        {
                            result = ctt.Label;
                            break;
                        }
                        if (ctt.SubCommand == this.SubCommand)
                        {
                            if (ctt.Option == 0)
                            {
                                same_kubun = ctt.Label;
                            }
                            if (ctt.Option == 0 && this.Option == ' ')
                            {
                                result = ctt.Label;
                                break;
                            }
                            if (ctt.Option == this.Option)
                            {
                                result = ctt.Label;
                                break;
                            }
                        }
                    }
                }
            }
            if (result == "")
            {
                if (same_kubun != "")
                {
                    result = same_kubun;
                }
                else if (defLabel != "")
                {
                    result = defLabel;
                }
            }
            return result;
        }
        /// <summary>
        /// The row must belong to the current panel kind code, and its category letter must fit the
        /// command kind. SpecialKey accepts both K and P rows. Moji, Tanbun, Jikkou, Relay and None
        /// never match, so GetLabel returns "" for them.
        /// </summary>
        public override bool OKCategory(CCommandTable ct, E_CommandKind cm)
        {
            bool r = false;
            if (ct.PanelKind == CPanelFileInfo.PanelKindCode)
            {
                if (cm == E_CommandKind.OtherCommand && ct.CommandCategory == "C")
                {
                    r = true;
                }
                else if (cm == E_CommandKind.File && ct.CommandCategory == "F")
                {
                    r = true;
                }
                else if (cm == E_CommandKind.SpecialKey && (ct.CommandCategory == "K" || ct.CommandCategory == "P"))
                {
                    r = true;
                }
                else if (cm == E_CommandKind.ChangePanel && ct.CommandCategory == "P")
                {
                    r = true;
                }
                else if (cm == E_CommandKind.MyVoice && ct.CommandCategory == "V")
                {
                    r = true;
                }

            }
            return r;
        }
        /// <summary>
        /// Builds the button text directly for the common commands. K, F and any command not
        /// handled here take their text from GetLabel.
        /// </summary>
        protected override string GetCommandDisplayLabel() // 表示ラベル
        {
            if (this.Command == '全')// 全角
            {
                if (this.mSubCommand == '　')
                {
                    return "全角ｽﾍﾟｰｽ";
                }
                else
                {
                    return "全－" + this.mSubCommand.ToString(); // 全角文字
                }
            }
            if (this.Command == '*')// 半角ｽﾍﾟｰｽ
            {
                if (this.mSubCommand == ' ')
                {
                    return "半角ｽﾍﾟｰｽ";
                }
                else
                {
                    return "半－" + this.mSubCommand.ToString(); // 半角文字
                }
            }
            if (this.Command == 'B')
            {
                // The literal separators are shown as real line breaks.
                return "文:" + this.mStringData.Replace("\\r\\n", "\r\n");
            }
            if (this.Command == 'R')
            {
                // Only the file name of the program path is shown.
                return "Run:" + System.IO.Path.GetFileName(this.mStringData); // 実行
            }
            if (this.Command == 'G') // パネル移動
            {
                return "Main\r\nPanel" + this.mSubCommand.ToString() + "へ"; // 他パネル移動
            }
            if (this.Command == 'X') // リレー記憶
            {
                return "リレー" + this.mSubCommand.ToString();
            }
            if (this.Command == 'K')
            {
                return GetLabel();
            }
            if (this.Command == 'F')
            {
                return GetLabel();
            }
            if (this.Command == '@' && this.mSubCommand == '_')
            {
                return "無";
            }
            // Only four sub-commands have text; any other gives 未登録.
            if (this.Command == 'I') // 文字入力制御
            {
                string s = "";
                switch (this.mSubCommand)
                {
                    case 'X': // 変換キー
                        s = "変換キー"; break;
                    case 'T': // 頭確定
                        s = "頭確定"; break;
                    case 'E': // IME中止
                        s = "IME中止"; break;
                    case 't': // TAB, Shift+TAB
                        s = "TAB"; break;
                    default:
                        s = "未登録";
                        break;
                }
                return s;
            }
            return GetLabel();
        }
        /// <summary>
        /// The checks run in order, and the first match wins. Anything not listed, including '@'
        /// with an unlisted sub-command, is OtherCommand.
        /// </summary>
        override public E_CommandKind GetCommandKind()
        {
            if (this.Command == '全')// 全角
            {
                return E_CommandKind.Moji;
            }
            if (this.Command == '*')// 半角ｽﾍﾟｰｽ
            {
                return E_CommandKind.Moji;
            }
            // A 'B' value longer than four characters that ends in .WAV, in any case, is a sound
            // entry rather than text.
            if (this.Command == 'B') // 短文
            {
                var st = this.StringData;
                if (st.Length > 4)
                {
                    st = st.Substring(st.Length - 4);
                    if (CHanyou.StrConvFileNameToUpper(st) == ".WAV")
                    {
                        return E_CommandKind.Tanbun_Wav;// 短文WAV
                    }
                }
                return E_CommandKind.Tanbun; // 短文
            }
            if (this.Command == 'R') // 実行
            {
                return E_CommandKind.Jikkou;
            }
            if (this.Command == 'V')
            {
                return E_CommandKind.MyVoice; // マイボイス
            }
            // '@' can also stand for other kinds depending on its sub-command: 'V' is MyVoice, and
            // w, #, 5, a, * and @ change panels.
            if (this.Command == '@' && this.SubCommand == 'V')
            {
                return E_CommandKind.MyVoice; // マイボイス
            }
            if (this.Command == 'G')  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if (this.Command == '@' && this.SubCommand == 'w')  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if (this.Command == '@' && this.SubCommand == '#')  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if ((this.Command == '@') && (this.SubCommand == '5'))  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if (this.Command == '@' && this.SubCommand == 'a')  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if (this.Command == '@' && this.SubCommand == '*')  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if (this.Command == '@' && this.SubCommand == '@')  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if (this.Command == 'A' && this.SubCommand == 'B')  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if (this.Command == 'A' && this.SubCommand == 'S')  // パネル移動
            {
                return E_CommandKind.ChangePanel;
            }
            if (this.Command == 'K')
            {
                return E_CommandKind.SpecialKey; // 特殊キー
            }
            if (this.Command == 'P')
            {
                return E_CommandKind.SpecialKey; // 特殊キー
            }
            if (this.Command == 'I') // 文字入力制御
            {
                return E_CommandKind.SpecialKey; // 特殊キー
            }
            if (this.Command == 'F')
            {
                return E_CommandKind.File;  // ファイル
            }
            if (this.Command == 'X') // リレー記憶
            {
                return E_CommandKind.Relay;
            }
            // This is reached only after the checks above, so '@' with '_' is None.
            if (this.Command == '@' && mSubCommand == '_')
            {
                return E_CommandKind.None;
            }
            return E_CommandKind.OtherCommand; // 他コマンド
        }

    };
}
