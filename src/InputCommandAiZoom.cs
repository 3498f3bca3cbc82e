/*
 * A WinForms input control for editing one button command on an "AI_Zoom" panel.
 * SetParamater(ButtonPanel) loads a command: it copies it into InitPara for undo, derives the
 * command kind into Command, shows either the panel-change panel or the command-combo panel, and
 * fills the fields. Picking an entry in CB_MainCommand changes Command and swaps the visible
 * panel. ShowCommandPanel refills CB_Command from CCommand.CommandTable according to Command, so
 * Command has to be set before that call. SetParamaterToData writes the form back into a CCommand
 * and returns false when the input cannot be mapped to a command.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PanelMaker
{
    public partial class InputCommandAiZoom : InputCommand
    {
        /// <summary>
        /// Drives both which CB_Command labels ShowCommandPanel lists and which branch
        /// SetParamaterToData takes.
        /// </summary>
        protected E_CommandKind Command;
        /// <summary>
        /// The panels that ShowCommandPanel toggles; at most one of them is visible at a time.
        /// </summary>
        private List<Panel> CommandPanels;

        // 初期値保存用
        private CCommand InitPara = new CCommandAIZoom();

        public InputCommandAiZoom()
        {
            InitializeComponent();
            this.CommandPanels = new List<Panel>()
            {
                this.PN_Panel,
                this.PN_Command,
            };

            // Passing null hides every panel in CommandPanels and skips the combo refill.
            this.ShowCommandPanel(null);
        }

        public override void ClearField()
        {
            // Only the panel key is cleared; the combos and the group label keep their values.
            this.ED_PanelKey.Text = "";
        }

        public override bool SetParamaterToData(CCommand cm)
        {
            bool isOk = false;
            cm.Clear();
            // LB_Group holds the group character that SetParamater copied from cm.Group, so this
            // must run after SetParamater; an empty label text would throw here.
            cm.Group = this.LB_Group.Text[0];

            // Kinds without a case here, such as SCAKey, reach default and return false.
            switch (this.Command)
            {
                case E_CommandKind.None:
                    cm.Command = '@';
                    cm.SubCommand = '_';
                    isOk = true;

                    break;

                case E_CommandKind.OtherCommand:
                    isOk = SetParamaterToCommandData( cm);

                    break;

                case E_CommandKind.Mouse:
                    isOk = SetParamaterToCommandData(  cm);

                    break;

                case E_CommandKind.ChangePanel:
                    if ( this.CB_PsnelKind.Text == "ユーザーパネル")        // ユーザーパネル
                    {
                        // The key is accepted only when CHanyou.GetStrByteCount reports 1; its
                        // first character then becomes SubCommand, with Command 'G'.
                        if (CHanyou.GetStrByteCount(this.ED_PanelKey.Text) == 1)
                        {
                            cm.Command = 'G';
                            cm.SubCommand = this.ED_PanelKey.Text[0];
                            isOk = true;
                        }
                        else
                        {
                            // The field turns salmon and isOk stays false, so the caller sees the
                            // failure.
                            this.ED_PanelKey.BackColor = Color.Salmon  ;    // ちょっと強引
                        }
                    }
                    else if ( this.CB_PsnelKind.Text == "Top")      // Top
                    {
                        // Top is stored as 'G' with SubCommand '0'; SetChangePanelDataToForm reads
                        // this pair back as "Top".
                        cm.Command = 'G';
                        cm.SubCommand = '0';
                        isOk = true;
                    }

                    break;

                default:
                    break;
            }

            return isOk;
        }


        // パネル情報から値を取得
        public override void SetParamater(ButtonPanel bp)
        {
            this.BPanel = bp;
            SetParamater(bp.ButtonInfo.Command);
        }


        // パネル情報から値を取得
        private void SetParamater(CCommand cm)
        {
            // This is a reference comparison. When Undo passes InitPara itself, the copy is
            // skipped so the saved state is not set from itself.
            if (this.InitPara !=  cm)
            {
                this.InitPara.Set(cm);
            }

            // Command is set before any ShowCommandPanel call below, because ShowCommandPanel
            // filters the combo labels by it.
            this.Command = cm.GetCommandKind();

            this.LB_Group.Text = cm.Group.ToString();

            if (this.Command == E_CommandKind.ChangePanel)
            {
                this.CB_MainCommand.Text = "パネルチェンジ";
                this.ShowCommandPanel(this.PN_Panel);
                SetChangePanelDataToForm(cm);
                ShowNextPanel();
            }
            else if (this.Command == E_CommandKind.OtherCommand)
            {
                this.ShowCommandPanel(this.PN_Command);
                this.CB_MainCommand.Text = "その他";
                // The combo is refilled first, so the label from cm can be matched against the new
                // items.
                SetCommandCombo(cm);
            }
            else if (this.Command == E_CommandKind.None)
            {
                this.ShowCommandPanel(null);
                this.CB_MainCommand.Text = "コマンド無し";
            }
            else if ( this.Command == E_CommandKind.SCAKey)
            {
                this.ShowCommandPanel(this.PN_Command);
                this.CB_MainCommand.Text = "同時キー";
                SetCommandCombo(cm);
            }
            else if (this.Command == E_CommandKind.Mouse)
            {
                this.ShowCommandPanel(this.PN_Command);
                this.CB_MainCommand.Text = "マウス操作";
                SetCommandCombo(cm);
            }
            else
            {
                // Any other kind hides both panels.
                this.ShowCommandPanel(null);
            }
        }


        private void SetCommandCombo(CCommand cm)
        {
            this.CB_Command.Text = cm.GetLabel();
        }


        // パネルチェンジデータのセット
        private void SetChangePanelDataToForm(CCommand cm)
        {
            // Only 'G' commands load here; any other Command leaves the panel-change fields as
            // they were.
            if (cm.Command == 'G')        // パネルチェンジ
            {
                if (cm.SubCommand == '0')      // Topパネル
                {
                    this.CB_PsnelKind.Text = "Top";
                    this.PN_PanelKey.Visible = false;
                }
                else
                {
                    {
                        int isMove;
                        isMove = 1;

                        this.CB_PsnelKind.Text = "ユーザーパネル";
                        if (isMove != 0)
                        {
                            this.PN_PanelKey.Visible = true;
                            // The key box shows the stored SubCommand, and its background is reset
                            // from any earlier salmon marking.
                            this.ED_PanelKey.Text = cm.SubCommand.ToString();
                            this.ED_PanelKey.BackColor = Color.White;
                        }
                        else
                        {
                            this.PN_PanelKey.Visible = false;
                            this.ED_PanelKey.Text = "";
                        }
                    }
                }
            }
        }


        /// <summary>
        /// For the kinds that use PN_Command, Command is assigned before ShowCommandPanel, which
        /// reads it to fill CB_Command.
        /// </summary>
        private void CB_MainCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.CB_MainCommand.Text == "コマンド無し")
            {
                this.ShowCommandPanel(null);
                this.Command = E_CommandKind.None;
            }
            else if (this.CB_MainCommand.Text == "パネルチェンジ")
            {
                this.ShowCommandPanel(this.PN_Panel);
                this.Command = E_CommandKind.ChangePanel;
            }
            else if (this.CB_MainCommand.Text == "マウス操作")
            {
                this.Command = E_CommandKind.Mouse;
                this.ShowCommandPanel(this.PN_Command);
            }
            else if (this.CB_MainCommand.Text == "同時キー")
            {
                this.Command = E_CommandKind.SCAKey;
                this.ShowCommandPanel(this.PN_Command);
            }
            else if (this.CB_MainCommand.Text == "その他")
            {
                this.Command = E_CommandKind.OtherCommand;
                this.ShowCommandPanel(this.PN_Command);
            }
        }


        private void ShowCommandPanel(Panel pn)
        {
            foreach (Panel p in this.CommandPanels)
            {
                if (p == pn)
                {
                    p.Visible = true;
                    // Whichever panel is shown is moved to (5, 30), so the two panels share one
                    // spot.
                    p.Left = 5;
                    p.Top = 30;
                }
                else
                {
                    p.Visible = false;
                }
            }
            
            //  コンボボックスに文字列を挿入復唱
            if (pn == this.PN_Command)
            {
                // The items are rebuilt on every call, so any earlier CB_Command selection is
                // lost.
                this.CB_Command.Items.Clear();
                foreach (var c in CCommand.CommandTable)
                {
                    // Only AI_Zoom rows are used. Category "C" goes with OtherCommand, "k" with
                    // SCAKey and "M" with Mouse.
                    if (c.PanelKind == "AI_Zoom")
                    {

                        if (c.CommandCategory == "C" && this.Command == E_CommandKind.OtherCommand)
                        {
                            this.CB_Command.Items.Add(c.Label);
                        }
                        else if (c.CommandCategory == "k" && this.Command == E_CommandKind.SCAKey)
                        {
                            this.CB_Command.Items.Add(c.Label);
                        }
                        else if (c.CommandCategory == "M" && this.Command == E_CommandKind.Mouse)
                        {
                            this.CB_Command.Items.Add(c.Label);
                        }

                    }
                }

            }

        }

        private void CB_PsnelKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The key box is shown only for a user panel; the preview is then refreshed for the
            // new kind.
            if ( this.CB_PsnelKind.Text== "ユーザーパネル")
            {
                this.PN_PanelKey.Visible = true;
            }
            else
            {
                this.PN_PanelKey.Visible = false;
            }

            ShowNextPanel();
        }

        private void ED_PanelKey_TextChanged(object sender, EventArgs e)
        {
            // A key that is not counted as one byte is marked salmon. Otherwise it is converted
            // with StrConvFileNameToUpper. Assigning Text raises TextChanged again, but only when
            // the converted value differs.
            if (CHanyou.GetStrByteCount(this.ED_PanelKey.Text) != 1)
            {
                this.ED_PanelKey.BackColor = Color.Salmon;
            }
            else
            {
                this.ED_PanelKey.BackColor = Color.White;
                this.ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(this.ED_PanelKey.Text);
            }

            ShowNextPanel();
        }

        /// <summary>
        /// Maps the panel kind to a table file name and shows its image. For example, user panel
        /// key "B" gives "ClickOpB.tbl". A null result from GetPanelImage clears the picture and
        /// reports that the target panel is not yet created.
        /// </summary>
        private void ShowNextPanel()
        {
            Bitmap pict = null;
            if (this.CB_PsnelKind.Text != "")
            {
                if (this.CB_PsnelKind.Text == "Top")       // Top
                {
                    pict = GetPanelImage(  "ClickOp0.tbl", 1);
                }
                else if (this.CB_PsnelKind.Text == "移動パネル")
                {
                    pict = GetPanelImage(  "ClickOpM.tbl", 1);
                }
                else if (this.CB_PsnelKind.Text == "Fullメニュー")
                {
                    pict = GetPanelImage("ClickOpF.tbl", 1);
                }
                else if (this.CB_PsnelKind.Text == "ユーザーパネル" && this.ED_PanelKey.Text.Length == 1)
                {
                    // This check counts characters, whereas the validation elsewhere counts bytes
                    // through CHanyou.
                    pict = GetPanelImage( "ClickOp" + this.ED_PanelKey.Text + ".tbl", 1);
                }
            }

            if (pict != null)
            {
                this.Pict_NextPanel.Image = pict;
                this.LB_Message.Text = "移動先パネルイメージ";
            }
            else
            {
                this.Pict_NextPanel.Image = null;
                this.LB_Message.Text = "移動先パネル未作成";
            }
        }

        /// <summary>
        /// Finds the first CommandTable entry that passes cm.OKCategory for the current Command and
        /// whose Label equals the CB_Command text. MainCommand is copied always; SubCommand and
        /// Option are copied only when they are nonzero, so otherwise cm keeps what cm.Clear left.
        /// Returns false when nothing matches, e.g. when the combo is empty.
        /// </summary>
        private bool SetParamaterToCommandData(  CCommand cm)
        {
            bool isOk;

            //  コマンドを探す＝＞見つからなくても次ぎ
            isOk = false;
            foreach (CCommandTable c in CCommand.CommandTable)
            {
                // グループとCommandの種別が同じかどうかの判断

                if (cm.OKCategory(c, this.Command))
                {
                    if (c.Label == this.CB_Command.Text)
                    {
                        cm.Command = c.MainCommand;
                        if (c.SubCommand != 0)
                        {
                            cm.SubCommand = c.SubCommand;
                        }

                        if (c.Option != 0)
                        {
                            cm.Option = c.Option;
                        }

                        isOk = true;
                        break;
                    }
                }
            }


            return isOk;
        }

        private void ED_PanelKey_Validated(object sender, EventArgs e)
        {
            // The uppercase conversion is repeated when focus leaves the box, for a one-byte key
            // only.
            if ( CHanyou.GetStrByteCount(this.ED_PanelKey.Text)==1)
            {
                this.ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(this.ED_PanelKey.Text);
            }
        }

        private void BT_Undo_Click(object sender, EventArgs e)
        {
            // After confirmation, the state saved at load time is restored; passing InitPara
            // itself makes SetParamater skip its copy step.
            if (MessageBox.Show("最初に戻しますか", "", MessageBoxButtons.YesNo ) == DialogResult.Yes)
            {
                SetParamater(this.InitPara);
            }
        }
    }
}
