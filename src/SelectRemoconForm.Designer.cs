namespace PanelMaker
{
    partial class SelectRemoconForm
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
            this.PictRemocon = new System.Windows.Forms.PictureBox();
            this.CB_RimoconKind = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.BT_OK = new System.Windows.Forms.Button();
            this.BT_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PictRemocon)).BeginInit();
            this.SuspendLayout();
            // 
            // PictRemocon
            // 
            this.PictRemocon.Location = new System.Drawing.Point(57, 60);
            this.PictRemocon.Name = "PictRemocon";
            this.PictRemocon.Size = new System.Drawing.Size(197, 69);
            this.PictRemocon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.PictRemocon.TabIndex = 19;
            this.PictRemocon.TabStop = false;
            // 
            // CB_RimoconKind
            // 
            this.CB_RimoconKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_RimoconKind.FormattingEnabled = true;
            this.CB_RimoconKind.Items.AddRange(new object[] {
            "USB赤外線リモコンアドバンス",
            "なんでもIr",
            "長崎大学リモコン"});
            this.CB_RimoconKind.Location = new System.Drawing.Point(79, 29);
            this.CB_RimoconKind.Name = "CB_RimoconKind";
            this.CB_RimoconKind.Size = new System.Drawing.Size(166, 20);
            this.CB_RimoconKind.TabIndex = 18;
            this.CB_RimoconKind.SelectedIndexChanged += new System.EventHandler(this.CB_RimoconKind_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(6, 35);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(62, 12);
            this.label12.TabIndex = 17;
            this.label12.Text = "リモコン機種";
            // 
            // BT_OK
            // 
            this.BT_OK.Location = new System.Drawing.Point(36, 160);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new System.Drawing.Size(75, 35);
            this.BT_OK.TabIndex = 20;
            this.BT_OK.Text = "OK";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new System.Drawing.Point(170, 161);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new System.Drawing.Size(75, 35);
            this.BT_Cancel.TabIndex = 21;
            this.BT_Cancel.Text = "Cancel";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // SelectRemoconForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 208);
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.PictRemocon);
            this.Controls.Add(this.CB_RimoconKind);
            this.Controls.Add(this.label12);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectRemoconForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "リモコン選択";
            ((System.ComponentModel.ISupportInitialize)(this.PictRemocon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox PictRemocon;
        private System.Windows.Forms.ComboBox CB_RimoconKind;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button BT_OK;
        private System.Windows.Forms.Button BT_Cancel;
    }
}
