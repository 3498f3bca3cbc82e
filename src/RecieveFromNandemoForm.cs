using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Learns one code with the receiver of the NAN model (CNandemoIr): the user points the
    /// remote at the receiver, presses 受信 and then a button on the remote. RetData holds the
    /// code in the form CNandemoIr.Receive gives and CNandemoIr.Send takes (upper-case hex pairs);
    /// when the result is not OK, ErrorStr says why (the caller shows it).
    /// </summary>
    public class RecieveFromNandemoForm : Form
    {
        public string RetData = "";
        public string ErrorStr = "";
        private Label LB_Message;
        private Button BT_Receive;
        private Button BT_Cancel;

        public RecieveFromNandemoForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Waits for one code. With a code, RetData is set and the result is OK; with none,
        /// ErrorStr is set and the result is Cancel.
        /// </summary>
        internal bool Receive()
        {
            LB_Message.Text = "受信待ち…";
            LB_Message.Refresh();
            string s = CNandemoIr.Receive();
            if (s == "")
            {
                ErrorStr = "リモコンデータを受信できませんでした。";
                this.DialogResult = DialogResult.Cancel;
                return false;
            }
            RetData = s;
            this.DialogResult = DialogResult.OK;
            return true;
        }

        private void BT_Receive_Click(object sender, EventArgs e)
        {
            Receive();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            ErrorStr = "学習を中止しました。";
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.LB_Message = new System.Windows.Forms.Label();
            this.BT_Receive = new System.Windows.Forms.Button();
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_Message
            // 
            this.LB_Message.Location = new System.Drawing.Point(12, 12);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(290, 48);
            this.LB_Message.TabIndex = 0;
            this.LB_Message.Text = "リモコンを受光部に向けて「受信」を押し、\r\nリモコンのボタンを押してください。";
            // 
            // BT_Receive
            // 
            this.BT_Receive.Location = new System.Drawing.Point(46, 70);
            this.BT_Receive.Name = "BT_Receive";
            this.BT_Receive.Size = new System.Drawing.Size(90, 30);
            this.BT_Receive.TabIndex = 1;
            this.BT_Receive.Text = "受信";
            this.BT_Receive.UseVisualStyleBackColor = true;
            this.BT_Receive.Click += new System.EventHandler(this.BT_Receive_Click);
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new System.Drawing.Point(176, 70);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new System.Drawing.Size(90, 30);
            this.BT_Cancel.TabIndex = 2;
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // RecieveFromNandemoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 112);
            this.ControlBox = false;
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.BT_Receive);
            this.Controls.Add(this.LB_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecieveFromNandemoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "リモコン学習";
            this.ResumeLayout(false);
        }
    }
}
