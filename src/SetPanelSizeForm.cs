/*
 * Dialog that lets the user set the width and height of one panel item, previewing the size on the
 * PN_Sample panel. Each typed value is checked when its text box is validated: it must be at least
 * 5, and that value times the item count (XSuu across, YSuu down) must stay within twice the
 * primary screen size minus 100. Rejected values are overwritten with the preview's current size.
 * OK returns the preview size in retSize, so only accepted values ever leave the dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PanelMaker
{
    public class SetPanelSizeForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the constructor's w and h until OK replaces it with the preview size; Cancel
        /// leaves the constructor values.
        /// </summary>
        public System.Drawing.Size retSize;
        private int XSuu;
        private int YSuu;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox ED_Width;
        private System.Windows.Forms.TextBox ED_Height;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button BT_OK;
        private System.Windows.Forms.Button BT_Cancel;
        private System.Windows.Forms.Panel PN_Sample;
        private System.Windows.Forms.Label label3;
        public SetPanelSizeForm(int w , int h ,int xsuu , int ysuu)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();
            ED_Height.Text = h.ToString() ;
            ED_Width.Text = w.ToString();
            retSize = new System.Drawing.Size(w, h);
            XSuu = xsuu;
            YSuu = ysuu;
            // Runs the same check once on the initial values, so an out-of-range w or h shows the
            // preview's designer size in its box instead.
            SetSamlleSize();
        }

        /// <summary>
        /// Width and height are handled the same way: parse, check the range, then either resize
        /// the preview or put the preview size back into the box.
        /// </summary>
        private void SetSamlleSize()
        {
            int w = 0;
            try
            {
                // Text that is not a number, or lies outside Int16 (above 32767), throws here; the
                // catch turns it into 0, which the check then rejects.
                w = Convert.ToInt16( ED_Width.Text );
            }
            catch
            {
                w = 0;
            }
            // With a 1920-pixel-wide screen and XSuu = 10 the limit is 3740: 300 (3000) is
            // accepted, while 400 (4000) is replaced by the current preview width.
            if ((w < 5) ||
                (w * XSuu > Screen.PrimaryScreen.Bounds.Width * 2 - 100))
            {
                ED_Width.Text = PN_Sample.Width.ToString();
            }
            else
            {
                PN_Sample.Width = w;
            }
            try
            {
                w = Convert.ToInt16(ED_Height.Text);
            }
            catch
            {
                w = 0;
            }
            if ((w < 5) ||
                (w * YSuu > Screen.PrimaryScreen.Bounds.Height * 2 - 100))
            {
                ED_Height.Text = PN_Sample.Height.ToString();
            }
            else
            {
                PN_Sample.Height = w;
            }
    }

        private void ED_Width_Validated(object sender, System.EventArgs e)
        {
            SetSamlleSize();
        }

        private void ED_Height_Validated(object sender, System.EventArgs e)
        {
            SetSamlleSize();
        }

        private void BT_OK_Click(object sender, System.EventArgs e)
        {
            // Reads the preview panel, not the text boxes, so the result is always the last
            // accepted size.
            retSize = new System.Drawing.Size(PN_Sample.Width, PN_Sample.Height);
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void BT_Cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        /// <summary> 使用中のリソースをすべてクリーンアップします。</summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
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
            this.ED_Width = new System.Windows.Forms.TextBox();
            this.ED_Height = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.BT_OK = new System.Windows.Forms.Button();
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.PN_Sample = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ED_Width
            // 
            this.ED_Width.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(128)));
            this.ED_Width.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ED_Width.Location = new System.Drawing.Point(96, 16);
            this.ED_Width.Name = "ED_Width";
            this.ED_Width.Size = new System.Drawing.Size(100, 31);
            this.ED_Width.TabIndex = 1;
            this.ED_Width.Validated += new System.EventHandler(this.ED_Width_Validated);
            // 
            // ED_Height
            // 
            this.ED_Height.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(128)));
            this.ED_Height.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.ED_Height.Location = new System.Drawing.Point(368, 12);
            this.ED_Height.Name = "ED_Height";
            this.ED_Height.Size = new System.Drawing.Size(100, 31);
            this.ED_Height.TabIndex = 2;
            this.ED_Height.Validated += new System.EventHandler(this.ED_Height_Validated);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "1個の横幅";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(295, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "1個の高さ";
            // 
            // BT_OK
            // 
            this.BT_OK.Location = new System.Drawing.Point(84, 329);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new System.Drawing.Size(128, 44);
            this.BT_OK.TabIndex = 5;
            this.BT_OK.Text = "OK";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new System.Drawing.Point(356, 329);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new System.Drawing.Size(128, 44);
            this.BT_Cancel.TabIndex = 6;
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // PN_Sample
            // 
            this.PN_Sample.BackColor = System.Drawing.Color.Cyan;
            this.PN_Sample.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PN_Sample.Location = new System.Drawing.Point(84, 75);
            this.PN_Sample.Name = "PN_Sample";
            this.PN_Sample.Size = new System.Drawing.Size(200, 100);
            this.PN_Sample.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(92, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(108, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "変更後の1個の大きさ";
            // 
            // SetPanelSizeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(537, 385);
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.PN_Sample);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ED_Height);
            this.Controls.Add(this.ED_Width);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetPanelSizeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "パネルサイズ設定";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
