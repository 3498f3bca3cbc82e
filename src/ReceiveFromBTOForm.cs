/*
 * Drives the USB receiver through one learning session. Shown opens the receiver and starts
 * recording, and 受信完了 stops recording and reads the code. If nothing was received, recording
 * starts again and the dialog stays open; otherwise the code is formatted, the receiver is closed
 * and the dialog ends with OK. FormClosed stops and closes the receiver on every way out.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using USB_IR_Library;

namespace PanelMaker
{
    /// <summary>
    /// Learns one code with the USB infrared receiver of the BTO model: recording starts when the
    /// dialog opens, the user points the remote at the receiver, presses a button, then presses
    /// 受信完了. ReceiveData holds the code in the form CRelayControl.SendBTO parses: the bytes as
    /// comma separated "0x" hex tokens, for example "0x00,0xAC,0x00,0x56".
    /// </summary>
    public class ReceiveFromBTOForm : Form
    {
        public string ReceiveData = "";
        /// <summary>
        /// Null while the receiver is not open; CloseReceiver sets it back to null.
        /// </summary>
        private SafeFileHandle mHandle = null;
        private Label LB_Message;
        private Button BT_OK;
        private Button BT_Cancel;

        public ReceiveFromBTOForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the receiver and starts recording; false (and the dialog says so) when no
        /// receiver is found.
        /// </summary>
        internal bool StartReceive()
        {
            // An open handle is reused, so a retry from EndReceive does not open the receiver a
            // second time.
            if (mHandle == null)
            {
                mHandle = USBIR.openUSBIR(IntPtr.Zero);
            }
            // The open call's result is checked, so a missing receiver leaves mHandle null and
            // disables 受信完了.
            if (mHandle is null)
            {
                LB_Message.Text = "USB赤外線リモコンが見つかりません。";
                BT_OK.Enabled = false;
                return false;
            }
            USBIR.recUSBIRData_Start(mHandle, 38000);
            LB_Message.Text = "リモコンを受光部に向けてボタンを押し、\r\n「受信完了」を押してください。";
            return true;
        }

        /// <summary>
        /// Stops recording and reads the code. With a code, ReceiveData is set and the result is
        /// OK; with none, the dialog says so and records again.
        /// </summary>
        internal bool EndReceive()
        {
            USBIR.recUSBIRData_Stop(mHandle);
            // The buffer has 11000 bytes; the loop below never reads past it.
            byte[] buf = new byte[11000];
            uint freq = 0;
            uint bitLength = 0;
            USBIR.readUSBIRData(mHandle, ref freq, buf, (uint)buf.Length, ref bitLength);
            if (bitLength == 0)
            {
                // StartReceive writes its own prompt, so the failure message is set after it to
                // stay visible.
                StartReceive();
                LB_Message.Text = "受信できませんでした。もう一度ボタンを押し、\r\n「受信完了」を押してください。";
                return false;
            }
            StringBuilder sb = new StringBuilder();
            // The loop formats bitLength * 4 bytes, stopping at the buffer's end. Each byte
            // becomes "0x" plus two upper-case hex digits, with commas between; a bitLength of 1
            // gives four tokens.
            for (int i = 0; i < bitLength * 4 && i < buf.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(',');
                }
                sb.Append("0x").Append(buf[i].ToString("X2"));
            }
            ReceiveData = sb.ToString();
            // The receiver is closed before DialogResult ends the modal dialog.
            CloseReceiver();
            this.DialogResult = DialogResult.OK;
            return true;
        }

        private void CloseReceiver()
        {
            if (mHandle != null)
            {
                USBIR.closeUSBIR(mHandle);
                mHandle = null;
            }
        }

        private void ReceiveFromBTOForm_Shown(object sender, EventArgs e)
        {
            StartReceive();
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            EndReceive();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal dialog, and FormClosed then stops recording.
            this.DialogResult = DialogResult.Cancel;
        }

        private void ReceiveFromBTOForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After a successful EndReceive the handle is already null, so only an open receiver
            // is stopped.
            if (mHandle != null)
            {
                USBIR.recUSBIRData_Stop(mHandle);
            }
            CloseReceiver();
        }

        private void InitializeComponent()
        {
            this.LB_Message = new System.Windows.Forms.Label();
            this.BT_OK = new System.Windows.Forms.Button();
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
            // BT_OK
            // 
            this.BT_OK.Location = new System.Drawing.Point(46, 70);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new System.Drawing.Size(90, 30);
            this.BT_OK.TabIndex = 1;
            this.BT_OK.Text = "受信完了";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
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
            // ReceiveFromBTOForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 112);
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.LB_Message);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReceiveFromBTOForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "リモコン学習";
            this.Shown += new System.EventHandler(this.ReceiveFromBTOForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReceiveFromBTOForm_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
