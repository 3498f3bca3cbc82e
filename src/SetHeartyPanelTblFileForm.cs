/*
 * Lets the user choose where a panel table file is written and which panel it is, and hands the
 * choices back through public fields. The constructor fills the panel-kind list for
 * CPanelFileInfo.PanelKind and splits the incoming path into a folder (TableFolder) and, for some
 * AI kinds, an app subfolder. SetFileInfo then maps the file name back onto a kind and key. The
 * folder buttons change TableFolder and call SetFolder to redisplay it, and GetExPortFileName
 * rebuilds the file name whenever the kind or key changes. A one-second timer keeps the app-folder
 * message and button mode current, and BT_OK validates everything before it sets DialogResult to
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace PanelMaker
{
    /// <summary>
    /// Modal settings form; every value the caller needs comes back through the public fields
    /// rather than a return value.
    /// </summary>
    public class SetHeartyPanelTblFileForm : Form
    {
        /// <summary>
        /// Full path of the table file: passed in, split apart by the constructor, and rebuilt by
        /// BT_OK from TableFolder, the optional app subfolder and the generated file name. An empty
        /// string means no file yet.
        /// </summary>
        public string TableFileName;
        /// <summary>
        /// Read-aloud flag; seeds CB_YomiagePanel and is overwritten from it on OK.
        /// </summary>
        public bool UseSound;
        /// <summary>
        /// Panel folder without any app subfolder; "" marks it as not set, which BT_OK refuses.
        /// Every folder button writes it and then calls SetFolder.
        /// </summary>
        private string TableFolder;
        /// <summary>
        /// Copied from CPanelFileInfo.PanelKind in the constructor; GetExPortFileName and
        /// SetFileInfo branch on it.
        /// </summary>
        E_PanelKind PanelKind;
        /// <summary>
        /// Set by BT_OK from CB_ZoomByAppli; when false, RetSameSize, RetAWidth and RetAHeight are
        /// set to false, 0 and 0.
        /// </summary>
        public bool RetUseChangeSize;
        public bool RetSameSize;
        /// <summary>
        /// Parsed from the width and height boxes; unparsable text becomes 0, and nonzero values
        /// pass BT_OK only when both are at least 10.
        /// </summary>
        public int RetAWidth;
        public int RetAHeight;
        /// <summary>
        /// Assigned only for AI_Key and the two AI mouse kinds, as the fixed prefix plus the
        /// trimmed, upper-cased layout text; other kinds leave it as it was.
        /// </summary>
        public string RetLayoutName;
        /// <summary>
        /// Set from whichever IME radio button is checked; the buttons are preset only for
        /// HL_WinCtrl, so with none checked it keeps its prior value.
        /// </summary>
        public E_SetIme RetSetIme;

        /// <summary>
        /// Holds MessageTimer so that Dispose releases it together with the form.
        /// </summary>
        private IContainer components;
        private TextBox ED_Folder;
        private Label label1;
        private Button SelectPanelFolder;
        private Button BT_NowFolder;
        private Button BT_NinniFolder;
        private Panel PN_Panel;
        private Label label5;
        private Panel PN_PanelKey;
        private Label label4;
        private TextBox ED_PanelKey;
        /// <summary>
        /// Filled in the constructor with a list that depends on the panel kind; its text is what
        /// GetExPortFileName and SetFileInfo map to and from file names. As a DropDownList it can
        /// only show one of those items.
        /// </summary>
        private ComboBox CB_PsnelKind;
        private CheckBox CB_YomiagePanel;
        private Label label2;
        private TextBox ED_ExportFileName;
        private Button BT_OK;
        private Button BT_Cancel;
        private GroupBox GP_PanelSize;
        private CheckBox CB_ZoomByAppli;
        private Label label3;
        private TextBox ED_Width;
        private Label label6;
        private TextBox ED_Height;
        private CheckBox CB_SetSameSize;
        private Panel PN_ForWinCtrl;
        private GroupBox groupBox1;
        private RadioButton RD_IME_On;
        private RadioButton RD_IME_Off;
        private RadioButton RD_IME_None;
        private Panel PN_LayoutName;
        private Label label7;
        private Label label8;
        private TextBox ED_LayoutName;
        private Button BT_MakeAppliFolder;
        private GroupBox GP_AppliFolder;
        private ComboBox CB_AppliFolder;
        /// <summary>
        /// Its colour doubles as a flag: SetAppliFolderMessage paints it red for an unusable app
        /// folder, and BT_OK refuses while it is red and the group is visible.
        /// </summary>
        private Label LB_AppliFolderMessage;
        /// <summary>
        /// Enabled in InitializeComponent with a 1000 ms interval; each tick reruns
        /// SetAppliFolderMessage, so the label and button follow typing and modifier keys within
        /// about a second.
        /// </summary>
        private Timer MessageTimer;
        private Label label9;

        /// <summary>
        /// fnm may be ""; the size, IME and layout arguments only preset controls. The combo items
        /// must be added before SetFileInfo runs, because a DropDownList takes a Text only when it
        /// matches an item.
        /// </summary>
        public SetHeartyPanelTblFileForm(string fnm, bool snd, bool useSize, bool SameSize, int ww, int hh , E_SetIme ime, string layoutname)
        {
            E_PanelKind kind = CPanelFileInfo.PanelKind;
            InitializeComponent();
            // Both optional panels start hidden and are shown only by the kinds that use them:
            // PN_ForWinCtrl for HL_WinCtrl, PN_LayoutName for the AI keyboard and mouse kinds.
            PN_LayoutName.Visible = false;
            PN_ForWinCtrl.Visible = false;
            if (kind == E_PanelKind.Win)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("TopMini");
                CB_PsnelKind.Items.Add("英数字");
                CB_PsnelKind.Items.Add("英数字Mini");
                CB_PsnelKind.Items.Add("記号");
                CB_PsnelKind.Items.Add("コマンド");
                CB_PsnelKind.Items.Add("Window調整");
                CB_PsnelKind.Items.Add("ユーザーパネル");
            }
            else if (kind == E_PanelKind.HL_Dialog)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("TopMini");
                CB_PsnelKind.Items.Add("英数字");
                CB_PsnelKind.Items.Add("英数字Mini");
                CB_PsnelKind.Items.Add("記号");
                CB_PsnelKind.Items.Add("パネル移動等");
                CB_PsnelKind.Items.Add("コマンド");
                CB_PsnelKind.Items.Add("ユーザーパネル");
            }
            else if (kind == E_PanelKind.HL_KikiSousa)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("ユーザーパネル");
            }
            else if (kind == E_PanelKind.HL_WinCtrl)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("英数キーボード");
                CB_PsnelKind.Items.Add("ひらがな");
                CB_PsnelKind.Items.Add("ひらがなミニ");
                CB_PsnelKind.Items.Add("特殊キー");
                CB_PsnelKind.Items.Add("テンキー");
                CB_PsnelKind.Items.Add("マウス");
                CB_PsnelKind.Items.Add("ホイールアップ");
                CB_PsnelKind.Items.Add("ホイールダウン");
                CB_PsnelKind.Items.Add("ユーザーパネル");
                PN_ForWinCtrl.Visible = true;

            }
            else if (kind == E_PanelKind.HL_Web)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("TopMini");
                CB_PsnelKind.Items.Add("キーボード");
                CB_PsnelKind.Items.Add("マウス");
                CB_PsnelKind.Items.Add("マウスカーソル");
                CB_PsnelKind.Items.Add("直接入力");
                CB_PsnelKind.Items.Add("ユーザーパネル");
            }
            else if (kind == E_PanelKind.AI_Zoom)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("移動パネル");
                CB_PsnelKind.Items.Add("ドロップメニュー");
                CB_PsnelKind.Items.Add("Fullメニュー");
                CB_PsnelKind.Items.Add("ユーザーパネル");
            }
            else if (kind == E_PanelKind.AI_Key)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("英数キーボード");
                CB_PsnelKind.Items.Add("機能キーボード");
                CB_PsnelKind.Items.Add("ユーザーパネル");
                PN_LayoutName.Visible = true;
                // The stored name is the fixed prefix plus the user's part; the prefix is 8
                // characters, so Substring(8) keeps only that part, e.g. "キーボードパネル端" gives "端". A
                // name without the prefix leaves the text box unchanged.
                if (layoutname.IndexOf("キーボードパネル") ==0)
                {
                    if (layoutname.Length > 8)
                    {
                        ED_LayoutName.Text = layoutname.Substring(8);
                    }
                    else
                    {
                        ED_LayoutName.Text = "";
                    }
                }

            }
            else if (kind == E_PanelKind.AI_Mouse_SisenMouse)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("Top縦用");
                CB_PsnelKind.Items.Add("ユーザーパネル");
                PN_LayoutName.Visible = true;
                // Same split with the 6-character mouse prefix; BT_OK puts the prefix back on.
                if (layoutname.IndexOf("マウスパネル") == 0)
                {
                    if (layoutname.Length > 6)
                    {
                        ED_LayoutName.Text = layoutname.Substring(6);
                    }
                    else
                    {
                        ED_LayoutName.Text = "";
                    }
                }
            }
            else if (kind == E_PanelKind.AI_Mouse_ZoomSelect)
            {
                CB_PsnelKind.Items.Add("Top");
                CB_PsnelKind.Items.Add("Top縦用");
                CB_PsnelKind.Items.Add("移動パネル");
                CB_PsnelKind.Items.Add("ユーザーパネル");
                PN_LayoutName.Visible = true;
                if (layoutname.IndexOf("マウスパネル") == 0)
                {
                    if (layoutname.Length > 6)
                    {
                        ED_LayoutName.Text = layoutname.Substring(6);
                    }
                    else
                    {
                        ED_LayoutName.Text = "";
                    }
                }
            }
            PanelKind = kind;
            TableFileName = fnm;
            UseSound = snd;
            GP_AppliFolder.Visible = false;
            // The app-folder group shows for the three AI kinds and AI_Zoom, but only the first
            // three split an app subfolder out of the incoming path below.
            if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect || CPanelFileInfo.PanelKind == E_PanelKind.AI_Zoom)
            {
                GP_AppliFolder.Visible = true;
            }
            // An empty path skips all of this and leaves the folder unset in red with no kind
            // preselected.
            if (fnm != "")
            {
                // GetDirectoryName of a file at the root, such as "\\a.tbl", gives "\\", which the
                // check further down treats as no folder.
                TableFolder = Path.GetDirectoryName(TableFileName);
                if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect)
                {
                    // Cleared first so a path without an app subfolder shows no name.
                    CB_AppliFolder.Text = "";
                    if (TableFolder != "")
                    {
                        // A last folder name that does not start with "パネルフォルダ" and holds
                        // class.txt counts as an app subfolder: for "X\\P\\App", TableFolder loses
                        // "App" and its separator to become "X\\P", and the combo shows "App".
                        if ( CHanyou.GetLastFolderName(TableFolder).IndexOf("パネルフォルダ")!=0 && File.Exists(TableFolder + "\\class.txt"))
                        {
                            string last  =   CHanyou.GetLastFolderName(TableFolder);
                            TableFolder = TableFolder.Substring(0, TableFolder.Length - last.Length - 1);
                            CB_AppliFolder.Text = last;
                        }
                        // Rebuilds the combo from TableFolder's subfolders while keeping the text
                        // just set.
                        SetAppliFolderCombo(CB_AppliFolder.Text);
                    }
                }
                // A root-only folder is treated as unset, but SetFileInfo still preselects the
                // kind from the file name.
                if (TableFolder == "\\")
                {
                    TableFolder = "";
                    ED_Folder.Text = "********** 未設定";
                    ED_Folder.ForeColor = Color.Red;
                    SetFileInfo();
                }
                else
                {
                    // SetFolder and SetFileInfo run after PanelKind and TableFolder are set
                    // because both read them; GetExPortFileName then uses the kind and key
                    // SetFileInfo chose.
                    SetFolder();
                    SetFileInfo();
                    ED_ExportFileName.Text = GetExPortFileName();
                }
            }
            else
            {
                TableFolder = "";
                ED_Folder.Text = "********** 未設定";
                ED_Folder.ForeColor = Color.Red;
            }
            // A change to these boxes can raise the CheckedChanged handlers, which call
            // SetPanelSizeControl; the Shown handler calls it again once the form is visible.
            CB_YomiagePanel.Checked = UseSound;
            CB_ZoomByAppli.Checked = useSize;
            CB_SetSameSize.Checked = SameSize;
            ED_Width.Text = ww.ToString();
            ED_Height.Text = hh.ToString();
            // The IME choice is preset only for HL_WinCtrl; for other kinds no radio button starts
            // checked.
            if (PanelKind == E_PanelKind.HL_WinCtrl)
            {
                if (ime == E_SetIme.none)
                {
                    RD_IME_None.Checked = true;
                }
                else if (ime == E_SetIme.on)
                {
                    RD_IME_On.Checked = true;
                }
                else if (ime == E_SetIme.off)
                {
                    RD_IME_Off.Checked = true;
                }
            }
        }
        #region フォルダまわり

        /// <summary>
        /// Shows TableFolder in the read-only box: blue text for an existing folder, red "未設定" text
        /// otherwise. AI panels are compared with the AI folders and the rest with the ladder ones.
        /// The folder currently in use shows a fixed caption, a folder under the data folder shows
        /// a caption plus its relative part, and any other folder shows its full path.
        /// </summary>
        void SetFolder()
        {
            if (Directory.Exists(TableFolder))
            {
                // The folders joined here carry '\', Mono's paths '/': both are compared with '/'.
                string folder = TableFolder.Replace('\\', '/');
                if (CPanelFileInfo.isAiPanel)
                {
                    string aiNow = GetAINowFolder().Replace('\\', '/');
                    if (CHanyou.isSameFileName(folder, aiNow))
                    {
                        ED_Folder.Text = "      現在ハーティーアイに設定中のフォルダ";
                    }
                    else
                    {
                        // Prefix for the inside-the-data-folder test: the data folder plus a
                        // separator, passed through the same StrConvFileNameToUpper as folder so
                        // both sides compare alike. With data folder "C:\\D" and TableFolder
                        // "C:\\D\\SET1", header is "C:/D/" (5 characters) and the suffix shown is
                        // "SET1".
                        string header = CHanyou.StrConvFileNameToUpper(CData.HeartyAiDataFolder + @"\").Replace('\\', '/');
                        if ( CHanyou.StrConvFileNameToUpper(folder).IndexOf(header) ==0 )
                        {
                            ED_Folder.Text = " (ハーティーアイのデータフォルダ)" + @"\" + TableFolder.Substring(header.Length);
                        }
                        else
                        {
                            ED_Folder.Text = TableFolder;
                        }
                    }
                    ED_Folder.ForeColor = Color.Blue;
                    // AI panels stop here, so the ladder comparison below never runs for them.
                    return;
                }
                // Ladder panels get the same three-way choice against the ladder settings file and
                // data folder.
                string now = GetHLNowFolder().Replace('\\', '/');
                if (CHanyou.isSameFileName(folder, now))
                {
                    ED_Folder.Text = "      現在ハーティーラダーに設定中のフォルダ";
                }
                else
                {
                    string h = CHanyou.StrConvFileNameToUpper(CData.HeartyLadderDataFolder + @"\").Replace('\\', '/');
                    if (CHanyou.StrConvFileNameToUpper(folder).IndexOf(h) == 0)
                    {
                        ED_Folder.Text = " (ハーティーラダーのデータフォルダ)" + @"\" + TableFolder.Substring(h.Length);
                    }
                    else
                    {
                        ED_Folder.Text = TableFolder;
                    }
                }
                ED_Folder.ForeColor = Color.Blue;
            }
            else
            {
                ED_Folder.Text = "*********未設定";
                ED_Folder.ForeColor = Color.Red;
            }
        }

       /// <summary>
       /// Builds the file name from the selected kind and panel key, or returns "" when the pair
       /// gives no name, which BT_OK rejects. Fixed kinds map to fixed names, and user panels need
       /// a key. For example, key "A" on a Win panel gives "MainPanelA.tbl". The HL_WinCtrl, HL_Web
       /// and AI kinds get the key part from their command classes' GetPanelFileName and add their
       /// own prefix and ".tbl".
       /// </summary>
       private string GetExPortFileName()
        {
            if (PanelKind == E_PanelKind.Win)
            {
                if (CB_PsnelKind.Text == "Top")
                {
                    return "５０音.tbl";
                }
                else if (CB_PsnelKind.Text == "TopMini")
                {
                    return "５０音Mini.tbl";
                }
                else if (CB_PsnelKind.Text == "Window調整")
                {
                    return "MainMove.tbl";
                }
                else if (CB_PsnelKind.Text == "英数字")
                {
                    return "アルファベット.tbl";
                }
                else if (CB_PsnelKind.Text == "英数字Mini")
                {
                    return "アルファベットMini.tbl";
                }
                else if (CB_PsnelKind.Text == "記号")
                {
                    return "数字記号.tbl";
                }
                else if (CB_PsnelKind.Text == "コマンド")
                {
                    return "command.tbl";
                }
                else if (CB_PsnelKind.Text == "ユーザーパネル" && ED_PanelKey.Text != "")
                {
                    // The key is accepted when its first character is one of CData.KeyCharForFile;
                    // no match falls through to the final return of "".
                    string keys = CData.KeyCharForFile;
                    for (int i = 0; i < keys.Length; i++)
                    {
                        if (keys[i] == ED_PanelKey.Text[0])
                        {
                            return "MainPanel" + ED_PanelKey.Text + ".tbl";
                        }
                    }
                }
            }
            else if (PanelKind == E_PanelKind.HL_Dialog)
            {
                if (CB_PsnelKind.Text == "Top")
                {
                    return "５０音dlg.tbl";
                }
                else if (CB_PsnelKind.Text == "TopMini")
                {
                    return "５０音MiniDlg.tbl";
                }
                else if (CB_PsnelKind.Text == "Window調整")
                {
                    return "MainMove.tbl";
                }
                else if (CB_PsnelKind.Text == "パネル移動等")
                {
                    return "dlgMove.tbl";
                }
                else if (CB_PsnelKind.Text == "英数字")
                {
                    return "アルファベットdlg.tbl";
                }
                else if (CB_PsnelKind.Text == "英数字Mini")
                {
                    return "アルファベットMiniDlg.tbl";
                }
                else if (CB_PsnelKind.Text == "記号")
                {
                    return "数字記号dlg.tbl";
                }
                else if (CB_PsnelKind.Text == "コマンド")
                {
                    return "command_dlg.tbl";
                }
                else if (CB_PsnelKind.Text == "ユーザーパネル" && ED_PanelKey.Text != "")
                {
                    string keys = CData.KeyCharForFile;
                    for (int i = 0; i < keys.Length; i++)
                    {
                        if (keys[i] == ED_PanelKey.Text[0])
                        {
                            return "InputDlgPanel" + ED_PanelKey.Text + ".tbl";
                        }
                    }
                }
            }
            else if ( PanelKind == E_PanelKind.HL_WinCtrl)
            {
                // CCommandHLWinCtrl supplies the part after "WinCtrl"; SetFileInfo reads a single
                // character back from index 7 of an 8-character name.
                string key = CCommandHLWinCtrl.GetPanelFileName(CB_PsnelKind.Text, ED_PanelKey.Text);
                if (key != "")
                {
                    return "WinCtrl" + key + ".tbl";
                }
            }
            else if (PanelKind == E_PanelKind.HL_Web)
            {
                string key = CCommandHLWeb.GetPanelFileName(CB_PsnelKind.Text, ED_PanelKey.Text);
                if (key != "")
                {
                    return key + ".tbl";
                }
            }
            else if (PanelKind == E_PanelKind.AI_Key)
            {
                string key = CCommandAiKeyboard.GetPanelFileName(CB_PsnelKind.Text, ED_PanelKey.Text);
                if (key != "")
                {
                    return "KeyboardPanel" + key + ".tbl";
                }
            }
            else if ( PanelKind == E_PanelKind.AI_Mouse_SisenMouse)
            {
                string key = CCommandAiMouseSisenMouse.GetPanelFileName(CB_PsnelKind.Text, ED_PanelKey.Text, true);
                if (key != "")
                {
                    return key + ".tbl";
                }
            }
            else if (PanelKind == E_PanelKind.AI_Mouse_ZoomSelect)
            {
                string key = CCommandAiMouseZoomSelect.GetPanelFileName(CB_PsnelKind.Text, ED_PanelKey.Text, true);
                if (key != "")
                {
                    return key + ".tbl";
                }
            }
            else if (PanelKind == E_PanelKind.AI_Zoom)
            {
                string key = CCommandAIZoom.GetPanelFileName(CB_PsnelKind.Text, ED_PanelKey.Text, true);
                
                    // AI_Zoom names are "ClickOp" plus the key part; SetFileInfo treats the bare
                    // 7-character name as Top and classifies an 8-character one by its last
                    // character.
                    return "ClickOp" + key + ".tbl";
                
              
            }
            else if (PanelKind == E_PanelKind.HL_KikiSousa)
            {
                // Top has a fixed name; user panels append the key to the 4-character prefix,
                // which SetFileInfo recognises by a length of 5.
                if (CB_PsnelKind.Text == "Top")
                {
                    return  "機器操作0.tbl";
                }
                else if (CB_PsnelKind.Text == "ユーザーパネル" && ED_PanelKey.Text != "")
                {
                    string keys = CData.KeyCharForFile;
                    for (int i = 0; i < keys.Length; i++)
                    {
                        if (keys[i] == ED_PanelKey.Text[0])
                        {
                            return "機器操作" + ED_PanelKey.Text + ".tbl";
                        }
                    }
                }
            }
            // Any kind or key not matched above ends here with "".
            return "";
        }
        /// <summary>
        /// Reverse of GetExPortFileName: takes the extension-less name of TableFileName and
        /// compares it with upper-case forms such as "５０音MINI" or "MAINMOVE". A match sets
        /// CB_PsnelKind and, for user panels, shows PN_PanelKey and fills ED_PanelKey. Kinds with a
        /// one-character key find it by length: "MAINPANEL" is 9 characters, so "MAINPANELA" gives
        /// key "A". Names no branch matches leave the combo as it was.
        /// </summary>
        void SetFileInfo()
        {
            string file = Path.GetFileNameWithoutExtension(TableFileName);
            file = CHanyou.StrConvFileNameToUpper(file);
            if (PanelKind == E_PanelKind.Win)
            {
                if ( file == "５０音")
                {
                    CB_PsnelKind.Text = "Top";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "５０音MINI")
                {
                    CB_PsnelKind.Text = "TopMini";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "MAINMOVE")
                {
                    CB_PsnelKind.Text = "Window調整";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "アルファベット")
                {
                    CB_PsnelKind.Text = "英数字";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "アルファベットMINI")
                {
                    CB_PsnelKind.Text = "英数字Mini";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "数字記号")
                {
                    CB_PsnelKind.Text = "記号";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "COMMAND")
                {
                    CB_PsnelKind.Text = "コマンド";
                    PN_PanelKey.Visible = false;
                }
                else if (file.IndexOf("MAINPANEL") == 0 && file.Length == 10)
                {
                    CB_PsnelKind.Text = "ユーザーパネル";
                    PN_PanelKey.Visible = true;
                    // Setting the key after the kind raises ED_PanelKey_TextChanged, which
                    // refreshes the export name with the new key.
                    ED_PanelKey.Text = file.Substring(9, 1);
                }
            }
            else if (PanelKind == E_PanelKind.HL_Dialog)
            {
                if (file == "５０音DLG")
                {
                    CB_PsnelKind.Text = "Top";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "５０音MINIDLG")
                {
                    CB_PsnelKind.Text = "TopMini";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "アルファベットDLG")
                {
                    CB_PsnelKind.Text = "英数字";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "アルファベットMINIDLG")
                {
                    CB_PsnelKind.Text = "英数字Mini";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "数字記号DLG")
                {
                    CB_PsnelKind.Text = "記号";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "DLGMOVE")
                {
                    CB_PsnelKind.Text = "パネル移動等";
                    PN_PanelKey.Visible = false;
                }
                else if (file == "COMMAND_DLG")
                {
                    CB_PsnelKind.Text = "コマンド";
                    PN_PanelKey.Visible = false;
                }
                else if (file.IndexOf("INPUTDLGPANEL") == 0 && file.Length == 14)
                {
                    CB_PsnelKind.Text = "ユーザーパネル";
                    PN_PanelKey.Visible = true;
                    ED_PanelKey.Text = file.Substring(13, 1);
                }
            }
            else if ( PanelKind == E_PanelKind.HL_WinCtrl)
            {
                // GetPanelFileKind maps the character after "WINCTRL" to a kind name, and only
                // "ユーザーパネル" keeps it as the key.
                if ( file.Length == 8)
                {
                    string kind = CCommandHLWinCtrl.GetPanelFileKind(file.Substring(7, 1)[0]);
                    CB_PsnelKind.Text = kind;
                    if (kind == "ユーザーパネル")
                    {
                        PN_PanelKey.Visible = true;
                        ED_PanelKey.Text = file.Substring(7, 1);
                    }
                }
            }
            else if (PanelKind == E_PanelKind.AI_Zoom)
            {
                // The drop menu has its own full name; the bare 7-character name is Top and an
                // 8-character name is classified by its last character.
                if (file == "CLICKOPDROP")
                {
                    CB_PsnelKind.Text = "ドロップメニュー";
                }
                else if (file.Length == 7)
                {
                    CB_PsnelKind.Text = "Top";
                }
                else if (file.Length == 8)
                {
                    string kind = CCommandAIZoom.GetPanelFileKind(file.Substring(7, 1)[0]);
                    CB_PsnelKind.Text = kind;
                    if (kind == "ユーザーパネル")
                    {
                        PN_PanelKey.Visible = true;
                        ED_PanelKey.Text = file.Substring(7, 1);
                    }
                }
            }
            else if (PanelKind == E_PanelKind.AI_Key)
            {
                // "KEYBOARDPANEL" is 13 characters, so the key is at index 13; the key box is
                // hidden first and shown again only for a user panel.
                if (file.Length == 14)
                {
                    PN_PanelKey.Visible = false;
                    string kind = CCommandAiKeyboard.GetPanelFileKind2(file.Substring(13, 1)[0]);
                    CB_PsnelKind.Text = kind;
                    if (kind == "ユーザーパネル")
                    {
                        PN_PanelKey.Visible = true;
                        ED_PanelKey.Text = file.Substring(13, 1);
                    }
                }
            }
            else if (PanelKind == E_PanelKind.AI_Mouse_SisenMouse)
            {
                PN_PanelKey.Visible = false;
                // The upright Top variant has its own 13-character name; other 12-character names
                // take their kind from the character at index 11.
                if (file.ToUpper() == "MOUSEPANELM0T")
                {
                    CB_PsnelKind.Text = "Top縦用";
                }
                else if (file.Length == 12)
                {
                    string kind = CCommandAiMouseSisenMouse.GetPanelFileKind2(file.Substring(11, 1)[0]);
                    CB_PsnelKind.Text = kind;
                    if (kind == "ユーザーパネル")
                    {
                        PN_PanelKey.Visible = true;
                        ED_PanelKey.Text = file.Substring(11, 1);
                    }
                }
            }
            else if (PanelKind == E_PanelKind.AI_Mouse_ZoomSelect)
            {
                PN_PanelKey.Visible = false;
                if (file.ToUpper() == "MOUSEPANELZ0T")
                {
                    CB_PsnelKind.Text = "Top縦用";
                }
                else if (file.Length == 12)
                {
                    string kind = CCommandAiMouseZoomSelect.GetPanelFileKind2(file.Substring(11, 1)[0]);
                    CB_PsnelKind.Text = kind;
                    if (kind == "ユーザーパネル")
                    {
                        PN_PanelKey.Visible = true;
                        ED_PanelKey.Text = file.Substring(11, 1);
                    }
                }
            }
            else if (PanelKind == E_PanelKind.HL_KikiSousa)
            {
                // CCommandHLKikiSousa classifies the whole name; a user panel's key is taken only
                // from a 5-character name, the 4-character prefix plus one.
                string kind = CCommandHLKikiSousa.GetPanelFileKind(file);
                CB_PsnelKind.Text = kind;
                if (kind == "ユーザーパネル")
                {
                    PN_PanelKey.Visible = true;
                    if (file.Length == 5)
                    {
                        ED_PanelKey.Text = file.Substring(file.Length - 1);
                    }
                    else
                    {
                        ED_PanelKey.Text = "";
                    }
                }
            }
            else if (PanelKind == E_PanelKind.HL_Web)
            {
                // Web names are classified as a whole; for a user panel the last character is
                // taken as the key.
                string kind = CCommandHLWeb.GetPanelFileKind(file);
                CB_PsnelKind.Text = kind;
                if (kind == "ユーザーパネル")
                {
                    PN_PanelKey.Visible = true;
                    ED_PanelKey.Text = file.Substring(file.Length - 1);
                }
            }
        }
        /// <summary>
        /// For AI panels the app combo is rebuilt for the new folder while keeping the current
        /// text, which SetAppliFolderCombo leaves alone for a missing folder. A folder that does not
        /// exist is refused and TableFolder gets its old value back.
        /// </summary>
        private void BT_NowFolder_Click(object sender, EventArgs e)
        {
            string old = TableFolder;
            if (CPanelFileInfo.isAiPanel)
            {
                TableFolder = GetAINowFolder();
                SetAppliFolderCombo(CB_AppliFolder.Text);
            }
            else
            {
                TableFolder = GetHLNowFolder();
            }
            if (!Directory.Exists(TableFolder))
            {
                TableFolder = old;
                MessageBox.Show("データフォルダがありません");
                return;
            }

            SetFolder();
            ED_Folder.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Reads the panel folder from the HeartyAi settings file in code page 932. "PanelFolder\t"
        /// is 12 characters, and its value is used only when the line is longer than 12. The first
        /// matching line wins. A missing file, a read error or a missing key leaves the default
        /// "パネルデータ". The result is always under the data folder.
        /// </summary>
        private string GetAINowFolder()
        {
            string fnm = CData.HeartyAiDataFolder;
            string foldername = "パネルデータ";
            bool op = false;
            StreamReader s = null;

            try
            {
                s = new StreamReader(fnm + "\\現在の設定.htai", Encoding.GetEncoding(932));
                op = true;
                while (s.Peek() > -1)
                {

                    string data = s.ReadLine();

                    if (data.IndexOf("PanelFolder\t") == 0)
                    {
                        if (data.Length > 12)
                        {
                            foldername = data.Substring(12);
                        }
                        break;
                    }

                }
                s.Close();
            }
            catch
            {
                if (op) s.Close();
            }
            return fnm + "\\" + foldername;
        }

        /// <summary>
        /// Same reading as GetAINowFolder, applied to the ladder settings file: the first
        /// "PanelFolderPath=" line (16 characters) supplies the folder when text follows the key.
        /// Otherwise, or on any read failure, the default "パネルデータ" is used, joined under
        /// CData.HeartyLadderDataFolder.
        /// </summary>
        private string GetHLNowFolder()
        {
            string fnm = CData.HeartyLadderDataFolder;
            string foldername = "パネルデータ";
            bool op = false;
            StreamReader s = null;

            try
            {
                s = new StreamReader(fnm + "\\現在の設定.heart", Encoding.GetEncoding(932));
                op = true;
                while (s.Peek() > -1)
                {

                    string data = s.ReadLine();

                    if (data.IndexOf("PanelFolderPath=") == 0)
                    {
                        if (data.Length > 16)
                        {
                            foldername = data.Substring(16);
                        }
                        break;
                    }

                }
                s.Close();
            }
            catch
            {
                if (op) s.Close();
            }
            return fnm + "\\" + foldername;
        }

        #endregion
        #region パネルの種類

        /// <summary>
        /// Shows the key box only for user panels, then refreshes the export name and the size
        /// controls, since SetPanelSizeControl treats Top differently.
        /// </summary>
        private void CB_PsnelKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_PsnelKind.Text == "ユーザーパネル")
            {
                PN_PanelKey.Visible = true;
            }
            else
            {
                PN_PanelKey.Visible = false;
            }
            ED_ExportFileName.Text = GetExPortFileName();
            SetPanelSizeControl();
        }

        #endregion

        /// <summary>
        /// Lets the user pick a subfolder of the AI or ladder data folder through
        /// SelectPanelFolderForm; nothing changes if the data folder is missing or the dialog is
        /// cancelled.
        /// </summary>
        private void SelectPanelFolder_Click(object sender, EventArgs e)
        {
            string folder;
            if (CPanelFileInfo.isAiPanel)
            {
                folder = CData.HeartyAiDataFolder;

            }
            else
            {
                folder = CData.HeartyLadderDataFolder;
            }
            if ( !Directory.Exists(folder)) 
            {
                MessageBox.Show("データフォルダがありません");
                return;
            }
            SelectPanelFolderForm f;
            if (CPanelFileInfo.isAiPanel)
            {
                f = new SelectPanelFolderForm(CData.HeartyAiDataFolder);
            }
            else
            {
                f = new SelectPanelFolderForm(CData.HeartyLadderDataFolder);
            }
            if ( f.ShowDialog() == DialogResult.OK )
            {
                if (CPanelFileInfo.isAiPanel)
                {
                    // RetFolderName is joined under the data folder, and for AI panels the app
                    // combo is rebuilt for it before SetFolder shows it.
                    TableFolder = CData.HeartyAiDataFolder + @"\" + f.RetFolderName;
                    SetAppliFolderCombo(CB_AppliFolder.Text);
                }
                else
                {
                    TableFolder = CData.HeartyLadderDataFolder + @"\" + f.RetFolderName;
                }
                SetFolder();
            }
            f.Dispose();
        }

        /// <summary>
        /// Free choice of any folder, starting at CData.DataFolder; here the app combo is
        /// refreshed, after SetFolder, only for AI_Key and the two AI mouse kinds.
        /// </summary>
        private void BT_NinniFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog f = new FolderBrowserDialog();
            f.Description = "フォルダを指定してください。";
            f.RootFolder = Environment.SpecialFolder.Desktop;
            f.SelectedPath = CData.DataFolder;
            f.ShowNewFolderButton = true;
            if ( f.ShowDialog(this) == DialogResult.OK )
            {
                TableFolder = f.SelectedPath;
                SetFolder();
                if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect)
                {
                    SetAppliFolderCombo(CB_AppliFolder.Text);
                }
            }
           
        }
       
        #region ＯＫボタン

        /// <summary>
        /// Checks run in order: folder set, size values, app-folder state, then a file name. Each
        /// failure shows a message and returns with the dialog open and TableFileName untouched.
        /// TableFileName, UseSound, RetSetIme and RetLayoutName are written only after every check
        /// passes, but the size fields may already have changed during a refused attempt.
        /// </summary>
        private void BT_OK_Click(object sender, EventArgs e)
        {
            if (TableFolder == "")
            {
                MessageBox.Show("フォルダが設定されていません");
                return;
            }
            // Defaults used when scaling is off: no same-size, width and height 0.
            RetSameSize = false;
            RetAWidth = 0;
            RetAHeight = 0;
            RetUseChangeSize = CB_ZoomByAppli.Checked;
            if (RetUseChangeSize)
            {
                RetSameSize = CB_SetSameSize.Checked;
                try
                {
                    RetAWidth = Convert.ToInt32(ED_Width.Text);
                }
               
                catch
                {
                    RetAWidth = 0;
                }
                try
                {
                    RetAHeight = Convert.ToInt32(ED_Height.Text);
                }
               
                catch
                {
                    RetAHeight = 0;
                }
                // 0 by 0 (both blank or unparsable) is allowed and means no explicit size; once
                // either is positive both must be at least 10, so 200 by blank is refused for the
                // height.
                if (RetAWidth > 0 || RetAHeight > 0)
                {
                    if (RetAWidth < 10)
                    {
                        MessageBox.Show("横幅が不正です。10以上の値にしてください。");
                        return;
                    }
                    if (RetAHeight < 10)
                    {
                        MessageBox.Show("縦幅が不正です。10以上の値にしてください。");
                        return;
                    }
                }
                if (ED_Folder.Text == "\\")
                {
                    MessageBox.Show("フォルダが未設定です");
                    return;
                }
            }
            // The red colour comes from SetAppliFolderMessage on the timer.
            if (GP_AppliFolder.Visible && LB_AppliFolderMessage.ForeColor == Color.Red)
            {
                MessageBox.Show("アプリ別フォルダの指定が不正です");
                return;
            }

            string fnm = GetExPortFileName();
            
            
            // fnm is "" whenever GetExPortFileName finds no name, e.g. a user panel without an
            // accepted key.
            if ( TableFolder == "" || fnm == "")
            {
                MessageBox.Show("フォルダとファイル名を指定して下さい。");
                return;
            }
            // With an app folder the file goes one level deeper, TableFolder\\App\\name.tbl,
            // matching the split the constructor makes on the way in.
            if ( !GP_AppliFolder.Visible || CB_AppliFolder.Text== "")
            {
                TableFileName = TableFolder + "\\" + fnm;
            }
            else
            {
                TableFileName = TableFolder + "\\" + CB_AppliFolder.Text + "\\" + fnm;
            }
            
            UseSound = CB_YomiagePanel.Checked;
            if ( RD_IME_None.Checked)
            {
                RetSetIme = E_SetIme.none;
            }
            else if (RD_IME_On.Checked)
            {
                RetSetIme = E_SetIme.on;
            }
            else if (RD_IME_Off.Checked)
            {
                RetSetIme = E_SetIme.off;
            }
            if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key)
            {
                // Restores the prefix the constructor stripped; the user part is trimmed and
                // upper-cased, so "end " becomes "キーボードパネルEND".
                RetLayoutName = "キーボードパネル" + ED_LayoutName.Text.Trim().ToUpper();
            }
            else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse || CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect)
            {
                RetLayoutName = "マウスパネル" + ED_LayoutName.Text.Trim().ToUpper();
            }
            DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        /// <summary>
        /// Closes with Cancel; the public fields keep whatever the constructor or a refused OK left
        /// in them.
        /// </summary>
        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// A single-byte key is converted with StrConvFileNameToUpper; every edit refreshes the
        /// export name, which becomes "" for an empty or unaccepted key.
        /// </summary>
        private void ED_PanelKey_TextChanged(object sender, EventArgs e)
        {
            if (CHanyou.GetStrByteCount(ED_PanelKey.Text) == 1)
            {
                ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(ED_PanelKey.Text);
            }
            ED_ExportFileName.Text = GetExPortFileName();
        }

        private void CB_SetSameSize_CheckedChanged(object sender, EventArgs e)
        {
            SetPanelSizeControl();
        }

        /// <summary>
        /// Enables the size group only when scaling is on. For ladder panels, a Top panel forces
        /// "same size" on and enables it, while other kinds disable that box but keep its state. AI
        /// panels always have it unchecked and hidden. Checking the box here raises
        /// CB_SetSameSize_CheckedChanged, which reruns this method; the second pass makes no
        /// change, so it stops there.
        /// </summary>
        void SetPanelSizeControl()
        {
            if ( CB_ZoomByAppli.Checked)
            {
                
                GP_PanelSize.Enabled = true;
                if (CB_PsnelKind.Text == "Top" )
                {
                    if (!CPanelFileInfo.isAiPanel)
                    {
                        CB_SetSameSize.Checked = true;
                        CB_SetSameSize.Enabled = true;
                    }
                }
                else
                {
                    CB_SetSameSize.Enabled = false;
                    
                }
            }
            else
            {
                GP_PanelSize.Enabled = false;
            }
            if (CPanelFileInfo.isAiPanel)
            {
                CB_SetSameSize.Checked = false;
                CB_SetSameSize.Visible = false;
            }

        }

        /// <summary>
        /// One button with three actions, chosen by the text SetAppliFolderMessage last gave it:
        /// rename when Shift was held, delete when Ctrl was held, otherwise create an app folder or
        /// update its class.
        /// </summary>
        private void BT_MakeAppliFolder_Click(object sender, EventArgs e)
        {
            if (BT_MakeAppliFolder.Text == "名称変更")
            {
                InputFolderNameForm f = new InputFolderNameForm(CB_AppliFolder.Text);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    if (f.RetFolderName != CB_AppliFolder.Text)
                    {
                        // Renaming refuses an existing target; otherwise the folder is moved
                        // within TableFolder and the combo rebuilt with the new name selected.
                        if (Directory.Exists(TableFolder + "\\" + f.RetFolderName ))
                        {
                            MessageBox.Show("すでに同名のフォルダがあります");
                        }
                        else
                        {
                            Directory.Move(TableFolder + "\\" + CB_AppliFolder.Text, TableFolder + "\\" + f.RetFolderName);
                            SetAppliFolderCombo(f.RetFolderName);
                        }
                    }
                }
                f.Dispose();
                return;
            }
            else if ( BT_MakeAppliFolder.Text == "削除")
            {
                if (MessageBox.Show("このフォルダを削除しますか？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Removes the app folder through CHanyou.DeleteFolder and clears the
                    // selection.
                    CHanyou.DeleteFolder(TableFolder + "\\" + CB_AppliFolder.Text);
                    SetAppliFolderCombo("");
                }
                return;
            }
            // Create or update: MakeApplifolderFm returns a folder name and a class name, and an
            // existing folder is reused only after confirmation.
            MakeApplifolderFm f2 = new MakeApplifolderFm(CB_AppliFolder.Text);
            if (f2.ShowDialog() == DialogResult.OK)
            {
                string foldername = f2.RetFolderName;
                string cname = f2.RetClassName;
                string folderPath = TableFolder + "\\" + foldername;
                if (Directory.Exists(folderPath))
                {
                    if (MessageBox.Show("すでにフォルダがあります。アプリの情報を更新しますか？", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else
                {
                    Directory.CreateDirectory(folderPath); 
                }

                // FileMode.Create replaces any earlier class.txt; the class name is written as one
                // line in code page 932. This file is what marks a subfolder as an app folder for
                // SetAppliFolderCombo and the constructor.
                FileStream fs = File.Open(folderPath + "\\class.txt", FileMode.Create);
                StreamWriter s = new StreamWriter(fs, Encoding.GetEncoding(932));

                s.WriteLine(cname);
                s.Close();
                fs.Close();
                fs.Dispose();
                SetAppliFolderCombo(foldername);
            }
            f2.Dispose();

        }
        /// <summary>
        /// Lists the subfolders of TableFolder that contain class.txt and sets the combo text to f,
        /// which need not be one of them. A null or missing TableFolder leaves items and text
        /// unchanged.
        /// </summary>
        void SetAppliFolderCombo(string f)
        {
            if (TableFolder == null)
            {
                return;
            }
            if (!Directory.Exists(TableFolder))
            {
                return;
            }
            // Cleared before listing so removed or renamed folders drop out.
            CB_AppliFolder.Items.Clear();
            foreach( string folder in Directory.GetDirectories(TableFolder))
            {
                if (File.Exists(folder +"\\class.txt"))
                {
                    string item = CHanyou.GetLastFolderName(folder);
                    CB_AppliFolder.Items.Add(item);
                }
            }
            CB_AppliFolder.Text = f;
        }

        /// <summary>
        /// Polled by MessageTimer. An empty name gives a blank blue message and a create button. A
        /// missing panel folder or missing class.txt gives a red message, which blocks OK. A valid
        /// app folder shows "OK" in blue, and the button text follows the modifier keys held at
        /// this tick, Shift taking precedence over Ctrl.
        /// </summary>
        void SetAppliFolderMessage()
        {
            bool shift = false;
            bool ctrl = false;
            if ((Control.ModifierKeys & Keys.Shift) != 0)
            {
                shift = true;
            }
            if ((Control.ModifierKeys & Keys.Control) != 0)
            {
                ctrl = true;
            }

            if (CB_AppliFolder.Text =="" )
            {
                LB_AppliFolderMessage.ForeColor = Color.Blue;
                LB_AppliFolderMessage.Text = "";
                BT_MakeAppliFolder.Text = "新規作成";
                BT_MakeAppliFolder.Enabled = true;
                return;
            }
            if (!System.IO.Directory.Exists(TableFolder ))
            {
                LB_AppliFolderMessage.ForeColor = Color.Red;
                LB_AppliFolderMessage.Text = "パネルフォルダが未設定です";
                BT_MakeAppliFolder.Enabled = false;
                return;
            }
            if ( !System.IO.File.Exists(TableFolder + "\\" + CB_AppliFolder.Text + "\\class.txt"))
            {
                LB_AppliFolderMessage.ForeColor = Color.Red;
                LB_AppliFolderMessage.Text = CB_AppliFolder.Text + "はありません。";
                BT_MakeAppliFolder.Enabled = true;
                BT_MakeAppliFolder.Text = "新規作成";
                return;
            }
            LB_AppliFolderMessage.ForeColor = Color.Blue;
            LB_AppliFolderMessage.Text = "OK";
            BT_MakeAppliFolder.Enabled = true;
            if ( shift)
            {
                BT_MakeAppliFolder.Text = "名称変更";
                return;
            }
            if ( ctrl)
            {
                BT_MakeAppliFolder.Text = "削除";
                return;
            }
            BT_MakeAppliFolder.Text = "Appliwin変更";
        }

        /// <summary>
        /// Runs every 1000 ms while the form is open; all the work is in SetAppliFolderMessage.
        /// </summary>
        private void MessageTimer_Tick(object sender, EventArgs e)
        {
            SetAppliFolderMessage();
        }

        private void CB_ZoomByAppli_CheckedChanged(object sender, EventArgs e)
        {
            SetPanelSizeControl();
        }

        /// <summary>
        /// Runs once the form is shown: settles the size controls for the preselected kind and fits
        /// the form to its used area. The width is the right edge of GP_PanelSize plus 30 and the
        /// height is the bottom of BT_OK plus 60; with the designer values that is 735 + 490 + 30 =
        /// 1255 by 518 + 52 + 60 = 630 before any scaling.
        /// </summary>
        private void SetHeartyPanelTblFileForm_Shown(object sender, EventArgs e)
        {
            SetPanelSizeControl();
            this.Width = GP_PanelSize.Left + GP_PanelSize.Width + 30;
            this.Height = BT_OK.Top + BT_OK.Height + 60;
        }

        /// <summary>
        /// Disposes the designer container, which holds MessageTimer, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. MessageTimer is created enabled, the three IME radio buttons start
        /// unchecked, and PN_LayoutName and PN_ForWinCtrl are laid out here and hidden afterwards
        /// by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.ED_Folder = new TextBox();
            this.label1 = new Label();
            this.SelectPanelFolder = new Button();
            this.BT_NowFolder = new Button();
            this.BT_NinniFolder = new Button();
            this.PN_Panel = new Panel();
            this.GP_AppliFolder = new GroupBox();
            this.label9 = new Label();
            this.LB_AppliFolderMessage = new Label();
            this.BT_MakeAppliFolder = new Button();
            this.CB_AppliFolder = new ComboBox();
            this.label2 = new Label();
            this.ED_ExportFileName = new TextBox();
            this.label5 = new Label();
            this.PN_PanelKey = new Panel();
            this.label4 = new Label();
            this.ED_PanelKey = new TextBox();
            this.CB_PsnelKind = new ComboBox();
            this.CB_YomiagePanel = new CheckBox();
            this.BT_OK = new Button();
            this.BT_Cancel = new Button();
            this.GP_PanelSize = new GroupBox();
            this.label3 = new Label();
            this.CB_SetSameSize = new CheckBox();
            this.ED_Height = new TextBox();
            this.ED_Width = new TextBox();
            this.label6 = new Label();
            this.CB_ZoomByAppli = new CheckBox();
            this.PN_ForWinCtrl = new Panel();
            this.groupBox1 = new GroupBox();
            this.RD_IME_On = new RadioButton();
            this.RD_IME_Off = new RadioButton();
            this.RD_IME_None = new RadioButton();
            this.PN_LayoutName = new Panel();
            this.label8 = new Label();
            this.ED_LayoutName = new TextBox();
            this.label7 = new Label();
            this.MessageTimer = new Timer(this.components);
            this.PN_Panel.SuspendLayout();
            this.GP_AppliFolder.SuspendLayout();
            this.PN_PanelKey.SuspendLayout();
            this.GP_PanelSize.SuspendLayout();
            this.PN_ForWinCtrl.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.PN_LayoutName.SuspendLayout();
            this.SuspendLayout();
            // 
            // ED_Folder
            // 
            this.ED_Folder.Location = new Point(80, 42);
            this.ED_Folder.Margin = new Padding(5, 4, 5, 4);
            this.ED_Folder.Name = "ED_Folder";
            this.ED_Folder.ReadOnly = true;
            this.ED_Folder.Size = new Size(1039, 25);
            this.ED_Folder.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(58, 20);
            this.label1.Margin = new Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(170, 18);
            this.label1.TabIndex = 2;
            this.label1.Text = "出力するパネルフォルダ";
            // 
            // SelectPanelFolder
            // 
            this.SelectPanelFolder.Location = new Point(347, 80);
            this.SelectPanelFolder.Margin = new Padding(5, 4, 5, 4);
            this.SelectPanelFolder.Name = "SelectPanelFolder";
            this.SelectPanelFolder.Size = new Size(275, 34);
            this.SelectPanelFolder.TabIndex = 3;
            this.SelectPanelFolder.Text = "既存のパネルフォルダを選択";
            this.SelectPanelFolder.UseVisualStyleBackColor = true;
            this.SelectPanelFolder.Click += new EventHandler(this.SelectPanelFolder_Click);
            // 
            // BT_NowFolder
            // 
            this.BT_NowFolder.Location = new Point(62, 80);
            this.BT_NowFolder.Margin = new Padding(5, 4, 5, 4);
            this.BT_NowFolder.Name = "BT_NowFolder";
            this.BT_NowFolder.Size = new Size(275, 34);
            this.BT_NowFolder.TabIndex = 4;
            this.BT_NowFolder.Text = "現在利用中のパネルフォルダ";
            this.BT_NowFolder.UseVisualStyleBackColor = true;
            this.BT_NowFolder.Click += new EventHandler(this.BT_NowFolder_Click);
            // 
            // BT_NinniFolder
            // 
            this.BT_NinniFolder.Location = new Point(695, 80);
            this.BT_NinniFolder.Margin = new Padding(5, 4, 5, 4);
            this.BT_NinniFolder.Name = "BT_NinniFolder";
            this.BT_NinniFolder.Size = new Size(275, 34);
            this.BT_NinniFolder.TabIndex = 5;
            this.BT_NinniFolder.Text = "任意のパネルフォルダを選択";
            this.BT_NinniFolder.UseVisualStyleBackColor = true;
            this.BT_NinniFolder.Click += new EventHandler(this.BT_NinniFolder_Click);
            // 
            // PN_Panel
            // 
            this.PN_Panel.Controls.Add(this.GP_AppliFolder);
            this.PN_Panel.Controls.Add(this.label2);
            this.PN_Panel.Controls.Add(this.ED_ExportFileName);
            this.PN_Panel.Controls.Add(this.label5);
            this.PN_Panel.Controls.Add(this.PN_PanelKey);
            this.PN_Panel.Controls.Add(this.CB_PsnelKind);
            this.PN_Panel.Location = new Point(62, 166);
            this.PN_Panel.Margin = new Padding(5, 4, 5, 4);
            this.PN_Panel.Name = "PN_Panel";
            this.PN_Panel.Size = new Size(663, 186);
            this.PN_Panel.TabIndex = 7;
            // 
            // GP_AppliFolder
            // 
            this.GP_AppliFolder.Controls.Add(this.label9);
            this.GP_AppliFolder.Controls.Add(this.LB_AppliFolderMessage);
            this.GP_AppliFolder.Controls.Add(this.BT_MakeAppliFolder);
            this.GP_AppliFolder.Controls.Add(this.CB_AppliFolder);
            this.GP_AppliFolder.Location = new Point(285, 10);
            this.GP_AppliFolder.Margin = new Padding(5, 4, 5, 4);
            this.GP_AppliFolder.Name = "GP_AppliFolder";
            this.GP_AppliFolder.Padding = new Padding(5, 4, 5, 4);
            this.GP_AppliFolder.Size = new Size(370, 146);
            this.GP_AppliFolder.TabIndex = 9;
            this.GP_AppliFolder.TabStop = false;
            this.GP_AppliFolder.Text = "アプリ別パネルフォルダ";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label9.ForeColor = Color.FromArgb(255, 128, 128);
            this.label9.Location = new Point(20, 33);
            this.label9.Margin = new Padding(5, 0, 5, 0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(172, 17);
            this.label9.TabIndex = 17;
            this.label9.Text = "通常は空白でいいです。";
            // 
            // LB_AppliFolderMessage
            // 
            this.LB_AppliFolderMessage.AutoSize = true;
            this.LB_AppliFolderMessage.Location = new Point(10, 108);
            this.LB_AppliFolderMessage.Margin = new Padding(5, 0, 5, 0);
            this.LB_AppliFolderMessage.Name = "LB_AppliFolderMessage";
            this.LB_AppliFolderMessage.Size = new Size(52, 18);
            this.LB_AppliFolderMessage.TabIndex = 16;
            this.LB_AppliFolderMessage.Text = "label9";
            // 
            // BT_MakeAppliFolder
            // 
            this.BT_MakeAppliFolder.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.BT_MakeAppliFolder.Location = new Point(235, 74);
            this.BT_MakeAppliFolder.Margin = new Padding(5, 4, 5, 4);
            this.BT_MakeAppliFolder.Name = "BT_MakeAppliFolder";
            this.BT_MakeAppliFolder.Size = new Size(130, 40);
            this.BT_MakeAppliFolder.TabIndex = 15;
            this.BT_MakeAppliFolder.Text = "新規作成";
            this.BT_MakeAppliFolder.UseVisualStyleBackColor = true;
            this.BT_MakeAppliFolder.Click += new EventHandler(this.BT_MakeAppliFolder_Click);
            // 
            // CB_AppliFolder
            // 
            this.CB_AppliFolder.FormattingEnabled = true;
            this.CB_AppliFolder.Location = new Point(23, 69);
            this.CB_AppliFolder.Margin = new Padding(5, 4, 5, 4);
            this.CB_AppliFolder.Name = "CB_AppliFolder";
            this.CB_AppliFolder.Size = new Size(199, 26);
            this.CB_AppliFolder.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(18, 124);
            this.label2.Margin = new Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(77, 18);
            this.label2.TabIndex = 8;
            this.label2.Text = "ファイル名";
            // 
            // ED_ExportFileName
            // 
            this.ED_ExportFileName.Location = new Point(18, 148);
            this.ED_ExportFileName.Margin = new Padding(5, 4, 5, 4);
            this.ED_ExportFileName.Name = "ED_ExportFileName";
            this.ED_ExportFileName.ReadOnly = true;
            this.ED_ExportFileName.Size = new Size(231, 25);
            this.ED_ExportFileName.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(5, 15);
            this.label5.Margin = new Padding(5, 0, 5, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(104, 18);
            this.label5.TabIndex = 6;
            this.label5.Text = "パネルの種類";
            // 
            // PN_PanelKey
            // 
            this.PN_PanelKey.Controls.Add(this.label4);
            this.PN_PanelKey.Controls.Add(this.ED_PanelKey);
            this.PN_PanelKey.Location = new Point(18, 72);
            this.PN_PanelKey.Margin = new Padding(5, 4, 5, 4);
            this.PN_PanelKey.Name = "PN_PanelKey";
            this.PN_PanelKey.Size = new Size(198, 40);
            this.PN_PanelKey.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 15);
            this.label4.Margin = new Padding(5, 0, 5, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(83, 18);
            this.label4.TabIndex = 4;
            this.label4.Text = "パネルキー";
            // 
            // ED_PanelKey
            // 
            this.ED_PanelKey.ImeMode = ImeMode.Off;
            this.ED_PanelKey.Location = new Point(123, 4);
            this.ED_PanelKey.Margin = new Padding(5, 4, 5, 4);
            this.ED_PanelKey.Name = "ED_PanelKey";
            this.ED_PanelKey.Size = new Size(57, 25);
            this.ED_PanelKey.TabIndex = 3;
            this.ED_PanelKey.TextChanged += new EventHandler(this.ED_PanelKey_TextChanged);
            // 
            // CB_PsnelKind
            // 
            this.CB_PsnelKind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_PsnelKind.FormattingEnabled = true;
            this.CB_PsnelKind.Location = new Point(23, 38);
            this.CB_PsnelKind.Margin = new Padding(5, 4, 5, 4);
            this.CB_PsnelKind.Name = "CB_PsnelKind";
            this.CB_PsnelKind.Size = new Size(207, 26);
            this.CB_PsnelKind.TabIndex = 4;
            this.CB_PsnelKind.SelectedIndexChanged += new EventHandler(this.CB_PsnelKind_SelectedIndexChanged);
            // 
            // CB_YomiagePanel
            // 
            this.CB_YomiagePanel.AutoSize = true;
            this.CB_YomiagePanel.Location = new Point(58, 399);
            this.CB_YomiagePanel.Margin = new Padding(5, 4, 5, 4);
            this.CB_YomiagePanel.Name = "CB_YomiagePanel";
            this.CB_YomiagePanel.Size = new Size(182, 22);
            this.CB_YomiagePanel.TabIndex = 8;
            this.CB_YomiagePanel.Text = "読み上げパネル対応";
            this.CB_YomiagePanel.UseVisualStyleBackColor = true;
            // 
            // BT_OK
            // 
            this.BT_OK.Location = new Point(350, 518);
            this.BT_OK.Margin = new Padding(5, 4, 5, 4);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new Size(187, 52);
            this.BT_OK.TabIndex = 9;
            this.BT_OK.Text = "OK";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new EventHandler(this.BT_OK_Click);
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new Point(727, 518);
            this.BT_Cancel.Margin = new Padding(5, 4, 5, 4);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new Size(187, 52);
            this.BT_Cancel.TabIndex = 10;
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new EventHandler(this.BT_Cancel_Click);
            // 
            // GP_PanelSize
            // 
            this.GP_PanelSize.Controls.Add(this.label3);
            this.GP_PanelSize.Controls.Add(this.CB_SetSameSize);
            this.GP_PanelSize.Controls.Add(this.ED_Height);
            this.GP_PanelSize.Controls.Add(this.ED_Width);
            this.GP_PanelSize.Controls.Add(this.label6);
            this.GP_PanelSize.Location = new Point(735, 186);
            this.GP_PanelSize.Margin = new Padding(5, 4, 5, 4);
            this.GP_PanelSize.Name = "GP_PanelSize";
            this.GP_PanelSize.Padding = new Padding(5, 4, 5, 4);
            this.GP_PanelSize.Size = new Size(490, 108);
            this.GP_PanelSize.TabIndex = 11;
            this.GP_PanelSize.TabStop = false;
            this.GP_PanelSize.Text = "パネルの大きさ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(47, 72);
            this.label3.Margin = new Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "横幅";
            // 
            // CB_SetSameSize
            // 
            this.CB_SetSameSize.AutoSize = true;
            this.CB_SetSameSize.Location = new Point(47, 22);
            this.CB_SetSameSize.Margin = new Padding(5, 4, 5, 4);
            this.CB_SetSameSize.Name = "CB_SetSameSize";
            this.CB_SetSameSize.Size = new Size(302, 22);
            this.CB_SetSameSize.TabIndex = 9;
            this.CB_SetSameSize.Text = "他のパネルをこれに合わせて拡大縮小";
            this.CB_SetSameSize.TextImageRelation = TextImageRelation.ImageAboveText;
            this.CB_SetSameSize.UseVisualStyleBackColor = true;
            this.CB_SetSameSize.CheckedChanged += new EventHandler(this.CB_SetSameSize_CheckedChanged);
            // 
            // ED_Height
            // 
            this.ED_Height.ImeMode = ImeMode.Off;
            this.ED_Height.Location = new Point(368, 62);
            this.ED_Height.Margin = new Padding(5, 4, 5, 4);
            this.ED_Height.Name = "ED_Height";
            this.ED_Height.Size = new Size(67, 25);
            this.ED_Height.TabIndex = 7;
            // 
            // ED_Width
            // 
            this.ED_Width.ImeMode = ImeMode.Off;
            this.ED_Width.Location = new Point(133, 62);
            this.ED_Width.Margin = new Padding(5, 4, 5, 4);
            this.ED_Width.Name = "ED_Width";
            this.ED_Width.Size = new Size(67, 25);
            this.ED_Width.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(292, 72);
            this.label6.Margin = new Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(38, 18);
            this.label6.TabIndex = 6;
            this.label6.Text = "高さ";
            // 
            // CB_ZoomByAppli
            // 
            this.CB_ZoomByAppli.AutoSize = true;
            this.CB_ZoomByAppli.Location = new Point(743, 152);
            this.CB_ZoomByAppli.Margin = new Padding(5, 4, 5, 4);
            this.CB_ZoomByAppli.Name = "CB_ZoomByAppli";
            this.CB_ZoomByAppli.Size = new Size(174, 22);
            this.CB_ZoomByAppli.TabIndex = 12;
            this.CB_ZoomByAppli.Text = "使用時に拡大縮小";
            this.CB_ZoomByAppli.UseVisualStyleBackColor = true;
            this.CB_ZoomByAppli.CheckedChanged += new EventHandler(this.CB_ZoomByAppli_CheckedChanged);
            // 
            // PN_ForWinCtrl
            // 
            this.PN_ForWinCtrl.Controls.Add(this.groupBox1);
            this.PN_ForWinCtrl.Location = new Point(303, 372);
            this.PN_ForWinCtrl.Margin = new Padding(5, 4, 5, 4);
            this.PN_ForWinCtrl.Name = "PN_ForWinCtrl";
            this.PN_ForWinCtrl.Size = new Size(503, 116);
            this.PN_ForWinCtrl.TabIndex = 13;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.RD_IME_On);
            this.groupBox1.Controls.Add(this.RD_IME_Off);
            this.groupBox1.Controls.Add(this.RD_IME_None);
            this.groupBox1.Location = new Point(5, 27);
            this.groupBox1.Margin = new Padding(5, 4, 5, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(5, 4, 5, 4);
            this.groupBox1.Size = new Size(408, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "パネルが開いたときのIME操作";
            // 
            // RD_IME_On
            // 
            this.RD_IME_On.AutoSize = true;
            this.RD_IME_On.Location = new Point(287, 27);
            this.RD_IME_On.Margin = new Padding(5, 4, 5, 4);
            this.RD_IME_On.Name = "RD_IME_On";
            this.RD_IME_On.Size = new Size(98, 22);
            this.RD_IME_On.TabIndex = 2;
            this.RD_IME_On.TabStop = true;
            this.RD_IME_On.Text = "Onにする";
            this.RD_IME_On.UseVisualStyleBackColor = true;
            // 
            // RD_IME_Off
            // 
            this.RD_IME_Off.AutoSize = true;
            this.RD_IME_Off.Location = new Point(130, 27);
            this.RD_IME_Off.Margin = new Padding(5, 4, 5, 4);
            this.RD_IME_Off.Name = "RD_IME_Off";
            this.RD_IME_Off.Size = new Size(99, 22);
            this.RD_IME_Off.TabIndex = 1;
            this.RD_IME_Off.TabStop = true;
            this.RD_IME_Off.Text = "Offにする";
            this.RD_IME_Off.UseVisualStyleBackColor = true;
            // 
            // RD_IME_None
            // 
            this.RD_IME_None.AutoSize = true;
            this.RD_IME_None.Location = new Point(27, 27);
            this.RD_IME_None.Margin = new Padding(5, 4, 5, 4);
            this.RD_IME_None.Name = "RD_IME_None";
            this.RD_IME_None.Size = new Size(89, 22);
            this.RD_IME_None.TabIndex = 0;
            this.RD_IME_None.TabStop = true;
            this.RD_IME_None.Text = "そのまま";
            this.RD_IME_None.UseVisualStyleBackColor = true;
            // 
            // PN_LayoutName
            // 
            this.PN_LayoutName.Controls.Add(this.label8);
            this.PN_LayoutName.Controls.Add(this.ED_LayoutName);
            this.PN_LayoutName.Controls.Add(this.label7);
            this.PN_LayoutName.Location = new Point(847, 320);
            this.PN_LayoutName.Margin = new Padding(5, 4, 5, 4);
            this.PN_LayoutName.Name = "PN_LayoutName";
            this.PN_LayoutName.Size = new Size(377, 158);
            this.PN_LayoutName.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.label8.Location = new Point(20, 38);
            this.label8.Margin = new Padding(5, 0, 5, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(321, 68);
            this.label8.TabIndex = 2;
            this.label8.Text = "通常は空白でＯＫです。\r\nデフォルトのパネル位置や大きさと変えたいときに\r\n名前をつけておいてください。\r\n例\u3000端に表示\u3000コマンド用\u3000\u3000など";
            // 
            // ED_LayoutName
            // 
            this.ED_LayoutName.Location = new Point(68, 108);
            this.ED_LayoutName.Margin = new Padding(5, 4, 5, 4);
            this.ED_LayoutName.Name = "ED_LayoutName";
            this.ED_LayoutName.Size = new Size(164, 25);
            this.ED_LayoutName.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(22, 15);
            this.label7.Margin = new Padding(5, 0, 5, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(93, 18);
            this.label7.TabIndex = 0;
            this.label7.Text = "レイアウト名";
            // 
            // MessageTimer
            // 
            this.MessageTimer.Enabled = true;
            this.MessageTimer.Interval = 1000;
            this.MessageTimer.Tick += new EventHandler(this.MessageTimer_Tick);
            // 
            // SetHeartyPanelTblFileForm
            // 
            this.AutoScaleDimensions = new SizeF(10F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1253, 582);
            this.Controls.Add(this.PN_LayoutName);
            this.Controls.Add(this.PN_ForWinCtrl);
            this.Controls.Add(this.CB_ZoomByAppli);
            this.Controls.Add(this.GP_PanelSize);
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.CB_YomiagePanel);
            this.Controls.Add(this.PN_Panel);
            this.Controls.Add(this.BT_NinniFolder);
            this.Controls.Add(this.BT_NowFolder);
            this.Controls.Add(this.SelectPanelFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ED_Folder);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetHeartyPanelTblFileForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "出力パネルファイルの設定";
            this.Shown += new EventHandler(this.SetHeartyPanelTblFileForm_Shown);
            this.PN_Panel.ResumeLayout(false);
            this.PN_Panel.PerformLayout();
            this.GP_AppliFolder.ResumeLayout(false);
            this.GP_AppliFolder.PerformLayout();
            this.PN_PanelKey.ResumeLayout(false);
            this.PN_PanelKey.PerformLayout();
            this.GP_PanelSize.ResumeLayout(false);
            this.GP_PanelSize.PerformLayout();
            this.PN_ForWinCtrl.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.PN_LayoutName.ResumeLayout(false);
            this.PN_LayoutName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
