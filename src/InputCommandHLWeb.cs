/*
 * A WinForms user control that edits the command attached to one panel button.
 * SetParamater(ButtonPanel) loads a command into the form: it keeps a snapshot for undo, derives
 * the command kind, shows the matching input sub-panel and fills its fields. Picking another entry
 * in the main combo switches the kind and the visible panel. SetParamaterToData reads the fields
 * back into a CCommand for the current kind. It returns false, often tinting the faulty field
 * salmon, when the input cannot form a command. The Command field is the state both directions
 * share, and it must be set before ShowCommandPanel runs, because that method filters the command
 * list by it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Edits commands of the HL_WEB panel kind. ShowCommandPanel only lists CommandTable rows whose
    /// PanelKind is "HL_WEB".
    /// </summary>
    public class InputCommandHLWeb : InputCommand
    {
        // ボタン情報
        protected E_CommandKind Command;
        /// <summary>
        /// Separate instance that holds a copy of the command as first loaded, so the undo button
        /// can reload it.
        /// </summary>
        CCommand InitPara = new CCommandHLWeb();
        // コマンド入力インターフェイスのパネルリスト
        List<Panel> CommandPanels;

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private ComboBox CB_MainCommand;

        private Panel PN_Moji;
        private Panel PN_Tanbun;
        private Panel PN_Panel;
        private Label label2;
        private TextBox ED_Moji;
        private TextBox ED_Tanbun;
        private ComboBox CB_PsnelKind;
        private TextBox ED_PanelKey;
        private Label label5;
        private Panel PN_PanelKey;
        private Label label4;
        private Panel PN_Command;
        private ComboBox CB_Command;
        private Label LB_Group;
        private Button BT_Dakuten;
        private Button BT_HSpace;
        private Button BT_ZSpace;
        private Label LB_Message;
        private PictureBox Pict_NextPanel;
        private Panel PN_Relay;
        private SetRelayControl CT_Relay;
        private Button BT_Undo;

        private Panel PN_Shift;
        private Panel PN_SiftKeyStatus;
        private CheckBox CB_Win;
        private CheckBox CB_Alt;
        private CheckBox CB_Shift;
        private CheckBox CB_Control;
        private CheckBox CB_ShiftStatus;
        private Label label3;
        private Button BT_CharToDisp;

        // Winキーが入ると値がWになる。Altキーが入ると値がAになる。Controlキーが入ると値がCになる。Shiftキーが入ると値がSになる

        public InputCommandHLWeb()
        {
            // Must run before the list below is built, because the panel fields are created inside
            // it.
            InitializeComponent();

            // コマンドが違うと表示するべきパネルコントロールが違う
            // ここでリスト作っとく
            CommandPanels = new List<Panel>();
            // Only these five panels take part in show/hide switching. PN_Shift is not listed, so
            // ViewShiftStatus alone controls its visibility.
            CommandPanels.Add(PN_Moji);
            CommandPanels.Add(PN_Tanbun);
            CommandPanels.Add(PN_Panel);
            CommandPanels.Add(PN_Command);
            CommandPanels.Add(PN_Relay);

            // パネルコントロールはいったん消しておく
            ShowCommandPanel(null);
        }

        // テキストボックスなどをクリアする
        public override void ClearField()
        {
            // Only the text fields and the relay control are reset. The modifier checkboxes, the
            // combos and Command keep their values.
            ED_Tanbun.Text = "";
            ED_PanelKey.Text = "";
            ED_Moji.Text = "";
            CT_Relay.Clear();
        }

        //------------------------------------------------
        // 画面の値から指定のパネルデータを作り出す
        //------------------------------------------------
        bool SetParamaterToCommandData(CCommand cm)
        {
            // Scans CommandTable in order and stops at the first row that cm accepts for the
            // current kind and whose label equals the chosen CB_Command text. If nothing is chosen
            // or no label matches, cm is left as the caller had it and false is returned.
            bool bRes = false;

            foreach (CCommandTable r in CCommand.CommandTable)
            {
                if (cm.OKCategory(r, Command) == true && r.Label == CB_Command.Text)
                {
                    cm.Command = r.MainCommand;

                    // A zero in the table row means no value, so cm keeps what it already held
                    // (after the caller's Clear, the cleared value).
                    if (r.SubCommand != 0)
                    {
                        cm.SubCommand = r.SubCommand;
                    }

                    if (r.Option != 0)
                    {
                        cm.Option = r.Option;
                    }
                    bRes = true;
                    break;
                }
            }
            return bRes;
        }
        public override bool SetParamaterToData(CCommand cm)
        {
            // Kinds without a branch below, such as PanelPosition, return false with cm left
            // cleared apart from Group.
            bool bRes = false;

            cm.Clear();
            // Only the first character of the group label is kept. The label is filled by
            // SetParamater, so a command must be loaded before it is saved.
            cm.Group = LB_Group.Text[0];

            if (Command == E_CommandKind.Moji)          // 文字
            {
                // Exactly one UTF-16 character is accepted. Empty or longer text falls to the
                // salmon branch.
                if (ED_Moji.Text.Length == 1)
                {
                    // A character whose GetStrByteCount is not 2 is stored as a key press '*' with
                    // the modifier code from the checkboxes as Option. A two-byte character is
                    // stored as '全' and carries no modifier code.
                    if (CHanyou.GetStrByteCount(ED_Moji.Text) != 2)
                    {
                        cm.Command = '*';
                        cm.SubCommand = ED_Moji.Text[0];
                        cm.Option = SetScaKeyData();
                    }
                    else
                    {
                        cm.Command = '全';
                        char ch = ED_Moji.Text[0];
                        // U+3041–U+309F is the Hiragana block, and U+30FC and U+30A0 are the long
                        // vowel mark and the double hyphen. Only these get Option 'T'. Katakana or
                        // kanji keep the Option left by Clear.
                        if (0x3041 <= ch && ch <= 0x309f
                            || ch == 0x30FC || ch == 0x30A0)
                        {
                            cm.Option = 'T';
                        }
                        cm.SubCommand = ED_Moji.Text[0];
                    }
                    bRes = true;
                }
                else
                {
                    ED_Moji.BackColor = Color.Salmon;
                }
            }

            else if (Command == E_CommandKind.None)     // コマンドなし
            {
                cm.Command = '@';
                cm.SubCommand = '_';
                bRes = true;
            }

            else if (Command == E_CommandKind.Relay)    // リレー
            {
                // Command is fixed to 'X'. Only SubCommand and Option are taken from what the
                // relay control builds.
                CCommand relayCommand = CT_Relay.GetCommand();
                cm.Command = 'X';
                cm.SubCommand = relayCommand.SubCommand;
                cm.Option = relayCommand.Option;
                bRes = true;
            }

            else if (Command == E_CommandKind.ChangePanel)  // パネルチェンジ
            {
                // An empty result marks an invalid kind or key. Otherwise its first two characters
                // become Command and SubCommand.
                string str = CCommandHLWeb.GetPanelCommandCode(CB_PsnelKind.Text, ED_PanelKey.Text);

                if (str != "")
                {
                    cm.Command = str[0];
                    cm.SubCommand = str[1];
                    bRes = true;
                }
                else
                {
                    ED_PanelKey.BackColor = Color.Salmon;
                }
            }
            else if (Command == E_CommandKind.SpecialKey)   // 特殊キー
            {
                // The order matters: the table lookup may set Option, and the checkbox modifier
                // code then overwrites it.
                bRes = SetParamaterToCommandData(cm);
                cm.Option = SetScaKeyData();
            }
            else if (Command == E_CommandKind.SCAKey)   // 同時キー
            {
                bRes = SetParamaterToCommandData(cm);
            }
            else if (Command == E_CommandKind.Mouse)    // マウス操作
            {
                bRes = SetParamaterToCommandData(cm);
            }
            else if (Command == E_CommandKind.Tanbun)   // 短文
            {
                // Empty text is refused and tinted salmon.
                if (ED_Tanbun.Text.Length != 0)
                {
                    bool bErr = false;
                    // The ".WAV" suffix check runs on texts longer than four characters, so "a.wav"
                    // is refused and ".wav" alone stays text.
                    if (ED_Tanbun.Text.Length > 4)
                    {
                        if (CHanyou.StrConvFileNameToUpper(ED_Tanbun.Text.Substring(ED_Tanbun.Text.Length - 4)) == ".WAV")
                        {
                            MessageBox.Show("最後に「.wav」は付けられません");
                            bErr = true;
                        }
                    }
                    if (!bErr)
                    {
                        cm.Command = 'B';
                        // Real CRLF pairs are stored as the four literal characters backslash r
                        // backslash n, for example "a\r\nb" becomes a 6-character string.
                        // SetParamater reverses this when loading.
                        cm.StringData = ED_Tanbun.Text.Replace("\r\n", "\\r\\n");
                        bRes = true;
                    }
                    else
                    {
                        ED_Tanbun.BackColor = Color.Salmon;
                    }
                }
                else
                {
                    ED_Tanbun.BackColor = Color.Salmon;
                }
            }
            else if (Command == E_CommandKind.OtherCommand)    // その他
            {
                bRes = SetParamaterToCommandData(cm);
            }
            return bRes;
        }

        /// <summary>
        /// Setting Text on a DropDownList combo selects the item with that text, so
        /// ShowCommandPanel must already have filled CB_Command.Items with the labels.
        /// </summary>
        void SetCommandCombo(CCommand cm)
        {
            CB_Command.Text = cm.GetLabel();
        }
        //------------------------
        // シフトキーコードから、チェック欄の設定
        //------------------------
        private void SetDoujiKeyToForm(char sct)
        {
            // A blank code means no modifier state: only the master checkbox is cleared, and the
            // four key boxes keep their values. Otherwise each box is checked exactly when its
            // letter appears in the code string.
            if (sct != ' ')
            {
                CB_ShiftStatus.Checked = true;
                string wSCT = CData.GetDoujiKeyCode(sct);
                if (wSCT.IndexOf('S') != -1)
                {
                    CB_Shift.Checked = true;
                }
                else
                {
                    CB_Shift.Checked = false;
                }

                if (wSCT.IndexOf('C') != -1)
                {
                    CB_Control.Checked = true;
                }
                else
                {
                    CB_Control.Checked = false;
                }

                if (wSCT.IndexOf('A') != -1)
                {
                    CB_Alt.Checked = true;
                }
                else
                {
                    CB_Alt.Checked = false;
                }

                if (wSCT.IndexOf('W') != -1)
                {
                    CB_Win.Checked = true;
                }
                else
                {
                    CB_Win.Checked = false;
                }
            }
            else
            {
                CB_ShiftStatus.Checked = false;
            }
        }
        // チェック欄の設定からシフトキーコードを計算
        char SetScaKeyData()
        {
            // Maps the checkbox state to one letter. Master unchecked gives ' '. Checked with no
            // keys gives 'N'. Shift alone gives 'S', Shift+Ctrl 'D', Shift+Ctrl+Alt 'Z', Shift+Alt
            // 'T', Ctrl 'C', Ctrl+Alt 'B' and Alt 'A'.
            char resSCC = ' ';

            if (CB_ShiftStatus.Checked == false)
            {
                resSCC = ' ';
            }
            else
            {
                resSCC = 'N';
                if (CB_Shift.Checked == true)
                {
                    resSCC = 'S';
                    if (CB_Control.Checked == true)
                    {
                        resSCC = 'D';
                        if (CB_Alt.Checked == true)
                        {
                            resSCC = 'Z';
                        }
                    }
                    else if (CB_Alt.Checked == true)
                    {
                        resSCC = 'T';
                    }
                }
                else if (CB_Control.Checked == true)
                {
                    resSCC = 'C';
                    if (CB_Alt.Checked == true)
                    {
                        resSCC = 'B';
                    }
                }
                else if (CB_Alt.Checked == true)
                {
                    resSCC = 'A';
                }

                // Win alone turns 'N' into 'W'. Win together with other keys lowercases the
                // letter, for example Shift+Ctrl+Win gives 'd'.
                if (CB_Win.Checked == true)
                {
                    if (resSCC == 'N')
                    {
                        resSCC = 'W';
                    }
                    else
                    {
                        resSCC = (resSCC + "").ToLower()[0];
                    }
                }
            }
            return resSCC;
        }
        //-----------------------------------
        // コマンドをFormに書き出す
        public override void SetParamater(ButtonPanel bp)
        {
            // BPanel is kept for BT_CharToDisp, which writes the display string back to this
            // button.
            BPanel = bp;
            SetParamater(bp.ButtonInfo.Command);
        }
        void SetParamater(CCommand cm)
        {
            // Cleared first because SetDoujiKeyToForm runs only for some kinds, and with a blank
            // code it leaves these boxes untouched.
            CB_Shift.Checked = false;
            CB_Control.Checked = false;
            CB_Alt.Checked = false;
            CB_Win.Checked = false;

            // 初期値保存
            if (InitPara != cm)
            {
                // Undo passes InitPara itself back in, and the check keeps it from being copied
                // onto itself, so the snapshot keeps its first value.
                InitPara.Set(cm);
            }

            // Must be set before ShowCommandPanel, which uses Command to choose the rows listed in
            // CB_Command.
            Command = cm.GetCommandKind();

            LB_Group.Text = cm.Group + "";

            if (Command == E_CommandKind.Moji)          // 文字
            {
                ShowCommandPanel(PN_Moji);
                ED_Moji.Text = cm.SubCommand + "";
                ED_Moji.BackColor = Color.White;
                // Both branches select the same main entry. Only a single-byte character also
                // loads the modifier state from Option.
                if (CHanyou.GetStrByteCount(cm.SubCommand + "") == 1)
                {
                    CB_MainCommand.Text = "１文字";
                    SetDoujiKeyToForm(cm.Option);
                }
                else
                {
                    CB_MainCommand.Text = "１文字";
                }
            }
            else if (Command == E_CommandKind.Tanbun)   // 短文
            {
                ShowCommandPanel(PN_Tanbun);
                // Reverses the escaping done in SetParamaterToData, turning literal backslash r
                // backslash n back into line breaks for the multiline box.
                ED_Tanbun.Text = cm.StringData.Replace("\\r\\n", "\r\n");
                ED_Tanbun.BackColor = Color.White;
                CB_MainCommand.Text = "短文";
            }

            else if (Command == E_CommandKind.SpecialKey)   // 特殊キー
            {
                ShowCommandPanel(PN_Command);
                // Assigning the main combo text can raise its SelectedIndexChanged handler, which
                // rebuilds CB_Command's items. SetCommandCombo therefore comes after it.
                CB_MainCommand.Text = "特殊キー";
                SetCommandCombo(cm);
                SetDoujiKeyToForm(cm.Option);
            }
            else if (Command == E_CommandKind.SCAKey)   // 同時キー
            {
                ShowCommandPanel(PN_Command);
                CB_MainCommand.Text = "同時キー";
                SetCommandCombo(cm);
            }
            else if (Command == E_CommandKind.Relay)   // リレー
            {
                ShowCommandPanel(PN_Relay);
                CB_MainCommand.Text = "リレー";
                CT_Relay.SetCommand(cm);
            }
            else if (Command == E_CommandKind.Mouse)    // マウス操作
            {
                ShowCommandPanel(PN_Command);
                CB_MainCommand.Text = "マウス操作";
                SetCommandCombo(cm);
            }
            else if (Command == E_CommandKind.OtherCommand)  // その他
            {
                ShowCommandPanel(PN_Command);
                CB_MainCommand.Text = "その他";
                SetCommandCombo(cm);
            }
            else if (Command == E_CommandKind.ChangePanel)    // パネルチェンジ
            {
                CB_MainCommand.Text = "パネルチェンジ";
                ShowCommandPanel(PN_Panel);
                // Runs after PN_Panel is shown, so the panel-key sub-panel's visibility set there
                // is not undone.
                SetChangePanelDataToForm(cm);
            }
            else if (Command == E_CommandKind.None)    // コマンドなし
            {
                ShowCommandPanel(null);
                CB_MainCommand.Text = "コマンド無し";
            }

            else
            {
                // Unrecognised kinds hide every command panel and leave the main combo unchanged.
                ShowCommandPanel(null);
            }

            // Runs last because it reads the main combo text and ED_Moji that the branches above
            // have just set.
            ViewShiftStatus();
        }
        void SetChangePanelDataToForm(CCommand cm)
        {
            // 'G' with SubCommand '*' is shown as the previous panel. Any other 'G' is a user
            // panel whose key is SubCommand. 'P' maps K, M, m, C, N and T to the fixed kinds.
            // Other letters leave the kind combo unchanged.
            bool bUsr = false;

            // ユーザーパネルへの移動コマンドなら？
            if (cm.Command == 'G')
            {
                bUsr = false;
                // Assigning this text can raise CB_PsnelKind's handler, which toggles PN_PanelKey
                // and refreshes the preview before the key is filled in.
                CB_PsnelKind.Text = cm.SubCommand == '*' ? "直前のパネル" : "ユーザーパネル";
                if (CB_PsnelKind.Text == "ユーザーパネル")
                {
                    bUsr = true;
                }

                if (bUsr == true)
                {
                    PN_PanelKey.Visible = true;
                    ED_PanelKey.Text = cm.SubCommand + "";
                    ED_PanelKey.BackColor = Color.White;
                }
                else
                {
                    PN_PanelKey.Visible = false;
                    ED_PanelKey.Text = "";
                }
            }
            else if (cm.Command == 'P')
            {
                if (cm.SubCommand == 'K')
                {
                    CB_PsnelKind.Text = "キーボード";
                }
                else if (cm.SubCommand == 'M')
                {
                    CB_PsnelKind.Text = "マウス";
                }
                else if (cm.SubCommand == 'm')
                {
                    CB_PsnelKind.Text = "マウスカーソル";
                }
                else if (cm.SubCommand == 'C')
                {
                    CB_PsnelKind.Text = "TopMini";
                }
                else if (cm.SubCommand == 'N')
                {
                    CB_PsnelKind.Text = "直接入力";
                }
                else if (cm.SubCommand == 'T')
                {
                    CB_PsnelKind.Text = "Top";
                }
                bUsr = false;

            }

            // For 'P' codes bUsr is false here, so the key box is hidden and emptied. Emptying it
            // raises ED_PanelKey_TextChanged, which refreshes the preview again.
            if (bUsr == true)
            {
                PN_PanelKey.Visible = true;
                ED_PanelKey.Text = cm.SubCommand + "";
                ED_PanelKey.BackColor = Color.White;
            }
            else
            {
                PN_PanelKey.Visible = false;
                ED_PanelKey.Text = "";
            }

        }
        //---------------
        // 同時押しキー設定欄の表示切り替え
        private void ViewShiftStatus()
        {
            // The modifier panel appears for special keys, and for a single character whose byte
            // count is 1. Full-width characters take no modifiers.
            bool IsView = false;

            if (CB_MainCommand.Text == "特殊キー")
            {
                IsView = true;
            }
            else if (CB_MainCommand.Text == "１文字")
            {
                if (CHanyou.GetStrByteCount(ED_Moji.Text) == 1)
                {
                    IsView = true;
                }
            }
            // 表示条件に合わせて表示
            PN_Shift.Visible = IsView;

            // 表示条件に合わせてコントロールの表示位置を調整
            if (IsView == true)
            {
                // Uses CB_Command.Left as it stands, which is measured inside PN_Command, not
                // inside this control.
                PN_Shift.Left = CB_Command.Left;
                if (PN_Moji.Visible == true)
                {
                    // With PN_Moji placed at top 50 and 72 high, the modifier panel starts at 122.
                    // Otherwise it starts at 50 + 20 = 70, just under the command combo.
                    PN_Shift.Top = PN_Moji.Top + PN_Moji.Height;
                }
                else {
                    PN_Shift.Top = PN_Command.Top + CB_Command.Height;
                }


                // The key checkboxes follow the master checkbox. When the whole panel is hidden,
                // this inner state is left as it was.
                if (CB_ShiftStatus.Checked == true)
                {
                    PN_SiftKeyStatus.Visible = true;
                }
                else
                {
                    PN_SiftKeyStatus.Visible = false;
                }
            }
        }

        //--------
        // コマンドの入力グループ切り替え
        private void CB_MainCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_MainCommand.Text == "コマンド無し")
            {
                ShowCommandPanel(null);
                Command = E_CommandKind.None;
            }
            else if (CB_MainCommand.Text == "１文字")
            {
                ShowCommandPanel(PN_Moji);
                Command = E_CommandKind.Moji;
            }
            else if (CB_MainCommand.Text == "特殊キー")
            {
                // For kinds using PN_Command, Command is set before ShowCommandPanel so the list
                // is filtered for the new kind. The other branches may set it afterwards because
                // their panels do not read it.
                Command = E_CommandKind.SpecialKey;
                ShowCommandPanel(PN_Command);
            }
            else if (CB_MainCommand.Text == "同時キー")
            {
                Command = E_CommandKind.SCAKey;
                ShowCommandPanel(PN_Command);
            }
            else if (CB_MainCommand.Text == "マウス操作")
            {
                Command = E_CommandKind.Mouse;
                ShowCommandPanel(PN_Command);
            }
            else if (CB_MainCommand.Text == "その他")
            {
                Command = E_CommandKind.OtherCommand;
                ShowCommandPanel(PN_Command);
            }
            else if (CB_MainCommand.Text == "リレー")
            {
                Command = E_CommandKind.Relay;
                ShowCommandPanel(PN_Relay);
            }
            else if (CB_MainCommand.Text == "短文")
            {
                ShowCommandPanel(PN_Tanbun);
                Command = E_CommandKind.Tanbun;
            }
            else if (CB_MainCommand.Text == "パネルチェンジ")
            {
                ShowCommandPanel(PN_Panel);
                Command = E_CommandKind.ChangePanel;
                // Refreshes the destination preview for whatever kind and key the panel fields
                // already hold.
                ShowNextPanel();
            }
            else if (CB_MainCommand.Text == "パネル位置")
            {
                Command = E_CommandKind.PanelPosition;
                ShowCommandPanel(PN_Command);
            }

            ViewShiftStatus();
        }
        /// <summary>
        /// Shows the given panel at (5, 50) and hides the other listed panels. Passing null hides
        /// them all.
        /// </summary>
        void ShowCommandPanel(Panel pn)
        {
            foreach (Panel p in CommandPanels)
            {
                if (p == pn)
                {
                    p.Visible = true;
                    p.Left = 5;
                    p.Top = 50;
                }
                else
                {
                    p.Visible = false;
                }
            }

            if (pn == PN_Command)
            {
                CB_Command.Items.Clear();
                foreach (CCommandTable ct in CCommand.CommandTable)
                {
                    if (ct.PanelKind == "HL_WEB")
                    {
                        if (ct.CommandCategory == "C" && Command == E_CommandKind.OtherCommand)
                        {
                            CB_Command.Items.Add(ct.Label);
                        }
                        else if (ct.CommandCategory == "K" && Command == E_CommandKind.SpecialKey)
                        {
                            CB_Command.Items.Add(ct.Label);
                        }
                        else if (ct.CommandCategory == "k" && Command == E_CommandKind.SCAKey)
                        {
                            CB_Command.Items.Add(ct.Label);
                        }
                        else if (ct.CommandCategory == "M" && Command == E_CommandKind.Mouse)
                        {
                            CB_Command.Items.Add(ct.Label);
                        }
                        else if (ct.CommandCategory == "I" && Command == E_CommandKind.PanelPosition)
                        {
                            CB_Command.Items.Add(ct.Label);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Live hint only. The real check happens again in SetParamaterToData.
        /// </summary>
        private void ED_Tanbun_TextChanged(object sender, EventArgs e)
        {
            if (ED_Tanbun.Text.Length == 0)
            {
                ED_Tanbun.BackColor = Color.Salmon;
            }
            else
            {
                ED_Tanbun.BackColor = Color.White;
            }
        }

        private void ED_Moji_TextChanged(object sender, EventArgs e)
        {
            // Any length other than one is tinted salmon. In that case the quick-pick buttons keep
            // their previous colours.
            if (ED_Moji.Text.Length != 1)
            {
                ED_Moji.BackColor = Color.Salmon;
            }
            else
            {
                ED_Moji.BackColor = Color.White;

                // All three quick-pick buttons are reset first, so only the one matching the
                // current character is highlighted light blue.
                BT_ZSpace.BackColor = Color.LightGray;
                BT_HSpace.BackColor = Color.LightGray;
                BT_Dakuten.BackColor = Color.LightGray;
                if (ED_Moji.Text == "　")
                {
                    BT_ZSpace.BackColor = Color.LightBlue;
                }
                if (ED_Moji.Text == " ")
                {
                    BT_HSpace.BackColor = Color.LightBlue;
                }
                if (ED_Moji.Text == "゛")
                {
                    BT_Dakuten.BackColor = Color.LightBlue;
                }
            }

            // Changing the character can change its byte count, which decides whether the modifier
            // panel is shown.
            ViewShiftStatus();
        }

        #region PageChange
        private void CB_PsnelKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A key is needed only for user panels. The other kinds have fixed destinations.
            if (CB_PsnelKind.Text == "ユーザーパネル")
            {
                PN_PanelKey.Visible = true;
            }
            else
            {
                PN_PanelKey.Visible = false;
            }
            ShowNextPanel();
        }
        #endregion

        private void ED_PanelKey_TextChanged(object sender, EventArgs e)
        {
            // Any text whose byte count is not 1, including empty text, is marked invalid. Valid
            // text is uppercased in place, which raises this handler again.
            if (CHanyou.GetStrByteCount(ED_PanelKey.Text) != 1)
            {
                ED_PanelKey.BackColor = Color.Salmon;
            }
            else
            {
                ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(ED_PanelKey.Text);
                ED_PanelKey.BackColor = Color.White;
            }
            ShowNextPanel();
        }
        void ShowNextPanel()
        {
            // An empty name or "*" means there is no file to preview. Otherwise the ".tbl" file
            // with that name is rendered through GetPanelImage.
            string wFileName = CCommandHLWeb.GetPanelFileName(CB_PsnelKind.Text, ED_PanelKey.Text);
            if (wFileName != "" && wFileName != "*")
            {
                Pict_NextPanel.Image = GetPanelImage(wFileName + ".tbl", 1);
                LB_Message.Text = "移動先パネルイメージ";
            }
            else
            {
                Pict_NextPanel.Image = null;
                LB_Message.Text = "移動先パネル未作成";
            }
        }

        private void ED_PanelKey_Validated(object sender, EventArgs e)
        {
            // Normalises the key to upper case again when focus leaves the box.
            if(CHanyou.GetStrByteCount(ED_PanelKey.Text)==1)
            {
                ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(ED_PanelKey.Text);
            }
        }

        private void BT_Dakuten_Click(object sender, EventArgs e)
        {
            // Assigning the text raises ED_Moji_TextChanged, which highlights this button and
            // updates the modifier panel.
            ED_Moji.Text = "゛";
        }

        private void BT_HSpace_Click(object sender, EventArgs e)
        {
            ED_Moji.Text = " ";
        }

        private void BT_ZSpace_Click(object sender, EventArgs e)
        {
            ED_Moji.Text = "　";
        }

        private void BT_Undo_Click(object sender, EventArgs e)
        {
            // Asks first, then reloads the snapshot taken when the button was loaded. BPanel is
            // left as it is.
            if (MessageBox.Show("最初に戻しますか", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                SetParamater(InitPara);
            }
        }


        private void CB_ShiftStatus_CheckedChanged(object sender, EventArgs e)
        {
            ViewShiftStatus();
        }

        private void ED_Moji_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Uppercases single-byte input, in line with the on-form hint that half-width input
            // names a key and capitals come from the Shift checkbox.
            if (CHanyou.GetStrByteCount(ED_Moji.Text) == 1)
            {
                ED_Moji.Text = ED_Moji.Text.ToUpper();
            }
        }

        private void BT_CharToDisp_Click(object sender, EventArgs e)
        {
            // Copies the single character into the button's first display string. Then it posts
            // window message 1731 with wParam 1 to WindowHandle. PostMessage queues the message
            // and returns without waiting.
            if (ED_Moji.Text.Length == 1)
            {
                BPanel.ButtonInfo.DisplayString1 = ED_Moji.Text;
                NativeMethods.PostMessage(WindowHandle, 1731u, (IntPtr)1, IntPtr.Zero);
            }

        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only owned components are disposed here. The base class handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.PN_Shift = new System.Windows.Forms.Panel();
            this.PN_SiftKeyStatus = new System.Windows.Forms.Panel();
            this.CB_Win = new System.Windows.Forms.CheckBox();
            this.CB_Alt = new System.Windows.Forms.CheckBox();
            this.CB_Shift = new System.Windows.Forms.CheckBox();
            this.CB_Control = new System.Windows.Forms.CheckBox();
            this.CB_ShiftStatus = new System.Windows.Forms.CheckBox();
            this.BT_Undo = new System.Windows.Forms.Button();
            this.PN_Relay = new System.Windows.Forms.Panel();
            this.CT_Relay = new PanelMaker.SetRelayControl();
            this.LB_Group = new System.Windows.Forms.Label();
            this.PN_Command = new System.Windows.Forms.Panel();
            this.CB_Command = new System.Windows.Forms.ComboBox();
            this.PN_Tanbun = new System.Windows.Forms.Panel();
            this.ED_Tanbun = new System.Windows.Forms.TextBox();
            this.PN_Panel = new System.Windows.Forms.Panel();
            this.LB_Message = new System.Windows.Forms.Label();
            this.Pict_NextPanel = new System.Windows.Forms.PictureBox();
            this.label5 = new System.Windows.Forms.Label();
            this.PN_PanelKey = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.ED_PanelKey = new System.Windows.Forms.TextBox();
            this.CB_PsnelKind = new System.Windows.Forms.ComboBox();
            this.PN_Moji = new System.Windows.Forms.Panel();
            this.BT_CharToDisp = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.BT_Dakuten = new System.Windows.Forms.Button();
            this.BT_HSpace = new System.Windows.Forms.Button();
            this.BT_ZSpace = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.ED_Moji = new System.Windows.Forms.TextBox();
            this.CB_MainCommand = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.PN_Shift.SuspendLayout();
            this.PN_SiftKeyStatus.SuspendLayout();
            this.PN_Relay.SuspendLayout();
            this.PN_Command.SuspendLayout();
            this.PN_Tanbun.SuspendLayout();
            this.PN_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pict_NextPanel)).BeginInit();
            this.PN_PanelKey.SuspendLayout();
            this.PN_Moji.SuspendLayout();
            this.SuspendLayout();
            // 
            // PN_Shift
            // 
            this.PN_Shift.Controls.Add(this.PN_SiftKeyStatus);
            this.PN_Shift.Controls.Add(this.CB_ShiftStatus);
            this.PN_Shift.Location = new System.Drawing.Point(50, 416);
            this.PN_Shift.Name = "PN_Shift";
            this.PN_Shift.Size = new System.Drawing.Size(310, 92);
            this.PN_Shift.TabIndex = 16;
            // 
            // PN_SiftKeyStatus
            // 
            this.PN_SiftKeyStatus.Controls.Add(this.CB_Win);
            this.PN_SiftKeyStatus.Controls.Add(this.CB_Alt);
            this.PN_SiftKeyStatus.Controls.Add(this.CB_Shift);
            this.PN_SiftKeyStatus.Controls.Add(this.CB_Control);
            this.PN_SiftKeyStatus.Location = new System.Drawing.Point(13, 31);
            this.PN_SiftKeyStatus.Name = "PN_SiftKeyStatus";
            this.PN_SiftKeyStatus.Size = new System.Drawing.Size(264, 60);
            this.PN_SiftKeyStatus.TabIndex = 1;
            // 
            // CB_Win
            // 
            this.CB_Win.AutoSize = true;
            this.CB_Win.Location = new System.Drawing.Point(145, 28);
            this.CB_Win.Name = "CB_Win";
            this.CB_Win.Size = new System.Drawing.Size(42, 16);
            this.CB_Win.TabIndex = 3;
            this.CB_Win.Text = "Win";
            this.CB_Win.UseVisualStyleBackColor = true;
            // 
            // CB_Alt
            // 
            this.CB_Alt.AutoSize = true;
            this.CB_Alt.Location = new System.Drawing.Point(42, 28);
            this.CB_Alt.Name = "CB_Alt";
            this.CB_Alt.Size = new System.Drawing.Size(39, 16);
            this.CB_Alt.TabIndex = 2;
            this.CB_Alt.Text = "Alt";
            this.CB_Alt.UseVisualStyleBackColor = true;
            // 
            // CB_Shift
            // 
            this.CB_Shift.AutoSize = true;
            this.CB_Shift.Location = new System.Drawing.Point(42, 6);
            this.CB_Shift.Name = "CB_Shift";
            this.CB_Shift.Size = new System.Drawing.Size(48, 16);
            this.CB_Shift.TabIndex = 0;
            this.CB_Shift.Text = "Shift";
            this.CB_Shift.UseVisualStyleBackColor = true;
            // 
            // CB_Control
            // 
            this.CB_Control.AutoSize = true;
            this.CB_Control.Location = new System.Drawing.Point(145, 6);
            this.CB_Control.Name = "CB_Control";
            this.CB_Control.Size = new System.Drawing.Size(61, 16);
            this.CB_Control.TabIndex = 1;
            this.CB_Control.Text = "Control";
            this.CB_Control.UseVisualStyleBackColor = true;
            // 
            // CB_ShiftStatus
            // 
            this.CB_ShiftStatus.AutoSize = true;
            this.CB_ShiftStatus.Location = new System.Drawing.Point(16, 10);
            this.CB_ShiftStatus.Name = "CB_ShiftStatus";
            this.CB_ShiftStatus.Size = new System.Drawing.Size(138, 16);
            this.CB_ShiftStatus.TabIndex = 0;
            this.CB_ShiftStatus.Text = "Shiftキー等の状態指定";
            this.CB_ShiftStatus.UseVisualStyleBackColor = true;
            this.CB_ShiftStatus.CheckedChanged += new System.EventHandler(this.CB_ShiftStatus_CheckedChanged);
            // 
            // BT_Undo
            // 
            this.BT_Undo.Location = new System.Drawing.Point(156, 3);
            this.BT_Undo.Name = "BT_Undo";
            this.BT_Undo.Size = new System.Drawing.Size(69, 25);
            this.BT_Undo.TabIndex = 15;
            this.BT_Undo.Text = "やり直し";
            this.BT_Undo.UseVisualStyleBackColor = true;
            this.BT_Undo.Click += new System.EventHandler(this.BT_Undo_Click);
            // 
            // PN_Relay
            // 
            this.PN_Relay.Controls.Add(this.CT_Relay);
            this.PN_Relay.Location = new System.Drawing.Point(595, 152);
            this.PN_Relay.Name = "PN_Relay";
            this.PN_Relay.Size = new System.Drawing.Size(312, 151);
            this.PN_Relay.TabIndex = 11;
            // 
            // CT_Relay
            // 
            this.CT_Relay.Location = new System.Drawing.Point(15, 14);
            this.CT_Relay.Name = "CT_Relay";
            this.CT_Relay.Size = new System.Drawing.Size(287, 121);
            this.CT_Relay.TabIndex = 0;
            // 
            // LB_Group
            // 
            this.LB_Group.AutoSize = true;
            this.LB_Group.Location = new System.Drawing.Point(294, 9);
            this.LB_Group.Name = "LB_Group";
            this.LB_Group.Size = new System.Drawing.Size(35, 12);
            this.LB_Group.TabIndex = 9;
            this.LB_Group.Text = "label6";
            // 
            // PN_Command
            // 
            this.PN_Command.Controls.Add(this.CB_Command);
            this.PN_Command.Location = new System.Drawing.Point(17, 255);
            this.PN_Command.Name = "PN_Command";
            this.PN_Command.Size = new System.Drawing.Size(140, 39);
            this.PN_Command.TabIndex = 5;
            // 
            // CB_Command
            // 
            this.CB_Command.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Command.FormattingEnabled = true;
            this.CB_Command.Location = new System.Drawing.Point(4, 0);
            this.CB_Command.Name = "CB_Command";
            this.CB_Command.Size = new System.Drawing.Size(122, 20);
            this.CB_Command.TabIndex = 0;
            // 
            // PN_Tanbun
            // 
            this.PN_Tanbun.Controls.Add(this.ED_Tanbun);
            this.PN_Tanbun.Location = new System.Drawing.Point(334, 230);
            this.PN_Tanbun.Name = "PN_Tanbun";
            this.PN_Tanbun.Size = new System.Drawing.Size(270, 57);
            this.PN_Tanbun.TabIndex = 3;
            // 
            // ED_Tanbun
            // 
            this.ED_Tanbun.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.ED_Tanbun.Location = new System.Drawing.Point(0, 3);
            this.ED_Tanbun.Multiline = true;
            this.ED_Tanbun.Name = "ED_Tanbun";
            this.ED_Tanbun.Size = new System.Drawing.Size(270, 42);
            this.ED_Tanbun.TabIndex = 9;
            this.ED_Tanbun.TextChanged += new System.EventHandler(this.ED_Tanbun_TextChanged);
            // 
            // PN_Panel
            // 
            this.PN_Panel.Controls.Add(this.LB_Message);
            this.PN_Panel.Controls.Add(this.Pict_NextPanel);
            this.PN_Panel.Controls.Add(this.label5);
            this.PN_Panel.Controls.Add(this.PN_PanelKey);
            this.PN_Panel.Controls.Add(this.CB_PsnelKind);
            this.PN_Panel.Location = new System.Drawing.Point(380, 24);
            this.PN_Panel.Name = "PN_Panel";
            this.PN_Panel.Size = new System.Drawing.Size(278, 106);
            this.PN_Panel.TabIndex = 6;
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.Location = new System.Drawing.Point(166, 9);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(35, 12);
            this.LB_Message.TabIndex = 8;
            this.LB_Message.Text = "label6";
            // 
            // Pict_NextPanel
            // 
            this.Pict_NextPanel.Location = new System.Drawing.Point(152, 25);
            this.Pict_NextPanel.Name = "Pict_NextPanel";
            this.Pict_NextPanel.Size = new System.Drawing.Size(119, 73);
            this.Pict_NextPanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Pict_NextPanel.TabIndex = 7;
            this.Pict_NextPanel.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "パネルの種類";
            // 
            // PN_PanelKey
            // 
            this.PN_PanelKey.Controls.Add(this.label4);
            this.PN_PanelKey.Controls.Add(this.ED_PanelKey);
            this.PN_PanelKey.Location = new System.Drawing.Point(11, 48);
            this.PN_PanelKey.Name = "PN_PanelKey";
            this.PN_PanelKey.Size = new System.Drawing.Size(119, 27);
            this.PN_PanelKey.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 10);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "パネルキー";
            // 
            // ED_PanelKey
            // 
            this.ED_PanelKey.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ED_PanelKey.Location = new System.Drawing.Point(74, 3);
            this.ED_PanelKey.Name = "ED_PanelKey";
            this.ED_PanelKey.Size = new System.Drawing.Size(36, 19);
            this.ED_PanelKey.TabIndex = 3;
            this.ED_PanelKey.TextChanged += new System.EventHandler(this.ED_PanelKey_TextChanged);
            this.ED_PanelKey.Validated += new System.EventHandler(this.ED_PanelKey_Validated);
            // 
            // CB_PsnelKind
            // 
            this.CB_PsnelKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_PsnelKind.FormattingEnabled = true;
            this.CB_PsnelKind.Items.AddRange(new object[] {
            "Top",
            "TopMini",
            "キーボード",
            "マウス",
            "マウスカーソル",
            "直接入力",
            "ユーザーパネル",
            "直前のパネル"});
            this.CB_PsnelKind.Location = new System.Drawing.Point(14, 25);
            this.CB_PsnelKind.Name = "CB_PsnelKind";
            this.CB_PsnelKind.Size = new System.Drawing.Size(126, 20);
            this.CB_PsnelKind.TabIndex = 4;
            this.CB_PsnelKind.SelectedIndexChanged += new System.EventHandler(this.CB_PsnelKind_SelectedIndexChanged);
            // 
            // PN_Moji
            // 
            this.PN_Moji.Controls.Add(this.BT_CharToDisp);
            this.PN_Moji.Controls.Add(this.label3);
            this.PN_Moji.Controls.Add(this.BT_Dakuten);
            this.PN_Moji.Controls.Add(this.BT_HSpace);
            this.PN_Moji.Controls.Add(this.BT_ZSpace);
            this.PN_Moji.Controls.Add(this.label2);
            this.PN_Moji.Controls.Add(this.ED_Moji);
            this.PN_Moji.Location = new System.Drawing.Point(373, 340);
            this.PN_Moji.Name = "PN_Moji";
            this.PN_Moji.Size = new System.Drawing.Size(322, 72);
            this.PN_Moji.TabIndex = 2;
            // 
            // BT_CharToDisp
            // 
            this.BT_CharToDisp.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BT_CharToDisp.Location = new System.Drawing.Point(72, 27);
            this.BT_CharToDisp.Name = "BT_CharToDisp";
            this.BT_CharToDisp.Size = new System.Drawing.Size(38, 19);
            this.BT_CharToDisp.TabIndex = 7;
            this.BT_CharToDisp.Text = "表示";
            this.BT_CharToDisp.UseVisualStyleBackColor = true;
            this.BT_CharToDisp.Click += new System.EventHandler(this.BT_CharToDisp_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label3.Location = new System.Drawing.Point(26, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(269, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "半角はキーボードのキーを指定。大文字はShiftにチェック";
            // 
            // BT_Dakuten
            // 
            this.BT_Dakuten.Location = new System.Drawing.Point(237, 10);
            this.BT_Dakuten.Name = "BT_Dakuten";
            this.BT_Dakuten.Size = new System.Drawing.Size(62, 39);
            this.BT_Dakuten.TabIndex = 4;
            this.BT_Dakuten.TabStop = false;
            this.BT_Dakuten.Text = "濁点";
            this.BT_Dakuten.UseVisualStyleBackColor = true;
            this.BT_Dakuten.Click += new System.EventHandler(this.BT_Dakuten_Click);
            // 
            // BT_HSpace
            // 
            this.BT_HSpace.Location = new System.Drawing.Point(178, 10);
            this.BT_HSpace.Name = "BT_HSpace";
            this.BT_HSpace.Size = new System.Drawing.Size(62, 39);
            this.BT_HSpace.TabIndex = 3;
            this.BT_HSpace.TabStop = false;
            this.BT_HSpace.Text = "半角スペース";
            this.BT_HSpace.UseVisualStyleBackColor = true;
            this.BT_HSpace.Click += new System.EventHandler(this.BT_HSpace_Click);
            // 
            // BT_ZSpace
            // 
            this.BT_ZSpace.Location = new System.Drawing.Point(116, 10);
            this.BT_ZSpace.Name = "BT_ZSpace";
            this.BT_ZSpace.Size = new System.Drawing.Size(62, 39);
            this.BT_ZSpace.TabIndex = 2;
            this.BT_ZSpace.TabStop = false;
            this.BT_ZSpace.Text = "全角スペース";
            this.BT_ZSpace.UseVisualStyleBackColor = true;
            this.BT_ZSpace.Click += new System.EventHandler(this.BT_ZSpace_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "入力文字";
            // 
            // ED_Moji
            // 
            this.ED_Moji.Location = new System.Drawing.Point(28, 30);
            this.ED_Moji.Name = "ED_Moji";
            this.ED_Moji.Size = new System.Drawing.Size(36, 19);
            this.ED_Moji.TabIndex = 0;
            this.ED_Moji.TextChanged += new System.EventHandler(this.ED_Moji_TextChanged);
            this.ED_Moji.Validating += new System.ComponentModel.CancelEventHandler(this.ED_Moji_Validating);
            // 
            // CB_MainCommand
            // 
            this.CB_MainCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_MainCommand.FormattingEnabled = true;
            this.CB_MainCommand.Items.AddRange(new object[] {
            "コマンド無し",
            "１文字",
            "特殊キー",
            "短文",
            "マウス操作",
            "パネルチェンジ",
            "リレー",
            "その他",
            "同時キー"});
            this.CB_MainCommand.Location = new System.Drawing.Point(12, 24);
            this.CB_MainCommand.Name = "CB_MainCommand";
            this.CB_MainCommand.Size = new System.Drawing.Size(121, 20);
            this.CB_MainCommand.TabIndex = 1;
            this.CB_MainCommand.SelectedIndexChanged += new System.EventHandler(this.CB_MainCommand_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "コマンドの設定";
            // 
            // InputCommandHLWeb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PN_Shift);
            this.Controls.Add(this.BT_Undo);
            this.Controls.Add(this.PN_Relay);
            this.Controls.Add(this.LB_Group);
            this.Controls.Add(this.PN_Command);
            this.Controls.Add(this.PN_Tanbun);
            this.Controls.Add(this.PN_Panel);
            this.Controls.Add(this.PN_Moji);
            this.Controls.Add(this.CB_MainCommand);
            this.Controls.Add(this.label1);
            this.Name = "InputCommandHLWeb";
            this.Size = new System.Drawing.Size(761, 588);
            this.PN_Shift.ResumeLayout(false);
            this.PN_Shift.PerformLayout();
            this.PN_SiftKeyStatus.ResumeLayout(false);
            this.PN_SiftKeyStatus.PerformLayout();
            this.PN_Relay.ResumeLayout(false);
            this.PN_Command.ResumeLayout(false);
            this.PN_Tanbun.ResumeLayout(false);
            this.PN_Tanbun.PerformLayout();
            this.PN_Panel.ResumeLayout(false);
            this.PN_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pict_NextPanel)).EndInit();
            this.PN_PanelKey.ResumeLayout(false);
            this.PN_PanelKey.PerformLayout();
            this.PN_Moji.ResumeLayout(false);
            this.PN_Moji.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
