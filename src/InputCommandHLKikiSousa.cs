/*
 * Provides a panel for entering a device-operation command for a button panel: loading, editing in
 * the form, and writing back to a CCommand. SetParamater(ButtonPanel) copies the button's stored
 * command into InitPara and fills the form for its kind. The CB_MainCommand and panel-key handlers
 * then update the Command field and the visible input panel. SetParamaterToData reads Command and
 * the visible fields to fill the output CCommand. BT_Undo reloads the form from the InitPara
 * snapshot taken at load time.
 */
using System;
using System.Windows.Forms;

namespace PanelMaker
{

    // 機器操作用コマンドの入力
    public class InputCommandHLKikiSousa : PanelMaker.InputCommand
    {
        /// <summary>
        /// Current command kind, set by SetParamater or by the CB_MainCommand handler;
        /// SetParamaterToData uses it to choose what to write.
        /// </summary>
        protected E_CommandKind Command;
        /// <summary>
        /// Own instance that receives a copy of the loaded command via Set, so edits to the form do
        /// not change it and Undo can restore it.
        /// </summary>
        CCommand InitPara = new CCommandHLKikiSousa();              // 初期状態保存用

        // 各コマンドを入力するパネルを配列でまとめる
        private System.Collections.Generic.List<Panel> CommandPanels;

        public InputCommandHLKikiSousa()
        {
            InitializeComponent();
            CommandPanels = new System.Collections.Generic.List<Panel>();
            CommandPanels.Add(this.PN_Panel);
            CommandPanels.Add(this.PN_Jikkou);
            CommandPanels.Add(this.PN_Relay);
            CommandPanels.Add(this.PN_Remocon);

            // Hides every input panel until a command is loaded or chosen.
            ShowCommandPanel(null);
        }

        // 入力領域をクリアする
        public override void ClearField()
        {
            this.ED_RunFile.Text = "";
            this.ED_PanelKey.Text = "";
            this.CT_Remocon.Clear();
        }

        // パネルに登録するデータとして出力
        public override bool SetParamaterToData(CCommand cm)
        {
            bool IsSuccess = false;
            // Clearing first means fields a case does not set keep their cleared values; for
            // example Close sets only Command = 'Q'.
            cm.Clear();
            // Needs LB_Group to hold at least one character, which SetParamater provides by
            // writing cm.Group into it.
            cm.Group = LB_Group.Text[0];                // パネルグループ
            switch (Command)
            {
                case E_CommandKind.None:                // コマンド無し
                    cm.Command = '@';
                    cm.SubCommand = '_';
                    IsSuccess = true;
                    break;
                case E_CommandKind.Remocon:             // リモコン送信
                    CCommand cmRemocon = CT_Remocon.GetCommand();
                    // At least two entries are required; a list with zero or one entry is rejected
                    // with a message and the method returns false.
                    if (cmRemocon.StringList.Count > 1)                     // データが存在する場合
                    {
                        cm.Command = '0';
                        cm.SubCommand = '0';
                        cm.Option = cmRemocon.Option;
                        cm.StringData = cmRemocon.StringData;
                        cm.StringList.AddRange(cmRemocon.StringList);
                        IsSuccess = true;
                    }
                    else
                    {
                        MessageBox.Show("リモコン送信データが登録されていません");
                    }
                    break;
                case E_CommandKind.ChangePanel:         // パネルチェンジ
                    // If neither "Top" nor "ユーザーパネル" is selected, no case matches and the method
                    // returns false without a highlight or message.
                    if (CB_PsnelKind.Text == "ユーザーパネル")
                    {        // 固定キー取得
                        // The key must measure exactly 1 by CHanyou.GetStrByteCount. It is stored
                        // as the SubCommand, so 'A' becomes Command 'G', SubCommand 'A'.
                        if (CHanyou.GetStrByteCount(ED_PanelKey.Text) == 1)            // 固定キー取得が１バイト
                        {
                            cm.Command = 'G';
                            cm.SubCommand = ED_PanelKey.Text[0];
                            IsSuccess = true;
                        }
                        else
                        {
                            // Failure is shown only by the salmon background; the method returns
                            // false with no message box.
                            ED_PanelKey.BackColor = System.Drawing.Color.Salmon;
                        }
                    }
                    else if (CB_PsnelKind.Text == "Top")
                    {   // Top
                        cm.Command = 'G';
                        // '0' is the key reserved for the Top panel; SetChangePanelDataToForm maps
                        // it back to "Top".
                        cm.SubCommand = '0';
                        IsSuccess = true;
                    }
                    break;
                case E_CommandKind.Close:
                    cm.Command = 'Q';
                    IsSuccess = true;
                    break;
                case E_CommandKind.Jikkou:      // 外部実行ファイル実行
                    // Only emptiness is checked here; the file's existence is checked only when it
                    // is chosen through the browse dialog.
                    if (ED_RunFile.Text.Length != 0)
                    {
                        cm.Command = 'R';
                        cm.StringData = ED_RunFile.Text;
                        IsSuccess = true;
                    }
                    else
                    {
                        ED_RunFile.BackColor = System.Drawing.Color.Salmon;
                    }
                    break;
                case E_CommandKind.Relay:        // リレー操作
                    // Relay input is not validated here; only SubCommand and Option are taken from
                    // the relay control.
                    CCommand cmRelay = CT_Relay.GetCommand();
                    cm.Command = 'X';
                    cm.SubCommand = cmRelay.SubCommand;
                    cm.Option = cmRelay.Option;
                    IsSuccess = true;
                    break;
                case E_CommandKind.PanelPosition:       // パネル位置変更
                    break;
                case E_CommandKind.OtherCommand:        // その他コマンド
                    break;
                case E_CommandKind.MyVoice:             // ユーザー音声
                    break;
            }
            return IsSuccess;
        }

        // BPanel情報からデータを設定する
        public override void SetParamater(ButtonPanel bp)
        {
            BPanel = bp;                                            // 入力したパネルの情報
            // BPanel is set before the form is filled.
            SetParamater(bp.ButtonInfo.Command);            // 設定データを使ってパラメータ設定
        }

        // CCommand情報からデータを設定する
        private void SetParamater(CCommand cm)
        {
            // This is a reference comparison. When Undo passes InitPara itself, the copy is
            // skipped, so the snapshot stays intact for later undos.
            if (InitPara != cm)
            {
                InitPara.Set(cm);
            }
            Command = cm.GetCommandKind();        // コマンドの種類を取得
            LB_Group.Text = cm.Group.ToString();            // グループ

            if (Command == E_CommandKind.ChangePanel)
            {      // パネルチェンジ
                // Setting the combo's Text can fire CB_MainCommand_SelectedIndexChanged, which
                // shows the panel and sets Command. The form data is filled after that.
                CB_MainCommand.Text = "パネルチェンジ";
                ShowCommandPanel(PN_Panel);
                SetChangePanelDataToForm(cm);           // パネルチェンジデータをフォームに設定する
                ShowNextPanel();
            }
            else if (Command == E_CommandKind.Jikkou)
            { // 実行
                ShowCommandPanel(PN_Jikkou);
                CB_MainCommand.Text = "外部ファイル実行";
                ED_RunFile.Text = cm.StringData;
            }
            else if (Command == E_CommandKind.Relay)
            { //リレー
                ShowCommandPanel(PN_Relay);
                CB_MainCommand.Text = "リレー";
                // This must follow the CB_MainCommand.Text assignment: the change handler calls
                // CT_Relay.Clear, and SetCommand then refills the control.
                CT_Relay.SetCommand(cm);
            }
            else if (Command == E_CommandKind.Close)
            {
                ShowCommandPanel(null);
                CB_MainCommand.Text = "閉じる";
            }
            else if (Command == E_CommandKind.Remocon)
            { // リモコン送信
                ShowCommandPanel(PN_Remocon);
                CB_MainCommand.Text = "リモコン送信";
                // Same order as for relay: the handler clears CT_Remocon, then SetCommand loads
                // the stored remote data.
                CT_Remocon.SetCommand(cm);
            }
            else if (Command == E_CommandKind.None)
            {  // No Command
                ShowCommandPanel(null);
                CB_MainCommand.Text = "コマンド無し";
            }
            else
            {
                // For kinds with no input panel, all panels are hidden and CB_MainCommand keeps
                // its previous text.
                ShowCommandPanel(null);
            }
        }

        // ターゲットパネル情報から入力のパネルチェンジフォームにパネルキー情報を表示する
        private void SetChangePanelDataToForm(CCommand cm)
        {
            // Only 'G' commands carry a panel key. For any other Command the panel-kind combo and
            // key field are left as they were.
            if (cm.Command == 'G')
            {
                if (cm.SubCommand == '0')
                {             // 固定キー = "0" Topパネル
                    CB_PsnelKind.Text = "Top";
                    PN_PanelKey.Visible = false;
                }
                else
                {                           // ユーザーパネル
                    CB_PsnelKind.Text = "ユーザーパネル";
                    PN_PanelKey.Visible = true;
                    // Setting these texts fires the combo and TextChanged handlers, which update
                    // the key panel's visibility and the preview.
                    ED_PanelKey.Text = cm.SubCommand.ToString();
                    ED_PanelKey.BackColor = System.Drawing.Color.White;
                }
            }
        }

        //何のコマンドか選択する
        private void CB_MainCommand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_MainCommand.Text == "コマンド無し")
            {
                ShowCommandPanel(null);
                // Each branch shows the matching panel and records the kind. Relay and remote data
                // are cleared on selection, while the panel key and run-file text keep earlier
                // input.
                Command = E_CommandKind.None;
            }
            else if (CB_MainCommand.Text == "リレー")
            {  // リレー
                ShowCommandPanel(PN_Relay);
                CT_Relay.Clear();
                Command = E_CommandKind.Relay;
            }
            else if (CB_MainCommand.Text == "リモコン送信")
            {  // リモコン送信
                Command = E_CommandKind.Remocon;
                ShowCommandPanel(PN_Remocon);
                CT_Remocon.Clear();
            }
            else if (CB_MainCommand.Text == "閉じる")
            {
                Command = E_CommandKind.Close;
                ShowCommandPanel(null);
            }
            else if (CB_MainCommand.Text == "パネルチェンジ")
            {   // パネルチェンジ
                ShowCommandPanel(PN_Panel);
                Command = E_CommandKind.ChangePanel;
            }
            else if (CB_MainCommand.Text == "外部ファイル実行")
            {   // 外部実行ファイル
                ShowCommandPanel(PN_Jikkou);
                Command = E_CommandKind.Jikkou;
            }
        }

        // 選択したコマンド入力パネルを表示する
        private void ShowCommandPanel(Panel pn)
        {
            // Passing null hides every panel. The chosen panel is moved to (5,30), so its position
            // in the designer does not matter at run time.
            foreach (Panel cpn in CommandPanels)
            {
                if (cpn == pn)
                {
                    cpn.Visible = true;
                    cpn.Left = 5;
                    cpn.Top = 30;
                }
                else
                {
                    cpn.Visible = false;
                }
            }
        }

        // "ユーザーパネル"を選択するとパネルキー入力パネルを表示
        private void CB_PsnelKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_PsnelKind.Text == "ユーザーパネル") PN_PanelKey.Visible = true;
            else PN_PanelKey.Visible = false;
            ShowNextPanel();
        }

        // 移動先のパネルキーを入力する
        private void ED_PanelKey_TextChanged(object sender, EventArgs e)
        {
            // Keys that do not measure 1 are marked salmon and left unconverted. A valid key is
            // passed through StrConvFileNameToUpper before the preview refreshes.
            if (CHanyou.GetStrByteCount(ED_PanelKey.Text) != 1)
            {
                ED_PanelKey.BackColor = System.Drawing.Color.Salmon;
            }
            else
            {
                ED_PanelKey.BackColor = System.Drawing.Color.White;
                ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(ED_PanelKey.Text);
            }
            ShowNextPanel();
        }

        // 移動先パネルを表示する
        private void ShowNextPanel()
        {
            System.Drawing.Bitmap bmp = null;
            // The preview file name is built from the key. "Top" reads "機器操作0.tbl", and key "B"
            // reads "機器操作B.tbl".
            if (CB_PsnelKind.Text != "")
            {
                if (CB_PsnelKind.Text == "Top")
                {
                    bmp = GetPanelImage("機器操作0.tbl", 1);
                }
                else if ((CB_PsnelKind.Text == "ユーザーパネル") && (ED_PanelKey.Text.Length == 1))
                {
                    bmp = GetPanelImage("機器操作" + ED_PanelKey.Text + ".tbl", 1);
                }
            }

            // A null result means the target panel has no image; the preview is cleared and the
            // label says the panel is not created.
            if (bmp != null)
            {
                Pict_NextPanel.Image = bmp;
                LB_Message.Text = "移動先パネルイメージ";
            }
            else
            {
                Pict_NextPanel.Image = null;
                LB_Message.Text = "移動先パネル未作成";
            }
        }

        // パネルキーの入力が終了時
        private void ED_PanelKey_Validated(object sender, EventArgs e)
        {
            // Repeats the conversion when focus leaves the field, but only for a key that measures
            // 1.
            if (CHanyou.GetStrByteCount(ED_PanelKey.Text) == 1)
            {
                ED_PanelKey.Text = CHanyou.StrConvFileNameToUpper(ED_PanelKey.Text);
            }
        }

        // 実行するファイルを選んで入力欄に入れる
        private void BT_SansyouRunFile_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog. Cancelling leaves ED_RunFile unchanged, and
            // CheckFileExists means only an existing file can be returned.
            using (OpenFileDialog fileDlg = new OpenFileDialog())
            {
                fileDlg.Title = "実行するファイル";
                fileDlg.RestoreDirectory = true;
                fileDlg.CheckFileExists = true;
                if (fileDlg.ShowDialog() == DialogResult.OK)
                {
                    this.ED_RunFile.Text = fileDlg.FileName;
                }
            }
        }

        // 最初に戻す
        private void BT_Undo_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("最初に戻しますか", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // Reloads the form from the snapshot taken when the panel was loaded, discarding
                // edits made since then.
                SetParamater(InitPara);
            }
        }

        // 使用中のリソースをすべてクリーンアップする
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created non-control resources. Child controls are disposed
            // by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // デザイナ サポートに必要なメソッド
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.CB_MainCommand = new System.Windows.Forms.ComboBox();
            this.PN_Panel = new System.Windows.Forms.Panel();
            this.LB_Message = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.PN_PanelKey = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.ED_PanelKey = new System.Windows.Forms.TextBox();
            this.Pict_NextPanel = new System.Windows.Forms.PictureBox();
            this.CB_PsnelKind = new System.Windows.Forms.ComboBox();
            this.LB_Group = new System.Windows.Forms.Label();
            this.PN_Jikkou = new System.Windows.Forms.Panel();
            this.BT_SansyouRunFile = new System.Windows.Forms.Button();
            this.ED_RunFile = new System.Windows.Forms.TextBox();
            this.CT_Relay = new PanelMaker.SetRelayControl();
            this.PN_Relay = new System.Windows.Forms.Panel();
            this.PN_Remocon = new System.Windows.Forms.Panel();
            this.CT_Remocon = new PanelMaker.SetRemoconControl();
            this.BT_Undo = new System.Windows.Forms.Button();
            this.PN_Panel.SuspendLayout();
            this.PN_PanelKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pict_NextPanel)).BeginInit();
            this.PN_Jikkou.SuspendLayout();
            this.PN_Relay.SuspendLayout();
            this.PN_Remocon.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "コマンドの設定";
            // 
            // CB_MainCommand
            // 
            this.CB_MainCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_MainCommand.FormattingEnabled = true;
            this.CB_MainCommand.Items.AddRange(new object[] {
            "コマンド無し",
            "リレー",
            "リモコン送信",
            "外部ファイル実行",
            "パネルチェンジ",
            "閉じる"});
            this.CB_MainCommand.Location = new System.Drawing.Point(84, 9);
            this.CB_MainCommand.Name = "CB_MainCommand";
            this.CB_MainCommand.Size = new System.Drawing.Size(121, 20);
            this.CB_MainCommand.TabIndex = 1;
            this.CB_MainCommand.SelectedIndexChanged += new System.EventHandler(this.CB_MainCommand_SelectedIndexChanged);
            // 
            // PN_Panel
            // 
            this.PN_Panel.Controls.Add(this.LB_Message);
            this.PN_Panel.Controls.Add(this.label5);
            this.PN_Panel.Controls.Add(this.PN_PanelKey);
            this.PN_Panel.Controls.Add(this.Pict_NextPanel);
            this.PN_Panel.Controls.Add(this.CB_PsnelKind);
            this.PN_Panel.Location = new System.Drawing.Point(12, 168);
            this.PN_Panel.Name = "PN_Panel";
            this.PN_Panel.Size = new System.Drawing.Size(275, 113);
            this.PN_Panel.TabIndex = 6;
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.Location = new System.Drawing.Point(160, 9);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(35, 12);
            this.LB_Message.TabIndex = 10;
            this.LB_Message.Text = "label6";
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
            // Pict_NextPanel
            // 
            this.Pict_NextPanel.Location = new System.Drawing.Point(146, 25);
            this.Pict_NextPanel.Name = "Pict_NextPanel";
            this.Pict_NextPanel.Size = new System.Drawing.Size(119, 73);
            this.Pict_NextPanel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Pict_NextPanel.TabIndex = 9;
            this.Pict_NextPanel.TabStop = false;
            // 
            // CB_PsnelKind
            // 
            this.CB_PsnelKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_PsnelKind.FormattingEnabled = true;
            this.CB_PsnelKind.Items.AddRange(new object[] {
            "Top",
            "ユーザーパネル"});
            this.CB_PsnelKind.Location = new System.Drawing.Point(14, 25);
            this.CB_PsnelKind.Name = "CB_PsnelKind";
            this.CB_PsnelKind.Size = new System.Drawing.Size(126, 20);
            this.CB_PsnelKind.TabIndex = 4;
            this.CB_PsnelKind.SelectedIndexChanged += new System.EventHandler(this.CB_PsnelKind_SelectedIndexChanged);
            // 
            // LB_Group
            // 
            this.LB_Group.AutoSize = true;
            this.LB_Group.Location = new System.Drawing.Point(304, 12);
            this.LB_Group.Name = "LB_Group";
            this.LB_Group.Size = new System.Drawing.Size(35, 12);
            this.LB_Group.TabIndex = 9;
            this.LB_Group.Text = "label6";
            // 
            // PN_Jikkou
            // 
            this.PN_Jikkou.Controls.Add(this.BT_SansyouRunFile);
            this.PN_Jikkou.Controls.Add(this.ED_RunFile);
            this.PN_Jikkou.Location = new System.Drawing.Point(12, 75);
            this.PN_Jikkou.Name = "PN_Jikkou";
            this.PN_Jikkou.Size = new System.Drawing.Size(303, 65);
            this.PN_Jikkou.TabIndex = 10;
            // 
            // BT_SansyouRunFile
            // 
            this.BT_SansyouRunFile.Location = new System.Drawing.Point(124, 31);
            this.BT_SansyouRunFile.Name = "BT_SansyouRunFile";
            this.BT_SansyouRunFile.Size = new System.Drawing.Size(75, 23);
            this.BT_SansyouRunFile.TabIndex = 11;
            this.BT_SansyouRunFile.Text = "参照";
            this.BT_SansyouRunFile.UseVisualStyleBackColor = true;
            this.BT_SansyouRunFile.Click += new System.EventHandler(this.BT_SansyouRunFile_Click);
            // 
            // ED_RunFile
            // 
            this.ED_RunFile.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ED_RunFile.Location = new System.Drawing.Point(3, 6);
            this.ED_RunFile.Name = "ED_RunFile";
            this.ED_RunFile.Size = new System.Drawing.Size(300, 19);
            this.ED_RunFile.TabIndex = 10;
            // 
            // CT_Relay
            // 
            this.CT_Relay.Location = new System.Drawing.Point(3, 19);
            this.CT_Relay.Name = "CT_Relay";
            this.CT_Relay.Size = new System.Drawing.Size(290, 121);
            this.CT_Relay.TabIndex = 11;
            // 
            // PN_Relay
            // 
            this.PN_Relay.Controls.Add(this.CT_Relay);
            this.PN_Relay.Location = new System.Drawing.Point(351, 87);
            this.PN_Relay.Name = "PN_Relay";
            this.PN_Relay.Size = new System.Drawing.Size(309, 164);
            this.PN_Relay.TabIndex = 12;
            // 
            // PN_Remocon
            // 
            this.PN_Remocon.Controls.Add(this.CT_Remocon);
            this.PN_Remocon.Location = new System.Drawing.Point(316, 368);
            this.PN_Remocon.Name = "PN_Remocon";
            this.PN_Remocon.Size = new System.Drawing.Size(344, 197);
            this.PN_Remocon.TabIndex = 13;
            // 
            // CT_Remocon
            // 
            this.CT_Remocon.Location = new System.Drawing.Point(0, 3);
            this.CT_Remocon.Name = "CT_Remocon";
            this.CT_Remocon.Size = new System.Drawing.Size(331, 190);
            this.CT_Remocon.TabIndex = 0;
            // 
            // BT_Undo
            // 
            this.BT_Undo.Location = new System.Drawing.Point(229, 6);
            this.BT_Undo.Name = "BT_Undo";
            this.BT_Undo.Size = new System.Drawing.Size(69, 25);
            this.BT_Undo.TabIndex = 14;
            this.BT_Undo.Text = "やり直し";
            this.BT_Undo.UseVisualStyleBackColor = true;
            this.BT_Undo.Click += new System.EventHandler(this.BT_Undo_Click);
            // 
            // InputCommandHLKikiSousa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BT_Undo);
            this.Controls.Add(this.PN_Remocon);
            this.Controls.Add(this.PN_Relay);
            this.Controls.Add(this.PN_Jikkou);
            this.Controls.Add(this.LB_Group);
            this.Controls.Add(this.PN_Panel);
            this.Controls.Add(this.CB_MainCommand);
            this.Controls.Add(this.label1);
            this.Name = "InputCommandHLKikiSousa";
            this.Size = new System.Drawing.Size(761, 588);
            this.PN_Panel.ResumeLayout(false);
            this.PN_Panel.PerformLayout();
            this.PN_PanelKey.ResumeLayout(false);
            this.PN_PanelKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pict_NextPanel)).EndInit();
            this.PN_Jikkou.ResumeLayout(false);
            this.PN_Jikkou.PerformLayout();
            this.PN_Relay.ResumeLayout(false);
            this.PN_Remocon.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox CB_MainCommand;
        private System.Windows.Forms.Panel PN_Panel;
        private System.Windows.Forms.ComboBox CB_PsnelKind;
        private System.Windows.Forms.TextBox ED_PanelKey;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel PN_PanelKey;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label LB_Group;
        private System.Windows.Forms.Label LB_Message;
        private System.Windows.Forms.PictureBox Pict_NextPanel;
        private System.Windows.Forms.Panel PN_Jikkou;
        private System.Windows.Forms.Button BT_SansyouRunFile;
        private System.Windows.Forms.TextBox ED_RunFile;
        /// <summary>
        /// Custom control that supplies GetCommand, SetCommand and Clear for relay data. Only its
        /// SubCommand and Option are read back.
        /// </summary>
        private SetRelayControl CT_Relay;
        private System.Windows.Forms.Panel PN_Relay;
        private System.Windows.Forms.Panel PN_Remocon;
        /// <summary>
        /// Custom control for remote-send data. SetParamaterToData copies its Option, StringData
        /// and StringList into the output command.
        /// </summary>
        private SetRemoconControl CT_Remocon;
        private System.Windows.Forms.Button BT_Undo;
    }
}
