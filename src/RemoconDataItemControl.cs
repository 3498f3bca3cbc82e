/*
 * Shows one stored remote-control code as a row with an editable memo, a red label for the code
 * text, and buttons to re-learn, test-send or delete it. SetData and GetData convert between the
 * row and a single "memo<TAB>code" string. Learning opens one of three capture dialogs, picked by
 * CPanelFileInfo.RemoconName, and copies the returned code into LB_Data. Sending happens in two
 * places: the test button passes the code text to CData.SendRemocon, and the serial DataReceived
 * handler decodes the same text as hex and writes it to serialPort1 once RcvCount shows the first
 * reply has come in.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace PanelMaker
{
    public class RemoconDataItemControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Counts DataReceived events on serialPort1; only the value 0 leads to the code bytes
        /// being written, so the first event gets different handling from every later one.
        /// </summary>
        private int RcvCount;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox ED_Memo;
        private System.Windows.Forms.Button BT_Gakusyuu;
        private System.Windows.Forms.Button BT_Test;
        private System.Windows.Forms.Button BT_Delete;
        private System.Windows.Forms.Label LB_Data;
        private System.IO.Ports.SerialPort serialPort1;
        /// <summary>
        /// Raised with this control as the argument after the user confirms deletion, so the owner
        /// can drop this row.
        /// </summary>
        public event EVOnEemoconItemDelete OnRemoconIremDeleteClick;
        //コンストラクタ
        public RemoconDataItemControl()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
        }
        /// <summary>
        /// Splits at the first tab only: "TV on\t0A1B" gives memo "TV on" and code "0A1B"; "\t0A1B"
        /// gives an empty memo; text with no tab becomes the code with an empty memo.
        /// </summary>
        public void SetData(string s )
        {
            int a;
            a = s.IndexOf('\t');
            if (a != -1)
            {
                if (a == 0)
                {
                    ED_Memo.Text = "";
                    LB_Data.Text = s.Substring(1);
                }
                else
                {
                    ED_Memo.Text = s.Substring(0, a);
                    LB_Data.Text = s.Substring(a + 1);
                }
            }
            else
            {
                ED_Memo.Text = "";
                LB_Data.Text = s;
            }
        }
        /// <summary>
        /// Inverse of SetData; the string round-trips as long as the memo itself holds no tab,
        /// because SetData splits at the first tab.
        /// </summary>
        public string GetData()
        {
            return ED_Memo.Text + "\t" + LB_Data.Text;
        }
        /// <summary>
        /// The code text without the memo, the same text the test button and the serial handler
        /// send.
        /// </summary>
        public string SendData
        {
            get
            {
                return LB_Data.Text  ;
            }
        }
        /// <summary>
        /// Each capture dialog is shown modally and disposed afterwards; only an OK result replaces
        /// the code, and a RemoconName other than the three checked leaves it unchanged.
        /// </summary>
        private void BT_Gakusyuu_Click(object sender, System.EventArgs e)
        {
            if (CPanelFileInfo.RemoconName == "BTO")
            {
                ReceiveFromBTOForm rf = new ReceiveFromBTOForm();
                if (rf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    LB_Data.Text = rf.ReceiveData;
                }
                rf.Dispose();
            }
            else if (CPanelFileInfo.RemoconName == "TYO")
            {
                RecieveFormTyoudai rf = new RecieveFormTyoudai();
                if (rf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    LB_Data.Text = rf.RetData;
                }
                rf.Dispose();

            }
            else if (CPanelFileInfo.RemoconName == "NAN")
            {
                RecieveFromNandemoForm rf = new RecieveFromNandemoForm();
                if (rf.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    LB_Data.Text = rf.RetData;
                }
                else
                {
                    // Only the "NAN" dialog reports a failure; for the other two a non-OK result
                    // silently keeps the old code.
                    MessageBox.Show(rf.ErrorStr);
                }
                rf.Dispose();
            }

         }

        private void BT_Test_Click(object sender, System.EventArgs e)
        {
            // A false return from CData.SendRemocon is the only failure signal checked here.
            if (CData.SendRemocon(LB_Data.Text,SetRemoconControl.PortNum) == false)
            {
                MessageBox.Show("送信できませんでした。");
            }
        }

        private void BT_Delete_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("このデータを削除してもいいですか？", "", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // The row does not remove itself; the event subscriber has to do it.
                OnRemoconIremDeleteClick(this);
            }
        }

        /// <summary>
        /// RcvCount counts DataReceived events on this port. On the first event, two incoming bytes
        /// are consumed, then the code text is sent as bytes. On every later event, two bytes are
        /// consumed, then the port closes after 600 ms.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (RcvCount == 0)
            {
                string s;
                int c;
                int size;
                int a, b;
                string as16;
                char c1, c2;
                s = LB_Data.Text;
                // Two hex characters make one byte, so a 9-character code gives 4 bytes and the
                // last character is ignored.
                byte[] dt = new byte[s.Length / 2];

                size = dt.Length;
                as16 = "0123456789ABCDEF";
                for (c = 0; c < size; c++)
                {
                    c1 = s[c * 2];
                    c2 = s[c * 2 + 1];
                    a = as16.IndexOf(c1);
                    b = as16.IndexOf(c2);
                    // Each character pair is looked up in the digit string: "1A" gives 1*16 + 10 =
                    // 26.
                    dt[c] = (byte)(a * 16 + b);
                }
                byte[] kk = new byte[2];
                // The two incoming bytes are read off the port before the code bytes are written.
                serialPort1.Read(kk, 0, 2);
                serialPort1.Write(dt, 0, size);
            }
            else
            {
                byte[] kk = new byte[2];
                serialPort1.Read(kk, 0, 2);
                // The 600 ms pause comes after the two bytes are read and before the port is
                // closed.
                System.Threading.Thread.Sleep(600);
                serialPort1.Close();
            }
            RcvCount++;
        }

        /// <summary> 使用中のリソースをすべてクリーンアップします。</summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    // serialPort1 was constructed with this container, so disposing the container
                    // also disposes the port.
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.ED_Memo = new System.Windows.Forms.TextBox();
            this.BT_Gakusyuu = new System.Windows.Forms.Button();
            this.BT_Test = new System.Windows.Forms.Button();
            this.BT_Delete = new System.Windows.Forms.Button();
            this.LB_Data = new System.Windows.Forms.Label();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(128)));
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 11);
            this.label1.TabIndex = 0;
            this.label1.Text = "メモ";
            // 
            // ED_Memo
            // 
            this.ED_Memo.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(128)));
            this.ED_Memo.Location = new System.Drawing.Point(40, 3);
            this.ED_Memo.Name = "ED_Memo";
            this.ED_Memo.Size = new System.Drawing.Size(80, 18);
            this.ED_Memo.TabIndex = 1;
            // 
            // BT_Gakusyuu
            // 
            this.BT_Gakusyuu.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(128)));
            this.BT_Gakusyuu.Location = new System.Drawing.Point(131, 3);
            this.BT_Gakusyuu.Name = "BT_Gakusyuu";
            this.BT_Gakusyuu.Size = new System.Drawing.Size(58, 19);
            this.BT_Gakusyuu.TabIndex = 2;
            this.BT_Gakusyuu.Text = "再学習";
            this.BT_Gakusyuu.UseVisualStyleBackColor = true;
            this.BT_Gakusyuu.Click += new System.EventHandler(this.BT_Gakusyuu_Click);
            // 
            // BT_Test
            // 
            this.BT_Test.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(128)));
            this.BT_Test.Location = new System.Drawing.Point(195, 3);
            this.BT_Test.Name = "BT_Test";
            this.BT_Test.Size = new System.Drawing.Size(37, 19);
            this.BT_Test.TabIndex = 3;
            this.BT_Test.Text = "テスト";
            this.BT_Test.UseVisualStyleBackColor = true;
            this.BT_Test.Click += new System.EventHandler(this.BT_Test_Click);
            // 
            // BT_Delete
            // 
            this.BT_Delete.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(128)));
            this.BT_Delete.Location = new System.Drawing.Point(237, 3);
            this.BT_Delete.Name = "BT_Delete";
            this.BT_Delete.Size = new System.Drawing.Size(35, 19);
            this.BT_Delete.TabIndex = 4;
            this.BT_Delete.Text = "削除";
            this.BT_Delete.UseVisualStyleBackColor = true;
            this.BT_Delete.Click += new System.EventHandler(this.BT_Delete_Click);
            // 
            // LB_Data
            // 
            this.LB_Data.Font = new System.Drawing.Font("MS UI Gothic", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(128)));
            this.LB_Data.ForeColor = System.Drawing.Color.Red;
            this.LB_Data.Location = new System.Drawing.Point(6, 23);
            this.LB_Data.Name = "LB_Data";
            this.LB_Data.Size = new System.Drawing.Size(262, 11);
            this.LB_Data.TabIndex = 5;
            this.LB_Data.Text = "label2";
            // 
            // serialPort1
            // 
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // RemoconDataItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.LB_Data);
            this.Controls.Add(this.BT_Delete);
            this.Controls.Add(this.BT_Test);
            this.Controls.Add(this.BT_Gakusyuu);
            this.Controls.Add(this.ED_Memo);
            this.Controls.Add(this.label1);
            this.Name = "RemoconDataItemControl";
            this.Size = new System.Drawing.Size(288, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
