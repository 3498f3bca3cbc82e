using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Learns one code with the TYO remote (the serial code in Tyoudai): learning starts when the
    /// dialog opens, Tyoudai.ReceiveRemocon writes its state into the message label and waits
    /// until a code comes or キャンセル calls Tyoudai.StopRecieve. RetData holds the code as
    /// ReceiveRemocon gives it (hex pairs, the form Tyoudai.Send takes). When nothing came (no
    /// device found, no answer), the dialog says so and stays open until closed.
    /// </summary>
    public class RecieveFormTyoudai : Form
    {
        public string RetData = "";
        private bool mReceiving = false;
        private bool mStopped = false;
        private Label LB_Message;
        private Button BT_Cancel;

        public RecieveFormTyoudai()
        {
            InitializeComponent();
        }

        internal bool Receive()
        {
            mReceiving = true;
            mStopped = false;
            try
            {
                RetData = Tyoudai.ReceiveRemocon(LB_Message);
            }
            finally
            {
                mReceiving = false;
            }
            if (mStopped)
            {
                this.DialogResult = DialogResult.Cancel;
                return false;
            }
            if (RetData == "")
            {
                LB_Message.Text += "\r\nリモコンデータを受信できませんでした。";
                BT_Cancel.Text = "閉じる";
                return false;
            }
            this.DialogResult = DialogResult.OK;
            return true;
        }

        private void RecieveFormTyoudai_Shown(object sender, EventArgs e)
        {
            Receive();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            if (mReceiving)
            {
                // ReceiveRemocon returns on its next turn of the wait loop; Receive then closes.
                mStopped = true;
                Tyoudai.StopRecieve();
                return;
            }
            this.DialogResult = DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            this.LB_Message = new System.Windows.Forms.Label();
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_Message
            // 
            this.LB_Message.Location = new System.Drawing.Point(12, 12);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(290, 48);
            this.LB_Message.TabIndex = 0;
            this.LB_Message.Text = "";
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new System.Drawing.Point(112, 70);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new System.Drawing.Size(90, 30);
            this.BT_Cancel.TabIndex = 1;
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // RecieveFormTyoudai
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 112);
            this.ControlBox = false;
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.LB_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecieveFormTyoudai";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "リモコン学習";
            this.Shown += new System.EventHandler(this.RecieveFormTyoudai_Shown);
            this.ResumeLayout(false);
        }
    }
}
