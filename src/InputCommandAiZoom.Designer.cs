namespace PanelMaker
{
    partial class InputCommandAiZoom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.BT_Undo = new System.Windows.Forms.Button();
            this.PN_Command = new System.Windows.Forms.Panel();
            this.CB_Command = new System.Windows.Forms.ComboBox();
            this.PN_Panel.SuspendLayout();
            this.PN_PanelKey.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pict_NextPanel)).BeginInit();
            this.PN_Command.SuspendLayout();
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
            "マウス操作",
            "パネルチェンジ",
            "その他"});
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
            // PN_Command
            // 
            this.PN_Command.Controls.Add(this.CB_Command);
            this.PN_Command.Location = new System.Drawing.Point(310, 275);
            this.PN_Command.Name = "PN_Command";
            this.PN_Command.Size = new System.Drawing.Size(140, 39);
            this.PN_Command.TabIndex = 15;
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
            // InputCommandAiZoom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PN_Command);
            this.Controls.Add(this.BT_Undo);
            this.Controls.Add(this.LB_Group);
            this.Controls.Add(this.PN_Panel);
            this.Controls.Add(this.CB_MainCommand);
            this.Controls.Add(this.label1);
            this.Name = "InputCommandAiZoom";
            this.Size = new System.Drawing.Size(761, 588);
            this.PN_Panel.ResumeLayout(false);
            this.PN_Panel.PerformLayout();
            this.PN_PanelKey.ResumeLayout(false);
            this.PN_PanelKey.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pict_NextPanel)).EndInit();
            this.PN_Command.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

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
        private System.Windows.Forms.Button BT_Undo;
        private System.Windows.Forms.Panel PN_Command;
        private System.Windows.Forms.ComboBox CB_Command;
    }
}
