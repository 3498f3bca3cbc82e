/*
 * Edits one button command of a panel in a WinForms user control: SetParamater loads a CCommand
 * into the form, and SetParamaterToData writes the edited form back into a CCommand. The main
 * combo picks a command kind, kept in Command, and ShowCommandPanel shows the sub-panel for that
 * kind, hides the rest of CommandPanels and fills the command list from CCommand.CommandTable.
 * Each kind packs its data into the Command, SubCommand, Option, Group and StringData characters
 * in its own way. For the single-character, text and sound kinds a panel-move key can be added
 * through Group '>'. Previews of target panels come from .tbl file names built from
 * CPanelFileInfo.PanelKind, and InitPara keeps the loaded command so the undo button can restore
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Media;

using System.Windows.Forms;

namespace PanelMaker {
    /// <summary>
    /// Command editor for the AI main panel kinds; the shared InputCommand base supplies BPanel,
    /// WindowHandle and GetPanelImage used below.
    /// </summary>
    public class InputCommandAiMain : InputCommand {
        /// <summary>
        /// Kind chosen in the main combo. The switch in SetParamaterToData reads it, and
        /// ShowCommandPanel reads it to filter the command list, so it must be set before
        /// PN_Command is shown.
        /// </summary>
        protected E_CommandKind Command;

        /// <summary>
        /// Sub-panels that ShowCommandPanel toggles as a group. A panel missing from this list is
        /// never hidden when another kind is chosen.
        /// </summary>
        private List<Panel> CommandPanels;

        /// <summary>
        /// Player for the listen button. It is held in a field so that the previous player can be
        /// disposed before a new one starts.
        /// </summary>
        private SoundPlayer SityouPlayer;
        private IContainer components;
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
        /// <summary>
        /// Shows the command's group character; SetParamaterToData takes its first character as
        /// cm.Group, so SetParamater must have filled it first.
        /// </summary>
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
        private CheckBox CB_ShiftStatus;
        private Panel PN_SiftKeyStatus;
        private CheckBox CB_Win;
        private CheckBox CB_Alt;
        private CheckBox CB_Shift;
        private CheckBox CB_Control;
        private Panel PN_Macro;

        private MacroForm MacroFm;
        private Label label3;
        private Button BT_CharToDisp;
        private Panel PN_Remocon;
        private SetRemoconControl CT_Remocon;
        private Panel PN_TanbunSound;
        private Button BT_SityouTanbunSound;
        private Button BT_SetTanbunSound;
        private TextBox ED_TanbunSound;
        private Panel PN_NoneCommand;
        private CheckBox CB_KanzenTouka;
        private Panel PN_NextPanel;
        private PictureBox Pict_NextPanel2;
        private Label label6;
        private TextBox ED_MovePanelKey;
        private Panel PN_ChangeOptionOnlyTyuusi;
        private CheckBox CB_ChangeOptionOnlyTyuusi;

        /// <summary>
        /// Copy of the command last loaded by SetParamater, which the undo button reloads. It
        /// starts as a CCommandAiKeyboard so that Set has an object to copy into.
        /// </summary>
        private CCommand InitPara = new CCommandAiKeyboard();

        /// <summary>
        /// Empties the editable text boxes and the relay control. It does not touch the main combo
        /// or Command.
        /// </summary>
        public override void ClearField() {
            this.ED_Tanbun.Text = "";
            this.ED_PanelKey.Text = "";
            this.ED_Moji.Text = "";
            this.CT_Relay.Clear();
        }

        /// <summary>
        /// Group '&gt;' marks a command whose Option holds the panel-move key; any other group
        /// shows an empty key box.
        /// </summary>
        private void SetNextPanelToForm(CCommand cm) {
            if (cm.Group == '>') {
                this.ED_MovePanelKey.Text =  cm.Option.ToString();
            } else
                this.ED_MovePanelKey.Text = "";

            this.ED_MovePanelKey.BackColor = Color.White;
        }

        /// <summary>
        /// Turns the modifier checkboxes into one character. ' ' means no modifier state is given,
        /// 'N' means none pressed, and S, C, A, D, T, B, Z stand for Shift, Control, Alt and their
        /// combinations. Win alone gives 'W'; Win together with others lowercases the letter.
        /// Example: Shift and Alt with Win checked give 'T', then 't'.
        /// </summary>
        private char SetScaKeyData() {
            // When the outer checkbox is off, the four inner boxes are ignored, whatever their
            // state.
            if (this.CB_ShiftStatus.Checked == false) {
                return ' ';
            }
            char c = 'N';
            if (this.CB_Shift.Checked) {
                c = 'S';
                if (this.CB_Control.Checked) {
                    c = 'D';
                    if (this.CB_Alt.Checked) {
                        c = 'Z';
                    }
                }
                else if (this.CB_Alt.Checked) {
                    c = 'T';
                }
            }
            else if (this.CB_Control.Checked) {
                c = 'C';
                if (this.CB_Alt.Checked) {
                    c = 'B';
                }
            }
            else if (this.CB_Alt.Checked) {
                c = 'A';
            }
            if (this.CB_Win.Checked) {
                if (c == 'N') {
                    c = 'W';
                }
                else {
                    // Lowercasing keeps the letter for the other keys and adds Win to it, so 'D'
                    // with Win becomes 'd'.
                    c = c.ToString().ToLower()[0];
                }
            }
            return c;
        }

        /// <summary>
        /// Searches the shared command table for the first entry that cm.OKCategory accepts for the
        /// current kind and whose label equals the selected combo text. It copies MainCommand, and
        /// copies SubCommand and Option only when they are non-zero, so the values left by cm.Clear
        /// stay otherwise. Returns false when no entry matches, for example when nothing is
        /// selected.
        /// </summary>
        private bool SetParamaterToCommandData(CCommand cm) {
            bool f_ok = false;
            foreach (CCommandTable ct in CCommand.CommandTable) {
                if (cm.OKCategory(ct, this.Command) && ct.Label == this.CB_Command.Text) {
                    cm.Command = ct.MainCommand;
                    if (ct.SubCommand != 0) {
                        cm.SubCommand = ct.SubCommand;
                    }
                    if (ct.Option != 0) {
                        cm.Option = ct.Option;
                    }
                    f_ok = true;
                    break;
                }
            }
            return f_ok;
        }

        /// <summary>
        /// Encodes the form into cm for the current kind and returns whether the input was
        /// complete. On a rejected field it colours that box salmon or shows a message and returns
        /// false. cm is cleared first, so fields that a kind does not set keep their cleared
        /// values.
        /// </summary>
        public override bool SetParamaterToData(CCommand cm) {
            var f_ok = false;
            cm.Clear();
            // Keeps the group loaded by SetParamater; the Mouse case and SetNextPanel may replace
            // it below.
            cm.Group = this.LB_Group.Text[0];
            switch (this.Command) {
                case E_CommandKind.Moji:
                    // Exactly one character is accepted; an empty box or a longer text is marked
                    // salmon.
                    if (this.ED_Moji.Text.Length == 1) {
                        // A character whose byte count is 2 takes the '全' command. A
                        // hiragana-block character, 'ー' or U+30A0 also gets Option 'T'. Other
                        // characters take the '*' command with the modifier character as Option.
                        if (CHanyou.GetStrByteCount(this.ED_Moji.Text) == 2) {
                            cm.Command = '全';
                            char c1 = this.ED_Moji.Text[0];
                            if (('\u3041' <= c1 && c1 <= '\u309F') || c1 == 'ー' || c1 == '\u30A0') {
                                cm.Option = 'T';
                            }
                            cm.SubCommand = this.ED_Moji.Text[0];
                        }
                        else {
                            cm.Command = '*';
                            cm.SubCommand = this.ED_Moji.Text[0];
                            // Example: 'a' with the modifier option on and only Control checked
                            // gives Command '*', SubCommand 'a', Option 'C'.
                            cm.Option = this.SetScaKeyData();
                        }
                        f_ok = true;
                    }
                    else {
                        this.ED_Moji.BackColor = Color.Salmon;
                    }
                    break;

                case E_CommandKind.None:
                    cm.Command = '@';
                    cm.SubCommand = '_';
                    // The CB_KanzenTouka checkbox maps to Option 'T'; unchecked stores ' ' so
                    // SetParamater reads it back as unchecked.
                    if (this.CB_KanzenTouka.Checked) {
                        cm.Option = 'T';
                    }
                    else {
                        cm.Option = ' ';
                    }
                    f_ok = true;
                    break;

                case E_CommandKind.Relay:
                    CCommand relayCommand = this.CT_Relay.GetCommand();
                    cm.Command = 'X';
                    // Only SubCommand and Option come from the relay control; Command is fixed to
                    // 'X'.
                    cm.SubCommand = relayCommand.SubCommand;
                    cm.Option = relayCommand.Option;
                    f_ok = true;
                    break;

                case E_CommandKind.Remocon:
                    CCommand remoconCommand = this.CT_Remocon.GetCommand();
                    // At least two entries in the remote control string list are required; with
                    // one or none a message is shown and nothing is stored.
                    if (remoconCommand.StringList.Count > 1) {
                        cm.Command = '0';
                        cm.SubCommand = '0';
                        cm.Option = remoconCommand.Option;
                        cm.StringData = remoconCommand.StringData;
                        cm.StringList.AddRange(remoconCommand.StringList);
                        f_ok = true;
                    }
                    else {
                        MessageBox.Show("リモコン送信データが登録されていません");
                    }
                    break;

                case E_CommandKind.KeyMacro:
                    // An empty macro string from MacroFm leaves f_ok false, so an empty macro is
                    // not accepted.
                    cm.Command = '+';
                    cm.StringData = this.MacroFm.GetData();
                    if (cm.StringData != "") {
                        f_ok = true;
                    }
                    break;

                case E_CommandKind.ChangePanel:
                    // An empty panel code means the chosen panel kind and key name no panel, so the
                    // key box is marked.
                    string panelCode = CCommandAiKeyboard.GetPanelFileName(this.CB_PsnelKind.Text, this.ED_PanelKey.Text);
                    if (panelCode != "") {
                        cm.Command = 'G';
                        cm.SubCommand = panelCode[0];
                        f_ok = true;
                    } else {
                        this.ED_PanelKey.BackColor = Color.Salmon;
                    }
                    break;

                case E_CommandKind.SpecialKey:
                    // The table lookup may set Option, but the modifier character then replaces it
                    // for this kind.
                    f_ok = this.SetParamaterToCommandData(cm);
                    cm.Option = this.SetScaKeyData();
                    break;

                case E_CommandKind.SCAKey:
                    f_ok = this.SetParamaterToCommandData(cm);
                    break;

                case E_CommandKind.PanelPosition:
                    f_ok = this.SetParamaterToCommandData(cm);
                    break;

                case E_CommandKind.Mouse:
                    f_ok = this.SetParamaterToCommandData(cm);
                    // Only on AI_Mouse_SisenMouse panels, the CB_ChangeOptionOnlyTyuusi checkbox
                    // is stored in Group as '#' or ' '; SetParamater reads '#' back to the
                    // checkbox.
                    if(CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) {
                        if(this.CB_ChangeOptionOnlyTyuusi.Checked) {
                            cm.Group = '#';
                        } else {
                            cm.Group = ' ';
                        }
                    }
                    break;

                case E_CommandKind.Tanbun_Wav:
                    // Saves the chosen sound name with ".wav" appended, so "abc" is stored as
                    // "abc.wav"; SetParamater strips the last four characters again.
                    if (this.ED_TanbunSound.Text.Length != 0) {
                        cm.Command = 'B';
                        cm.StringData = this.ED_TanbunSound.Text + ".wav";
                        f_ok = true;
                    } else {
                        this.ED_TanbunSound.BackColor = Color.Salmon;
                    }
                    break;


                case E_CommandKind.Tanbun:
                    if (this.ED_Tanbun.Text.Length != 0) {
                        var f_error = false;
                        // Rejects a text that ends in ".wav", because a 'B' command whose text
                        // ends that way would read like a sound file command. The length check
                        // keeps Substring from failing on short text. Texts of four characters or
                        // fewer are not tested; ".wav" alone still reads back as text.
                        if (this.ED_Tanbun.Text.Length > 4) {
                            if (CHanyou.StrConvFileNameToUpper(this.ED_Tanbun.Text.Substring(this.ED_Tanbun.Text.Length - 4)) == ".WAV") {
                                MessageBox.Show("最後に「.wav」は付けられません");
                                f_error = true;
                            }
                        }
                        if (f_error == false) {
                            cm.Command = 'B';
                            // Line breaks are stored as the four characters backslash, r,
                            // backslash, n, so a two-line text "a" CR LF "b" is stored as a\r\nb
                            // on one line; SetParamater reverses it.
                            cm.StringData = this.ED_Tanbun.Text.Replace("\r\n", "\\r\\n");
                            f_ok = true;
                        } else {
                            this.ED_Tanbun.BackColor = Color.Salmon;
                        }

                    } else {
                        this.ED_Tanbun.BackColor = Color.Salmon;
                    }
                    break;

                case E_CommandKind.OtherCommand:
                    f_ok = this.SetParamaterToCommandData(cm);
                    break;
            }
            // The move key is read only while its panel is shown, which ShowCommandPanel allows
            // for the single-character, text and sound kinds. A bad move key turns the whole
            // result to false after cm has already been filled.
            if (f_ok && this.PN_NextPanel.Visible) {
                f_ok = SetNextPanel(cm);
            }
            return f_ok;
        }

        /// <summary>
        /// Writes the panel-move key into cm. A key whose byte count is over 1 is refused. A single
        /// space counts as no key and is cleared from the box. A key sets Group '&gt;' and puts the
        /// key in Option, replacing any Option set by the switch; no key sets Group ' '.
        /// </summary>
        private bool SetNextPanel(CCommand cm) {
            if (CHanyou.GetStrByteCount(this.ED_MovePanelKey.Text) > 1) {
                return false;
            }
            if (this.ED_MovePanelKey.Text == " ") {
                this.ED_MovePanelKey.Text = "";
            }
            this.ED_MovePanelKey.BackColor = Color.White;
            if (this.ED_MovePanelKey.Text != "" && this.ED_MovePanelKey.Text != " ") {
                cm.Group = '>';
                cm.Option = this.ED_MovePanelKey.Text[0];
            } else
                cm.Group = ' ';

            return true;
        }

        /// <summary>
        /// Selects the combo entry whose label matches the command. ShowCommandPanel must have
        /// filled the list first, which each caller does just before.
        /// </summary>
        private void SetCommandCombo(CCommand cm) {
            this.CB_Command.Text = cm.GetLabel();

        }

        /// <summary>
        /// Reverse of SetScaKeyData: ' ' switches the modifier option off. Any other character is
        /// turned into a key code string by CData.GetDoujiKeyCode, and each box is ticked when that
        /// string contains S, C, A or W.
        /// </summary>
        private void SetDoujiKeyToForm(char sct) {
            if (sct != ' ') {
                this.CB_ShiftStatus.Checked = true;
                string sctString = CData.GetDoujiKeyCode(sct);
                if (sctString.IndexOf("S") != -1) {
                    this.CB_Shift.Checked = true;
                }
                else {
                    this.CB_Shift.Checked = false;
                }
                if (sctString.IndexOf("C") != -1) {
                    this.CB_Control.Checked = true;
                }
                else {
                    this.CB_Control.Checked = false;
                }
                if (sctString.IndexOf("A") != -1) {
                    this.CB_Alt.Checked = true;
                }
                else {
                    this.CB_Alt.Checked = false;
                }
                if (sctString.IndexOf("W") != -1) {
                    this.CB_Win.Checked = true;
                }
                else {
                    this.CB_Win.Checked = false;
                }
            }
            else {
                this.CB_ShiftStatus.Checked = false;
            }
        }

        /// <summary>
        /// Entry point from the owner: remembers the button panel, which BT_CharToDisp_Click writes
        /// to later, and loads its command.
        /// </summary>
        public override void SetParamater(ButtonPanel bp) {
            this.BPanel = bp;
            SetParamater(bp.ButtonInfo.Command);
            return;
        }

        /// <summary>
        /// Loads cm into the form: chooses the sub-panel, fills its controls and sets the main
        /// combo text for the kind. Unknown kinds hide all sub-panels.
        /// </summary>
        private void SetParamater(CCommand cm) {
            // Undo passes InitPara itself, so the copy is skipped when cm is already that object.
            if (this.InitPara != cm) {
                this.InitPara.Set(cm);
            }
            // Modifier boxes are reset first; only the single-character and special-key branches
            // set them again from Option.
            this.CB_Shift.Checked = false;
            this.CB_Control.Checked = false;
            this.CB_Alt.Checked = false;
            this.CB_Win.Checked = false;
            this.Command = cm.GetCommandKind();
            this.LB_Group.Text = cm.Group.ToString();
            if (this.Command == E_CommandKind.Moji) {
                ShowCommandPanel(this.PN_Moji);
                this.ED_Moji.Text = cm.SubCommand.ToString();
                this.ED_Moji.BackColor = Color.White;
                this.CB_MainCommand.Text = "１文字";
                // Modifier state is read only for a character of byte count 1, matching the '*'
                // branch of SetParamaterToData; '全' characters keep Option for 'T'.
                if (CHanyou.GetStrByteCount(cm.SubCommand.ToString()) == 1) {
                    this.SetDoujiKeyToForm(cm.Option);
                }
                this.SetNextPanelToForm(cm);
            } else if (this.Command == E_CommandKind.KeyMacro) {
                this.CB_MainCommand.Text = "キーマクロ";
                this.ShowCommandPanel(this.PN_Macro);
                // SetData runs after the combo text is set, because the combo's selection handler
                // clears the macro data with SetData("") when the selection changes.
                MacroFm.SetData(cm.StringData);
            } else if (Command == E_CommandKind.Tanbun_Wav) {
                this.ShowCommandPanel(this.PN_TanbunSound);
                // Drops the four-character ".wav" suffix added by SetParamaterToData, so "abc.wav"
                // shows as "abc".
                ED_TanbunSound.Text = cm.StringData.Substring(0, cm.StringData.Length - 4);
                this.SetSityouButton();
                this.ED_Tanbun.Text = "";
                ED_TanbunSound.BackColor = Color.White;
                CB_MainCommand.Text = "サウンド再生";
                this.SetNextPanelToForm(cm);
            }
            else if (this.Command == E_CommandKind.Remocon) {
                this.ShowCommandPanel(this.PN_Remocon);
                this.CB_MainCommand.Text = "リモコン送信";
                this.CT_Remocon.SetCommand(cm);
            }
            else if (this.Command == E_CommandKind.Tanbun) {
                this.ShowCommandPanel(this.PN_Tanbun);
                this.ED_Tanbun.Text = cm.StringData.Replace("\\r\\n","\r\n");
                this.ED_Tanbun.BackColor = Color.White;
                this.CB_MainCommand.Text = "短文";
                this.SetNextPanelToForm(cm);
            } else if (this.Command == E_CommandKind.SpecialKey) {
                this.ShowCommandPanel(this.PN_Command);
                this.CB_MainCommand.Text = "特殊キー";
                this.SetCommandCombo(cm);
                this.SetDoujiKeyToForm(cm.Option);
            } else if (this.Command == E_CommandKind.SCAKey) {
                this.ShowCommandPanel(this.PN_Command);
                this.CB_MainCommand.Text = "同時キー";
                this.SetCommandCombo(cm);
            } else if (this.Command == E_CommandKind.Mouse) {
                this.ShowCommandPanel(this.PN_Command);
                this.CB_MainCommand.Text = "マウス操作";
                this.SetCommandCombo(cm);
                if(CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) {
                    if(cm.Group == '#') {
                        this.CB_ChangeOptionOnlyTyuusi.Checked = true;
                    } else {
                        this.CB_ChangeOptionOnlyTyuusi.Checked = false;
                    }
                }
            } else if (this.Command == E_CommandKind.Relay) {
                this.ShowCommandPanel(this.PN_Relay);
                this.CB_MainCommand.Text = "リレー";
                this.CT_Relay.SetCommand(cm);
            }
            else if (this.Command == E_CommandKind.OtherCommand) {
                this.ShowCommandPanel(this.PN_Command);
                this.CB_MainCommand.Text = "その他";
                this.SetCommandCombo(cm);
            } else if (this.Command == E_CommandKind.ChangePanel) {
                this.CB_MainCommand.Text = "パネルチェンジ";
                this.ShowCommandPanel(this.PN_Panel);
                // The panel kind list must be filled before SetChangePanelDataToForm sets its text
                // from the command.
                this.SetPanelComboItems();
                this.SetChangePanelDataToForm(cm);
            } else if (this.Command == E_CommandKind.None) {
                this.ShowCommandPanel(this.PN_NoneCommand);
                this.CB_MainCommand.Text = "コマンド無し";
                if (cm.Option == 'T') {
                    this.CB_KanzenTouka.Checked = true;
                }
                else {
                    this.CB_KanzenTouka.Checked = false;
                }
            } else {
                this.ShowCommandPanel(null);
            }
            // These run last because they read the main combo text and ED_Moji set above.
            this.ViewShiftStatus();
            this.ViewChangeMouseMode();
        }

        /// <summary>
        /// Fills the panel kind combo with the choices for the current panel file kind. Kinds other
        /// than the three tested leave it empty.
        /// </summary>
        private void SetPanelComboItems() {
            this.CB_PsnelKind.Items.Clear();
            if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key) {
                this.CB_PsnelKind.Items.Add("Top");
                this.CB_PsnelKind.Items.Add("英数キーボード");
                this.CB_PsnelKind.Items.Add("機能キーボード");
                this.CB_PsnelKind.Items.Add("ユーザーパネル");
                this.CB_PsnelKind.Items.Add("直前のパネル");
                return;
            }
            if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) {
                this.CB_PsnelKind.Items.Add("Top");
                this.CB_PsnelKind.Items.Add("ユーザーパネル");
                this.CB_PsnelKind.Items.Add("直前のパネル");
                return;
            }
            if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect) {
                this.CB_PsnelKind.Items.Add("Top");
                this.CB_PsnelKind.Items.Add("移動パネル");
                this.CB_PsnelKind.Items.Add("ユーザーパネル");
                this.CB_PsnelKind.Items.Add("直前のパネル");
                return;
            }
        }

        /// <summary>
        /// Shows the modifier panel for special keys, and for single characters whose byte count is
        /// 1. It sits below PN_Moji when that is visible and otherwise below the command combo. The
        /// inner boxes appear only while CB_ShiftStatus is checked.
        /// </summary>
        private void ViewShiftStatus() {
            var f_sw = false;
            if (this.CB_MainCommand.Text == "特殊キー") {
                f_sw = true;
            }
            else if (this.CB_MainCommand.Text == "１文字") {
                if (CHanyou.GetStrByteCount(this.ED_Moji.Text) == 1) {
                    f_sw = true;
                }
            }
            this.PN_Shift.Visible = f_sw;
            if (this.PN_Shift.Visible) {
                this.PN_Shift.Left = this.CB_Command.Left;
                if (this.PN_Moji.Visible) {
                    this.PN_Shift.Top = this.PN_Moji.Top + this.PN_Moji.Height;
                }
                else {
                    this.PN_Shift.Top = this.PN_Command.Top + this.CB_Command.Height;
                }
                if (this.CB_ShiftStatus.Checked) {
                    this.PN_SiftKeyStatus.Visible = true;
                }
                else {
                    this.PN_SiftKeyStatus.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows the CB_ChangeOptionOnlyTyuusi panel only for mouse commands on AI_Mouse_SisenMouse
        /// panels, and not for the three drag labels listed. It is placed 50 pixels below the
        /// command combo.
        /// </summary>
        private void ViewChangeMouseMode() {
            var f_sw = false;
            if (this.CB_MainCommand.Text == "マウス操作" && CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) {
                if (!(this.CB_Command.Text == "Cl&ドラッグ" || this.CB_Command.Text == "Print&ドラッグ" || this.CB_Command.Text == "スプラインドラッグ")) {
                    f_sw = true;
                }
            }
            this.PN_ChangeOptionOnlyTyuusi.Visible = f_sw;
            if (this.PN_ChangeOptionOnlyTyuusi.Visible) {
                this.PN_ChangeOptionOnlyTyuusi.Left = this.CB_Command.Left;
                this.PN_ChangeOptionOnlyTyuusi.Top = this.CB_Command.Top + 50;
            }
        }
        /// <summary>
        /// Only a 'G' command is loaded. The per-kind GetPanelFileKind2 turns SubCommand into the
        /// kind combo text, and for "ユーザーパネル" the key box is shown with SubCommand as its key.
        /// </summary>
        private void SetChangePanelDataToForm(CCommand cm) {
            var f_Sw = false;
            if (cm.Command == 'G') {
                f_Sw = false;
                if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key) {
                    this.CB_PsnelKind.Text = CCommandAiKeyboard.GetPanelFileKind2(cm.SubCommand);
                } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) {
                    this.CB_PsnelKind.Text = CCommandAiMouseSisenMouse.GetPanelFileKind2(cm.SubCommand);
                } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect) {
                    this.CB_PsnelKind.Text = CCommandAiMouseZoomSelect.GetPanelFileKind2(cm.SubCommand);
                }
                if (this.CB_PsnelKind.Text == "ユーザーパネル") {
                    f_Sw = true;
                }
                if (f_Sw) {
                    this.PN_PanelKey.Visible = true;
                    this.ED_PanelKey.Text = cm.SubCommand.ToString();
                    this.ED_PanelKey.BackColor = Color.White;
                }
                else {
                    this.PN_PanelKey.Visible = false;
                    this.ED_PanelKey.Text = "";
                }
            }
        }

        /// <summary>
        /// Maps the chosen combo text to a kind and shows its sub-panel. For PN_Command the kind is
        /// set before ShowCommandPanel so the command list is filtered for the new kind. Choosing
        /// "キーマクロ" clears the macro editor.
        /// </summary>
        private void CB_MainCommand_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.CB_MainCommand.Text == "コマンド無し") {
                this.ShowCommandPanel(this.PN_NoneCommand);
                this.Command = E_CommandKind.None;
            } else if (this.CB_MainCommand.Text == "１文字") {
                this.ShowCommandPanel(this.PN_Moji);
                this.Command = E_CommandKind.Moji;
            } else if (this.CB_MainCommand.Text == "リモコン送信") {
                this.ShowCommandPanel(this.PN_Remocon);
                this.Command = E_CommandKind.Remocon;
            } else if (this.CB_MainCommand.Text == "キーマクロ") {
                this.ShowCommandPanel(this.PN_Macro);
                this.Command = E_CommandKind.KeyMacro;
                this.MacroFm.SetData("");
            } else if (this.CB_MainCommand.Text == "特殊キー") {
                this.Command = E_CommandKind.SpecialKey;
                this.ShowCommandPanel(this.PN_Command);
            }  else if (this.CB_MainCommand.Text == "マウス操作") {
                this.Command = E_CommandKind.Mouse;
                this.ShowCommandPanel(this.PN_Command);
            } else if (this.CB_MainCommand.Text == "同時キー") {
                this.Command = E_CommandKind.SCAKey;
                this.ShowCommandPanel(this.PN_Command);
            } else if (this.CB_MainCommand.Text == "その他") {
                this.Command = E_CommandKind.OtherCommand;
                this.ShowCommandPanel(this.PN_Command);
            } else if (this.CB_MainCommand.Text == "リレー") {
                this.Command = E_CommandKind.Relay;
                this.ShowCommandPanel(this.PN_Relay);
            } else if (this.CB_MainCommand.Text == "短文") {
                this.ShowCommandPanel(this.PN_Tanbun);
                this.Command = E_CommandKind.Tanbun;
            } else if (this.CB_MainCommand.Text == "サウンド再生") {
                this.ShowCommandPanel(this.PN_TanbunSound);
                this.Command = E_CommandKind.Tanbun_Wav;
                SetSityouButton();
            } else if (this.CB_MainCommand.Text == "パネルチェンジ") {
                this.ShowCommandPanel(this.PN_Panel);
                this.SetPanelComboItems();
                this.Command = E_CommandKind.ChangePanel;
                // Refreshes the target preview for the kind and key already in the panel controls.
                this.ShowNextPanel();
            } else if (this.CB_MainCommand.Text == "パネル位置") {
                this.Command = E_CommandKind.PanelPosition;
                this.ShowCommandPanel(this.PN_Command);
            }
            this.ViewShiftStatus();
            this.ViewChangeMouseMode();
        }

        /// <summary>
        /// Previews the panel named by a one-character move key. The file name is a prefix for the
        /// panel kind plus the key plus ".tbl", so key "A" on AI_Key loads "KeyboardPanelA.tbl". An
        /// empty or longer key clears the picture.
        /// </summary>
        private void ShowNextPanel2() {
            Bitmap panelImage = null;
            if (this.ED_MovePanelKey.Text.Length == 1) {
                if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key) {
                    panelImage = GetPanelImage("KeyboardPanel" + this.ED_MovePanelKey.Text + ".tbl", 1);
                } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect) {
                    panelImage = GetPanelImage("MousePanelZ" + this.ED_MovePanelKey.Text + ".tbl", 1);
                } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) {
                    panelImage = GetPanelImage("MousePanelM" + this.ED_MovePanelKey.Text + ".tbl", 1);
                }
            }
            if (panelImage != null) {
                Pict_NextPanel2.Image = panelImage;
            }
            else {
                Pict_NextPanel2.Image = null;
            }
        }

        /// <summary>
        /// Shows pn at (5, 30) and hides every other panel in CommandPanels; null hides them all.
        /// The move-key panel is shown only for the single-character, text and sound panels.
        /// </summary>
        private void ShowCommandPanel(Panel pn) {
            if (pn == PN_Moji || pn == PN_Tanbun || pn == PN_TanbunSound) {
                this.PN_NextPanel.Visible = true;
                ShowNextPanel2();
            } else {
                this.PN_NextPanel.Visible = false;
            }
            foreach (Panel p in this.CommandPanels) {
                if (p == pn) {
                    p.Visible = true;
                    p.Left = 5;
                    p.Top = 30;
                }
                else {
                    p.Visible = false;
                }
            }
            // Rebuilds the command list from table entries of panel kind "AI_Main". Entries whose
            // TgKind is K, M or Z for the matching panel kind fall into the empty branches and are
            // left out. The rest are added when their CommandCategory letter matches the current
            // kind.
            if (pn == PN_Command) {
                this.CB_Command.Items.Clear();
                foreach (CCommandTable ct in CCommand.CommandTable) {
                    if (ct.PanelKind == "AI_Main") {
                        if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key && ct.TgKind == "K") { } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse && ct.TgKind == "M") { } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect && ct.TgKind == "Z") { } else if (ct.CommandCategory == "C" && this.Command == E_CommandKind.OtherCommand) {
                            this.CB_Command.Items.Add(ct.Label);
                        }
                        else if (ct.CommandCategory == "K" && this.Command == E_CommandKind.SpecialKey) {
                            this.CB_Command.Items.Add(ct.Label);
                        }
                        else if (ct.CommandCategory == "k" && this.Command == E_CommandKind.SCAKey) {
                            this.CB_Command.Items.Add(ct.Label);
                        }
                        else if (ct.CommandCategory == "M" && this.Command == E_CommandKind.Mouse) {
                            this.CB_Command.Items.Add(ct.Label);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty text is marked salmon; SetParamaterToData refuses it as well.
        /// </summary>
        private void ED_Tanbun_TextChanged(object sender, EventArgs e) {
            if (this.ED_Tanbun.Text.Length == 0) {
                this.ED_Tanbun.BackColor = Color.Salmon;
            }
            else {
                this.ED_Tanbun.BackColor = Color.White;
            }
        }

        /// <summary>
        /// A one-character entry turns its matching shortcut button light blue and resets the other
        /// two. The shift panel is re-evaluated because it depends on the character's byte count.
        /// </summary>
        private void ED_Moji_TextChanged(object sender, EventArgs e) {
            if (this.ED_Moji.Text.Length != 1) {
                this.ED_Moji.BackColor = Color.Salmon;
            } else {
                this.ED_Moji.BackColor = Color.White;
                this.BT_ZSpace.BackColor = Color.LightGray;
                this.BT_HSpace.BackColor = Color.LightGray;
                this.BT_Dakuten.BackColor = Color.LightGray;
                if (this.ED_Moji.Text == "　") {
                    this.BT_ZSpace.BackColor = Color.LightBlue;
                }
                if (this.ED_Moji.Text == " ") {
                    this.BT_HSpace.BackColor = Color.LightBlue;
                }
                if (this.ED_Moji.Text == "゛") {
                    this.BT_Dakuten.BackColor = Color.LightBlue;
                }
            }
            this.ViewShiftStatus();
            this.ViewChangeMouseMode();
        }

        /// <summary>
        /// The key box is needed only for the user panel kind; the preview is refreshed for any
        /// choice.
        /// </summary>
        private void CB_PsnelKind_SelectedIndexChanged(object sender, EventArgs e) {
            if (this.CB_PsnelKind.Text == "ユーザーパネル") {
                this.PN_PanelKey.Visible = true;
            }
            else {
                this.PN_PanelKey.Visible = false;
            }
            ShowNextPanel();
        }

        /// <summary>
        /// A key of byte count 1 is rewritten with StrConvFileNameToUpper; other lengths are marked
        /// salmon and kept as typed.
        /// </summary>
        private void ED_PanelKey_TextChanged(object sender, EventArgs e) {
            if (CHanyou.GetStrByteCount(this.ED_PanelKey.Text) != 1) {
                this.ED_PanelKey.BackColor = Color.Salmon;
            }
            else {
                this.ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(this.ED_PanelKey.Text);
                this.ED_PanelKey.BackColor = Color.White;
            }
            ShowNextPanel();
        }

        /// <summary>
        /// Builds the panel code from the kind and key through the helper for the current panel
        /// kind, then loads the preview image from the prefixed .tbl name. An empty code clears the
        /// picture and shows the "移動先パネル未作成" message.
        /// </summary>
        private void ShowNextPanel() {
            string panelCode = "";
            if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key) {
                panelCode = CCommandAiKeyboard.GetPanelFileName(this.CB_PsnelKind.Text, this.ED_PanelKey.Text);
            } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) {
                panelCode = CCommandAiMouseSisenMouse.GetPanelFileName(this.CB_PsnelKind.Text, this.ED_PanelKey.Text,false);
            } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect) {
                panelCode = CCommandAiMouseZoomSelect.GetPanelFileName(this.CB_PsnelKind.Text, this.ED_PanelKey.Text,false);
            }
            Bitmap panelImage = null;
            if (panelCode != "") {
                if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Key) {
                    panelImage = GetPanelImage("KeyboardPanel" + panelCode + ".tbl", 1);
                } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_SisenMouse) {
                    panelImage = GetPanelImage("MousePanelM" + panelCode + ".tbl", 1);
                } else if (CPanelFileInfo.PanelKind == E_PanelKind.AI_Mouse_ZoomSelect) {
                    panelImage = GetPanelImage("MousePanelZ" + panelCode + ".tbl", 1);
                }
                this.Pict_NextPanel.Image = panelImage;
                LB_Message.Text = "移動先パネルイメージ";
            } else {
                this.Pict_NextPanel.Image = null;
                LB_Message.Text = "移動先パネル未作成";
            }
        }

        /// <summary>
        /// Repeats the case conversion when focus leaves, for a key of byte count 1.
        /// </summary>
        private void ED_PanelKey_Validated(object sender, EventArgs e) {
            if (CHanyou.GetStrByteCount(this.ED_PanelKey.Text) == 1) {
                this.ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(this.ED_PanelKey.Text);
            }
        }

        /// <summary>
        /// The three shortcut buttons type a character into ED_Moji, and its TextChanged handler
        /// highlights the matching button.
        /// </summary>
        private void BT_Dakuten_Click(object sender, EventArgs e) {
            this.ED_Moji.Text = "゛";
        }

        private void BT_HSpace_Click(object sender, EventArgs e) {
            this.ED_Moji.Text = " ";
        }

        private void BT_ZSpace_Click(object sender, EventArgs e) {
            this.ED_Moji.Text = "　";
        }

        /// <summary>
        /// After confirmation, reloads the command saved when the editor was last filled,
        /// discarding edits.
        /// </summary>
        private void BT_Undo_Click(object sender, EventArgs e) {
            if (MessageBox.Show("最初に戻しますか", "", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                this.SetParamater(this.InitPara);
            }
        }

        private void CB_ShiftStatus_CheckedChanged(object sender, EventArgs e) {
            this.ViewShiftStatus();

        }

        /// <summary>
        /// A character of byte count 1 is uppercased when leaving the box; the form's hint says
        /// capitals are entered with the Shift box.
        /// </summary>
        private void ED_Moji_Validating(object sender, CancelEventArgs e) {
            if (CHanyou.GetStrByteCount(this.ED_Moji.Text) == 1) {
                this.ED_Moji.Text = this.ED_Moji.Text.ToUpper();
            }
        }

        /// <summary>
        /// Copies the single character into the button's first display string and posts a message
        /// to WindowHandle. PostMessage queues it and does not wait for it to be handled.
        /// </summary>
        private void BT_CharToDisp_Click(object sender, EventArgs e) {
            if (this.ED_Moji.Text.Length == 1) {
                this.BPanel.ButtonInfo.DisplayString1 = this.ED_Moji.Text;
                NativeMethods.PostMessage(this.WindowHandle, 1731u, (IntPtr)1, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Listening needs a sound name, so the listen button follows whether the name box is
        /// empty.
        /// </summary>
        private void SetSityouButton() {
            if (this.ED_TanbunSound.Text == "") {
                this.BT_SityouTanbunSound.Enabled = false;
            }
            else {
                this.BT_SityouTanbunSound.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the sound selection dialog for the current name. On OK it backs up any existing
        /// file at the sound path, then saves the dialog's wave there under the returned name. On
        /// cancel the old name stays.
        /// </summary>
        private void BT_SetTanbunSound_Click(object sender, EventArgs e) {
            SelectSoundForm SltSound = new SelectSoundForm(this.ED_TanbunSound.Text, "表示テキスト", true);
            string imageFileName = this.ED_TanbunSound.Text;
            if (imageFileName != "") {
                imageFileName = CData.GetImageFileName(imageFileName);
            }
            string fileName;
            if (SltSound.ShowDialog() == DialogResult.OK) {
                fileName = SltSound.FileName;
                string soundFilePath = CData.GetSoundFileName(fileName);
                if (File.Exists(soundFilePath)) {
                    CData.BackupSoundFile(soundFilePath);
                }
                SltSound.MainWave.saveWav(soundFilePath);
            }
            else {
                fileName = this.ED_TanbunSound.Text;

            }
            SltSound.Dispose();
            this.ED_TanbunSound.Text = fileName;
            this.SetSityouButton();
        }

        /// <summary>
        /// The previous player is disposed before a new one plays the file that
        /// CData.GetSoundFileName gives for the name.
        /// </summary>
        private void BT_SityouTanbunSound_Click(object sender, EventArgs e) {
            string fileName = this.ED_TanbunSound.Text;
            if (fileName != "") {
                if (SityouPlayer != null) {
                    SityouPlayer.Dispose();
                    SityouPlayer = null;
                }
                SityouPlayer = new SoundPlayer(CData.GetSoundFileName(fileName));
                SityouPlayer.Play();
            }

        }

        /// <summary>
        /// Marks keys with byte count over 1 and uppercases shorter ones, then refreshes the
        /// move-target preview.
        /// </summary>
        private void ED_MovePanelKey_TextChanged(object sender, EventArgs e) {
            if (CHanyou.GetStrByteCount(this.ED_MovePanelKey.Text) > 1) {
                this.ED_MovePanelKey.BackColor = Color.Salmon;
            } else {
                this.ED_MovePanelKey.BackColor = Color.White;
                this.ED_MovePanelKey.Text = CHanyou.StrConvFileNameToUpper(this.ED_MovePanelKey.Text);
            }
            ShowNextPanel2();
        }

        /// <summary>
        /// Applies the same case conversion when focus leaves, for a key of byte count 1.
        /// </summary>
        private void ED_MovePanelKey_Validated(object sender, EventArgs e) {
            if (CHanyou.GetStrByteCount(this.ED_MovePanelKey.Text) == 1) {
                this.ED_MovePanelKey.Text = CHanyou.StrConvFileNameToUpper(this.ED_MovePanelKey.Text);
            }
        }

        /// <summary>
        /// Builds the controls, registers the sub-panels that ShowCommandPanel toggles, and starts
        /// with all of them hidden. PN_Shift, PN_NextPanel and PN_ChangeOptionOnlyTyuusi are shown
        /// by their own methods instead.
        /// </summary>
        public InputCommandAiMain() {
            InitializeComponent();
            this.CommandPanels = new List<Panel>();
            this.CommandPanels.Add(this.PN_Moji);
            this.CommandPanels.Add(this.PN_Tanbun);
            this.CommandPanels.Add(this.PN_Panel);
            this.CommandPanels.Add(this.PN_Command);
            this.CommandPanels.Add(this.PN_Relay);
            this.CommandPanels.Add(this.PN_Macro);
            this.CommandPanels.Add(this.PN_TanbunSound);
            this.CommandPanels.Add(this.PN_Remocon);
            this.CommandPanels.Add(this.PN_NoneCommand);
            ShowCommandPanel(null);

        }

        /// <summary>
        /// Disposes the designer component container along with the control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events. The sub-panel positions set
        /// here are replaced by ShowCommandPanel, which moves the visible one to (5, 30).
        /// </summary>
        private void InitializeComponent() {
            this.label1 = new Label();
            this.CB_MainCommand = new ComboBox();
            this.PN_Moji = new Panel();
            this.BT_CharToDisp = new Button();
            this.label3 = new Label();
            this.BT_Dakuten = new Button();
            this.BT_HSpace = new Button();
            this.BT_ZSpace = new Button();
            this.label2 = new Label();
            this.ED_Moji = new TextBox();
            this.PN_Tanbun = new Panel();
            this.ED_Tanbun = new TextBox();
            this.PN_Panel = new Panel();
            this.LB_Message = new Label();
            this.Pict_NextPanel = new PictureBox();
            this.label5 = new Label();
            this.PN_PanelKey = new Panel();
            this.label4 = new Label();
            this.ED_PanelKey = new TextBox();
            this.CB_PsnelKind = new ComboBox();
            this.PN_Command = new Panel();
            this.CB_Command = new ComboBox();
            this.LB_Group = new Label();
            this.PN_Relay = new Panel();
            this.CT_Relay = new SetRelayControl();
            this.BT_Undo = new Button();
            this.PN_Shift = new Panel();
            this.PN_SiftKeyStatus = new Panel();
            this.CB_Win = new CheckBox();
            this.CB_Alt = new CheckBox();
            this.CB_Shift = new CheckBox();
            this.CB_Control = new CheckBox();
            this.CB_ShiftStatus = new CheckBox();
            this.PN_Macro = new Panel();
            this.MacroFm = new MacroForm();
            this.PN_Remocon = new Panel();
            this.CT_Remocon = new SetRemoconControl();
            this.PN_TanbunSound = new Panel();
            this.BT_SityouTanbunSound = new Button();
            this.BT_SetTanbunSound = new Button();
            this.ED_TanbunSound = new TextBox();
            this.PN_NoneCommand = new Panel();
            this.CB_KanzenTouka = new CheckBox();
            this.PN_NextPanel = new Panel();
            this.Pict_NextPanel2 = new PictureBox();
            this.label6 = new Label();
            this.ED_MovePanelKey = new TextBox();
            this.PN_ChangeOptionOnlyTyuusi = new Panel();
            this.CB_ChangeOptionOnlyTyuusi = new CheckBox();
            this.PN_Moji.SuspendLayout();
            this.PN_Tanbun.SuspendLayout();
            this.PN_Panel.SuspendLayout();
            ((ISupportInitialize)(this.Pict_NextPanel)).BeginInit();
            this.PN_PanelKey.SuspendLayout();
            this.PN_Command.SuspendLayout();
            this.PN_Relay.SuspendLayout();
            this.PN_Shift.SuspendLayout();
            this.PN_SiftKeyStatus.SuspendLayout();
            this.PN_Macro.SuspendLayout();
            this.PN_Remocon.SuspendLayout();
            this.PN_TanbunSound.SuspendLayout();
            this.PN_NoneCommand.SuspendLayout();
            this.PN_NextPanel.SuspendLayout();
            ((ISupportInitialize)(this.Pict_NextPanel2)).BeginInit();
            this.PN_ChangeOptionOnlyTyuusi.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 14);
            this.label1.Margin = new Padding(5, 0, 5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(111, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "コマンドの設定";
            // 
            // CB_MainCommand
            // 
            this.CB_MainCommand.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_MainCommand.FormattingEnabled = true;
            this.CB_MainCommand.Items.AddRange(new object[] {
                "コマンド無し",
                "１文字",
                "同時キー",
                "特殊キー",
                "短文",
                "サウンド再生",
                "マウス操作",
                "パネルチェンジ",
                "リレー",
                "リモコン送信",
                "キーマクロ",
                "その他"});
            this.CB_MainCommand.Location = new Point(138, 8);
            this.CB_MainCommand.Margin = new Padding(5, 4, 5, 4);
            this.CB_MainCommand.Name = "CB_MainCommand";
            this.CB_MainCommand.Size = new Size(199, 26);
            this.CB_MainCommand.TabIndex = 1;
            this.CB_MainCommand.SelectedIndexChanged += new EventHandler(this.CB_MainCommand_SelectedIndexChanged);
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
            this.PN_Moji.Location = new Point(622, 510);
            this.PN_Moji.Margin = new Padding(5, 4, 5, 4);
            this.PN_Moji.Name = "PN_Moji";
            this.PN_Moji.Size = new Size(537, 99);
            this.PN_Moji.TabIndex = 2;
            // 
            // BT_CharToDisp
            // 
            this.BT_CharToDisp.Font = new Font("MS UI Gothic", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.BT_CharToDisp.Location = new Point(110, 44);
            this.BT_CharToDisp.Margin = new Padding(5, 4, 5, 4);
            this.BT_CharToDisp.Name = "BT_CharToDisp";
            this.BT_CharToDisp.Size = new Size(63, 28);
            this.BT_CharToDisp.TabIndex = 8;
            this.BT_CharToDisp.Text = "表示";
            this.BT_CharToDisp.UseVisualStyleBackColor = true;
            this.BT_CharToDisp.Click += new EventHandler(this.BT_CharToDisp_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.FromArgb(192, 0, 0);
            this.label3.Location = new Point(83, 78);
            this.label3.Margin = new Padding(5, 0, 5, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(404, 18);
            this.label3.TabIndex = 6;
            this.label3.Text = "半角はキーボードのキーを指定。大文字はShiftにチェック";
            // 
            // BT_Dakuten
            // 
            this.BT_Dakuten.Location = new Point(382, 15);
            this.BT_Dakuten.Margin = new Padding(5, 4, 5, 4);
            this.BT_Dakuten.Name = "BT_Dakuten";
            this.BT_Dakuten.Size = new Size(103, 58);
            this.BT_Dakuten.TabIndex = 4;
            this.BT_Dakuten.TabStop = false;
            this.BT_Dakuten.Text = "濁点";
            this.BT_Dakuten.UseVisualStyleBackColor = true;
            this.BT_Dakuten.Click += new EventHandler(this.BT_Dakuten_Click);
            // 
            // BT_HSpace
            // 
            this.BT_HSpace.Location = new Point(283, 15);
            this.BT_HSpace.Margin = new Padding(5, 4, 5, 4);
            this.BT_HSpace.Name = "BT_HSpace";
            this.BT_HSpace.Size = new Size(103, 58);
            this.BT_HSpace.TabIndex = 3;
            this.BT_HSpace.TabStop = false;
            this.BT_HSpace.Text = "半角スペース";
            this.BT_HSpace.UseVisualStyleBackColor = true;
            this.BT_HSpace.Click += new EventHandler(this.BT_HSpace_Click);
            // 
            // BT_ZSpace
            // 
            this.BT_ZSpace.Location = new Point(180, 15);
            this.BT_ZSpace.Margin = new Padding(5, 4, 5, 4);
            this.BT_ZSpace.Name = "BT_ZSpace";
            this.BT_ZSpace.Size = new Size(103, 58);
            this.BT_ZSpace.TabIndex = 2;
            this.BT_ZSpace.TabStop = false;
            this.BT_ZSpace.Text = "全角スペース";
            this.BT_ZSpace.UseVisualStyleBackColor = true;
            this.BT_ZSpace.Click += new EventHandler(this.BT_ZSpace_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(30, 15);
            this.label2.Margin = new Padding(5, 0, 5, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(80, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "入力文字";
            // 
            // ED_Moji
            // 
            this.ED_Moji.Location = new Point(33, 45);
            this.ED_Moji.Margin = new Padding(5, 4, 5, 4);
            this.ED_Moji.Name = "ED_Moji";
            this.ED_Moji.Size = new Size(57, 25);
            this.ED_Moji.TabIndex = 0;
            this.ED_Moji.TextChanged += new EventHandler(this.ED_Moji_TextChanged);
            this.ED_Moji.Validating += new CancelEventHandler(this.ED_Moji_Validating);
            // 
            // PN_Tanbun
            // 
            this.PN_Tanbun.Controls.Add(this.ED_Tanbun);
            this.PN_Tanbun.Location = new Point(557, 345);
            this.PN_Tanbun.Margin = new Padding(5, 4, 5, 4);
            this.PN_Tanbun.Name = "PN_Tanbun";
            this.PN_Tanbun.Size = new Size(450, 86);
            this.PN_Tanbun.TabIndex = 3;
            // 
            // ED_Tanbun
            // 
            this.ED_Tanbun.ImeMode = ImeMode.Hiragana;
            this.ED_Tanbun.Location = new Point(0, 4);
            this.ED_Tanbun.Margin = new Padding(5, 4, 5, 4);
            this.ED_Tanbun.Multiline = true;
            this.ED_Tanbun.Name = "ED_Tanbun";
            this.ED_Tanbun.Size = new Size(447, 61);
            this.ED_Tanbun.TabIndex = 9;
            this.ED_Tanbun.TextChanged += new EventHandler(this.ED_Tanbun_TextChanged);
            // 
            // PN_Panel
            // 
            this.PN_Panel.Controls.Add(this.LB_Message);
            this.PN_Panel.Controls.Add(this.Pict_NextPanel);
            this.PN_Panel.Controls.Add(this.label5);
            this.PN_Panel.Controls.Add(this.PN_PanelKey);
            this.PN_Panel.Controls.Add(this.CB_PsnelKind);
            this.PN_Panel.Location = new Point(633, 36);
            this.PN_Panel.Margin = new Padding(5, 4, 5, 4);
            this.PN_Panel.Name = "PN_Panel";
            this.PN_Panel.Size = new Size(463, 159);
            this.PN_Panel.TabIndex = 6;
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.Location = new Point(277, 14);
            this.LB_Message.Margin = new Padding(5, 0, 5, 0);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new Size(52, 18);
            this.LB_Message.TabIndex = 8;
            this.LB_Message.Text = "label6";
            // 
            // Pict_NextPanel
            // 
            this.Pict_NextPanel.Location = new Point(253, 38);
            this.Pict_NextPanel.Margin = new Padding(5, 4, 5, 4);
            this.Pict_NextPanel.Name = "Pict_NextPanel";
            this.Pict_NextPanel.Size = new Size(198, 110);
            this.Pict_NextPanel.SizeMode = PictureBoxSizeMode.Zoom;
            this.Pict_NextPanel.TabIndex = 7;
            this.Pict_NextPanel.TabStop = false;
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
            this.ED_PanelKey.Validated += new EventHandler(this.ED_PanelKey_Validated);
            // 
            // CB_PsnelKind
            // 
            this.CB_PsnelKind.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_PsnelKind.FormattingEnabled = true;
            this.CB_PsnelKind.Items.AddRange(new object[] {
                "Top",
                "英数キーボード",
                "機能キーボード",
                "ユーザーパネル",
                "直前のパネル"});
            this.CB_PsnelKind.Location = new Point(23, 38);
            this.CB_PsnelKind.Margin = new Padding(5, 4, 5, 4);
            this.CB_PsnelKind.Name = "CB_PsnelKind";
            this.CB_PsnelKind.Size = new Size(207, 26);
            this.CB_PsnelKind.TabIndex = 4;
            this.CB_PsnelKind.SelectedIndexChanged += new EventHandler(this.CB_PsnelKind_SelectedIndexChanged);
            // 
            // PN_Command
            // 
            this.PN_Command.Controls.Add(this.CB_Command);
            this.PN_Command.Location = new Point(28, 382);
            this.PN_Command.Margin = new Padding(5, 4, 5, 4);
            this.PN_Command.Name = "PN_Command";
            this.PN_Command.Size = new Size(233, 58);
            this.PN_Command.TabIndex = 5;
            // 
            // CB_Command
            // 
            this.CB_Command.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_Command.FormattingEnabled = true;
            this.CB_Command.Location = new Point(7, 0);
            this.CB_Command.Margin = new Padding(5, 4, 5, 4);
            this.CB_Command.Name = "CB_Command";
            this.CB_Command.Size = new Size(201, 26);
            this.CB_Command.TabIndex = 0;
            // 
            // LB_Group
            // 
            this.LB_Group.AutoSize = true;
            this.LB_Group.Location = new Point(490, 14);
            this.LB_Group.Margin = new Padding(5, 0, 5, 0);
            this.LB_Group.Name = "LB_Group";
            this.LB_Group.Size = new Size(52, 18);
            this.LB_Group.TabIndex = 9;
            this.LB_Group.Text = "label6";
            // 
            // PN_Relay
            // 
            this.PN_Relay.Controls.Add(this.CT_Relay);
            this.PN_Relay.Location = new Point(992, 228);
            this.PN_Relay.Margin = new Padding(5, 4, 5, 4);
            this.PN_Relay.Name = "PN_Relay";
            this.PN_Relay.Size = new Size(520, 226);
            this.PN_Relay.TabIndex = 11;
            // 
            // CT_Relay
            // 
            this.CT_Relay.Location = new Point(25, 21);
            this.CT_Relay.Margin = new Padding(8, 6, 8, 6);
            this.CT_Relay.Name = "CT_Relay";
            this.CT_Relay.Size = new Size(478, 182);
            this.CT_Relay.TabIndex = 0;
            // 
            // BT_Undo
            // 
            this.BT_Undo.Location = new Point(365, 0);
            this.BT_Undo.Margin = new Padding(5, 4, 5, 4);
            this.BT_Undo.Name = "BT_Undo";
            this.BT_Undo.Size = new Size(115, 38);
            this.BT_Undo.TabIndex = 15;
            this.BT_Undo.Text = "やり直し";
            this.BT_Undo.UseVisualStyleBackColor = true;
            this.BT_Undo.Click += new EventHandler(this.BT_Undo_Click);
            // 
            // PN_Shift
            // 
            this.PN_Shift.Controls.Add(this.PN_SiftKeyStatus);
            this.PN_Shift.Controls.Add(this.CB_ShiftStatus);
            this.PN_Shift.Location = new Point(580, 618);
            this.PN_Shift.Margin = new Padding(5, 4, 5, 4);
            this.PN_Shift.Name = "PN_Shift";
            this.PN_Shift.Size = new Size(517, 88);
            this.PN_Shift.TabIndex = 5;
            // 
            // PN_SiftKeyStatus
            // 
            this.PN_SiftKeyStatus.Controls.Add(this.CB_Win);
            this.PN_SiftKeyStatus.Controls.Add(this.CB_Alt);
            this.PN_SiftKeyStatus.Controls.Add(this.CB_Shift);
            this.PN_SiftKeyStatus.Controls.Add(this.CB_Control);
            this.PN_SiftKeyStatus.Location = new Point(22, 46);
            this.PN_SiftKeyStatus.Margin = new Padding(5, 4, 5, 4);
            this.PN_SiftKeyStatus.Name = "PN_SiftKeyStatus";
            this.PN_SiftKeyStatus.Size = new Size(440, 40);
            this.PN_SiftKeyStatus.TabIndex = 1;
            // 
            // CB_Win
            // 
            this.CB_Win.AutoSize = true;
            this.CB_Win.Location = new Point(345, 9);
            this.CB_Win.Margin = new Padding(5, 4, 5, 4);
            this.CB_Win.Name = "CB_Win";
            this.CB_Win.Size = new Size(60, 22);
            this.CB_Win.TabIndex = 3;
            this.CB_Win.Text = "Win";
            this.CB_Win.UseVisualStyleBackColor = true;
            // 
            // CB_Alt
            // 
            this.CB_Alt.AutoSize = true;
            this.CB_Alt.Location = new Point(248, 9);
            this.CB_Alt.Margin = new Padding(5, 4, 5, 4);
            this.CB_Alt.Name = "CB_Alt";
            this.CB_Alt.Size = new Size(55, 22);
            this.CB_Alt.TabIndex = 2;
            this.CB_Alt.Text = "Alt";
            this.CB_Alt.UseVisualStyleBackColor = true;
            // 
            // CB_Shift
            // 
            this.CB_Shift.AutoSize = true;
            this.CB_Shift.Location = new Point(14, 9);
            this.CB_Shift.Margin = new Padding(5, 4, 5, 4);
            this.CB_Shift.Name = "CB_Shift";
            this.CB_Shift.Size = new Size(69, 22);
            this.CB_Shift.TabIndex = 0;
            this.CB_Shift.Text = "Shift";
            this.CB_Shift.UseVisualStyleBackColor = true;
            // 
            // CB_Control
            // 
            this.CB_Control.AutoSize = true;
            this.CB_Control.Location = new Point(113, 9);
            this.CB_Control.Margin = new Padding(5, 4, 5, 4);
            this.CB_Control.Name = "CB_Control";
            this.CB_Control.Size = new Size(89, 22);
            this.CB_Control.TabIndex = 1;
            this.CB_Control.Text = "Control";
            this.CB_Control.UseVisualStyleBackColor = true;
            // 
            // CB_ShiftStatus
            // 
            this.CB_ShiftStatus.AutoSize = true;
            this.CB_ShiftStatus.Location = new Point(27, 15);
            this.CB_ShiftStatus.Margin = new Padding(5, 4, 5, 4);
            this.CB_ShiftStatus.Name = "CB_ShiftStatus";
            this.CB_ShiftStatus.Size = new Size(204, 22);
            this.CB_ShiftStatus.TabIndex = 0;
            this.CB_ShiftStatus.Text = "Shiftキー等の状態指定";
            this.CB_ShiftStatus.UseVisualStyleBackColor = true;
            this.CB_ShiftStatus.CheckedChanged += new EventHandler(this.CB_ShiftStatus_CheckedChanged);
            // 
            // PN_Macro
            // 
            this.PN_Macro.Controls.Add(this.MacroFm);
            this.PN_Macro.Location = new Point(28, 525);
            this.PN_Macro.Margin = new Padding(5, 4, 5, 4);
            this.PN_Macro.Name = "PN_Macro";
            this.PN_Macro.Size = new Size(520, 260);
            this.PN_Macro.TabIndex = 16;
            // 
            // MacroFm
            // 
            this.MacroFm.Location = new Point(7, 4);
            this.MacroFm.Margin = new Padding(8, 6, 8, 6);
            this.MacroFm.Name = "MacroFm";
            this.MacroFm.Size = new Size(557, 237);
            this.MacroFm.TabIndex = 0;
            // 
            // PN_Remocon
            // 
            this.PN_Remocon.Controls.Add(this.CT_Remocon);
            this.PN_Remocon.Location = new Point(163, 108);
            this.PN_Remocon.Margin = new Padding(5, 4, 5, 4);
            this.PN_Remocon.Name = "PN_Remocon";
            this.PN_Remocon.Size = new Size(573, 266);
            this.PN_Remocon.TabIndex = 17;
            // 
            // CT_Remocon
            // 
            this.CT_Remocon.Location = new Point(0, 4);
            this.CT_Remocon.Margin = new Padding(8, 6, 8, 6);
            this.CT_Remocon.Name = "CT_Remocon";
            this.CT_Remocon.Size = new Size(552, 285);
            this.CT_Remocon.TabIndex = 0;
            // 
            // PN_TanbunSound
            // 
            this.PN_TanbunSound.Controls.Add(this.BT_SityouTanbunSound);
            this.PN_TanbunSound.Controls.Add(this.BT_SetTanbunSound);
            this.PN_TanbunSound.Controls.Add(this.ED_TanbunSound);
            this.PN_TanbunSound.Location = new Point(382, 394);
            this.PN_TanbunSound.Margin = new Padding(5, 4, 5, 4);
            this.PN_TanbunSound.Name = "PN_TanbunSound";
            this.PN_TanbunSound.Size = new Size(505, 94);
            this.PN_TanbunSound.TabIndex = 18;
            // 
            // BT_SityouTanbunSound
            // 
            this.BT_SityouTanbunSound.Location = new Point(250, 51);
            this.BT_SityouTanbunSound.Margin = new Padding(5, 4, 5, 4);
            this.BT_SityouTanbunSound.Name = "BT_SityouTanbunSound";
            this.BT_SityouTanbunSound.Size = new Size(125, 34);
            this.BT_SityouTanbunSound.TabIndex = 12;
            this.BT_SityouTanbunSound.Text = "試聴";
            this.BT_SityouTanbunSound.UseVisualStyleBackColor = true;
            this.BT_SityouTanbunSound.Click += new EventHandler(this.BT_SityouTanbunSound_Click);
            // 
            // BT_SetTanbunSound
            // 
            this.BT_SetTanbunSound.Location = new Point(250, 14);
            this.BT_SetTanbunSound.Margin = new Padding(5, 4, 5, 4);
            this.BT_SetTanbunSound.Name = "BT_SetTanbunSound";
            this.BT_SetTanbunSound.Size = new Size(125, 34);
            this.BT_SetTanbunSound.TabIndex = 11;
            this.BT_SetTanbunSound.Text = "Wav設定";
            this.BT_SetTanbunSound.UseVisualStyleBackColor = true;
            this.BT_SetTanbunSound.Click += new EventHandler(this.BT_SetTanbunSound_Click);
            // 
            // ED_TanbunSound
            // 
            this.ED_TanbunSound.ImeMode = ImeMode.Off;
            this.ED_TanbunSound.Location = new Point(5, 16);
            this.ED_TanbunSound.Margin = new Padding(5, 4, 5, 4);
            this.ED_TanbunSound.Name = "ED_TanbunSound";
            this.ED_TanbunSound.ReadOnly = true;
            this.ED_TanbunSound.Size = new Size(186, 25);
            this.ED_TanbunSound.TabIndex = 10;
            // 
            // PN_NoneCommand
            // 
            this.PN_NoneCommand.Controls.Add(this.CB_KanzenTouka);
            this.PN_NoneCommand.Location = new Point(712, 763);
            this.PN_NoneCommand.Name = "PN_NoneCommand";
            this.PN_NoneCommand.Size = new Size(249, 118);
            this.PN_NoneCommand.TabIndex = 19;
            // 
            // CB_KanzenTouka
            // 
            this.CB_KanzenTouka.AutoSize = true;
            this.CB_KanzenTouka.Location = new Point(18, 41);
            this.CB_KanzenTouka.Name = "CB_KanzenTouka";
            this.CB_KanzenTouka.Size = new Size(106, 22);
            this.CB_KanzenTouka.TabIndex = 0;
            this.CB_KanzenTouka.Text = "完全透過";
            this.CB_KanzenTouka.UseVisualStyleBackColor = true;
            // 
            // PN_NextPanel
            // 
            this.PN_NextPanel.BorderStyle = BorderStyle.Fixed3D;
            this.PN_NextPanel.Controls.Add(this.Pict_NextPanel2);
            this.PN_NextPanel.Controls.Add(this.label6);
            this.PN_NextPanel.Controls.Add(this.ED_MovePanelKey);
            this.PN_NextPanel.Location = new Point(5, 243);
            this.PN_NextPanel.Margin = new Padding(5, 4, 5, 4);
            this.PN_NextPanel.Name = "PN_NextPanel";
            this.PN_NextPanel.Size = new Size(484, 124);
            this.PN_NextPanel.TabIndex = 20;
            // 
            // Pict_NextPanel2
            // 
            this.Pict_NextPanel2.Location = new Point(258, 9);
            this.Pict_NextPanel2.Margin = new Padding(5, 4, 5, 4);
            this.Pict_NextPanel2.Name = "Pict_NextPanel2";
            this.Pict_NextPanel2.Size = new Size(198, 110);
            this.Pict_NextPanel2.SizeMode = PictureBoxSizeMode.Zoom;
            this.Pict_NextPanel2.TabIndex = 8;
            this.Pict_NextPanel2.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 45);
            this.label6.Margin = new Padding(5, 0, 5, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(215, 54);
            this.label6.TabIndex = 3;
            this.label6.Text = "入力後にパネルを移る場合、\r\nパネル記号を入れて下さい。\r\n前のパネルに戻るときは「＊」";
            // 
            // ED_MovePanelKey
            // 
            this.ED_MovePanelKey.ImeMode = ImeMode.Off;
            this.ED_MovePanelKey.Location = new Point(15, 9);
            this.ED_MovePanelKey.Margin = new Padding(5, 4, 5, 4);
            this.ED_MovePanelKey.Name = "ED_MovePanelKey";
            this.ED_MovePanelKey.Size = new Size(57, 25);
            this.ED_MovePanelKey.TabIndex = 2;
            this.ED_MovePanelKey.TextChanged += new EventHandler(this.ED_MovePanelKey_TextChanged);
            this.ED_MovePanelKey.Validated += new EventHandler(this.ED_MovePanelKey_Validated);
            // 
            // PN_ChangeOptionOnlyTyuusi
            // 
            this.PN_ChangeOptionOnlyTyuusi.Controls.Add(this.CB_ChangeOptionOnlyTyuusi);
            this.PN_ChangeOptionOnlyTyuusi.Location = new Point(978, 758);
            this.PN_ChangeOptionOnlyTyuusi.Name = "PN_ChangeOptionOnlyTyuusi";
            this.PN_ChangeOptionOnlyTyuusi.Size = new Size(251, 98);
            this.PN_ChangeOptionOnlyTyuusi.TabIndex = 21;
            // 
            // CB_ChangeOptionOnlyTyuusi
            // 
            this.CB_ChangeOptionOnlyTyuusi.AutoSize = true;
            this.CB_ChangeOptionOnlyTyuusi.Location = new Point(15, 36);
            this.CB_ChangeOptionOnlyTyuusi.Name = "CB_ChangeOptionOnlyTyuusi";
            this.CB_ChangeOptionOnlyTyuusi.Size = new Size(205, 22);
            this.CB_ChangeOptionOnlyTyuusi.TabIndex = 0;
            this.CB_ChangeOptionOnlyTyuusi.Text = "見るだけでモードチェンジ";
            this.CB_ChangeOptionOnlyTyuusi.UseVisualStyleBackColor = true;
            // 
            // InputCommandAiMain
            // 
            this.AutoScaleDimensions = new SizeF(10F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.PN_ChangeOptionOnlyTyuusi);
            this.Controls.Add(this.PN_NextPanel);
            this.Controls.Add(this.PN_NoneCommand);
            this.Controls.Add(this.PN_TanbunSound);
            this.Controls.Add(this.PN_Remocon);
            this.Controls.Add(this.PN_Macro);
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
            this.Margin = new Padding(8, 6, 8, 6);
            this.Name = "InputCommandAiMain";
            this.Size = new Size(1268, 882);
            this.PN_Moji.ResumeLayout(false);
            this.PN_Moji.PerformLayout();
            this.PN_Tanbun.ResumeLayout(false);
            this.PN_Tanbun.PerformLayout();
            this.PN_Panel.ResumeLayout(false);
            this.PN_Panel.PerformLayout();
            ((ISupportInitialize)(this.Pict_NextPanel)).EndInit();
            this.PN_PanelKey.ResumeLayout(false);
            this.PN_PanelKey.PerformLayout();
            this.PN_Command.ResumeLayout(false);
            this.PN_Relay.ResumeLayout(false);
            this.PN_Shift.ResumeLayout(false);
            this.PN_Shift.PerformLayout();
            this.PN_SiftKeyStatus.ResumeLayout(false);
            this.PN_SiftKeyStatus.PerformLayout();
            this.PN_Macro.ResumeLayout(false);
            this.PN_Remocon.ResumeLayout(false);
            this.PN_TanbunSound.ResumeLayout(false);
            this.PN_TanbunSound.PerformLayout();
            this.PN_NoneCommand.ResumeLayout(false);
            this.PN_NoneCommand.PerformLayout();
            this.PN_NextPanel.ResumeLayout(false);
            this.PN_NextPanel.PerformLayout();
            ((ISupportInitialize)(this.Pict_NextPanel2)).EndInit();
            this.PN_ChangeOptionOnlyTyuusi.ResumeLayout(false);
            this.PN_ChangeOptionOnlyTyuusi.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
