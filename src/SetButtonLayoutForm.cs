/*
 * Dialog that lets the user tick which layout properties are applied to the selected panels, with
 * one checkbox per flag of a CSetLayoutParam. The constructor copies the flags into the
 * checkboxes, OK copies every checkbox back and closes with OK, and Cancel closes without writing.
 * While CPanelFileInfo.LockBackGroundImage is true, the background-image box starts unchecked and
 * a red notice is shown; otherwise the notice is hidden.
 */
using System;
using System.Windows.Forms;

namespace PanelMaker
{
    public class SetButtonLayoutForm : Form
    {

        /// <summary>
        /// Flags read in the constructor and overwritten only in BT_OK_Click.
        /// </summary>
        CSetLayoutParam SetParam;

        private System.ComponentModel.IContainer components = null;

        public SetButtonLayoutForm(CSetLayoutParam pm)
        {
            InitializeComponent();

            SetParam = pm;

            CB_StringFont1.Checked = SetParam.string1;
            CB_StringFont2.Checked = SetParam.string2;
            CB_StringFont3.Checked = SetParam.string3;
            CB_BkColor.Checked = SetParam.BackColor;
            CB_Image.Checked = SetParam.ImageName;

            // When locked, the stored background-image flag is ignored and the box starts
            // unchecked, and the notice label stays visible only in this case.
            if (CPanelFileInfo.LockBackGroundImage == true)
            {
                CB_BackGroundImage.Checked = false;
            }
            else
            {
                LB_LocingBackImage.Visible = false;
                CB_BackGroundImage.Checked = SetParam.BackBackgroundImageName;
            }

            CB_ImageLayout.Checked = SetParam.ImageLayout;
            CB_ButtonSound.Checked = SetParam.Sound;

        }

        /// <summary>
        /// Every flag is written, background image included, from whatever the boxes show at this
        /// moment.
        /// </summary>
        private void BT_OK_Click(object sender, EventArgs e)
        {
            SetParam.string1 = CB_StringFont1.Checked;
            SetParam.string2 = CB_StringFont2.Checked;
            SetParam.string3 = CB_StringFont3.Checked;
            SetParam.BackColor = CB_BkColor.Checked;
            SetParam.ImageName = CB_Image.Checked;
            SetParam.Sound = CB_ButtonSound.Checked;

            SetParam.ImageLayout = CB_ImageLayout.Checked;


            SetParam.BackBackgroundImageName = CB_BackGroundImage.Checked;

            this.DialogResult = DialogResult.OK;

            Close();

        }

        /// <summary>
        /// Leaves SetParam as the constructor found it.
        /// </summary>
        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            Close();


        }

        /// <summary>
        /// Ticks every box except background image while it is locked, keeping the same rule as the
        /// constructor.
        /// </summary>
        private void BT_AllOn_Click(object sender, EventArgs e)
        {

            bool f = true;

            if (CPanelFileInfo.LockBackGroundImage == true)
            {
                CB_BackGroundImage.Checked=false;
            }
            else
            {
                CB_BackGroundImage.Checked = f;
            }

            CB_BkColor.Checked = f;
            CB_ButtonSound.Checked = f;
            CB_Image.Checked = f;
            CB_ImageLayout.Checked = f;
            CB_StringFont1.Checked = f;
            CB_StringFont2.Checked = f;
            CB_StringFont3.Checked = f;

        }

        /// <summary>
        /// Clears all eight boxes; no lock check is needed since unchecked is the locked state.
        /// </summary>
        private void BT_AllOff_Click(object sender, EventArgs e)
        {

            bool f = false;

            CB_BackGroundImage.Checked = f;
            CB_BkColor.Checked = f;
            CB_ButtonSound.Checked = f;
            CB_Image.Checked = f;
            CB_ImageLayout.Checked = f;
            CB_StringFont1.Checked = f;
            CB_StringFont2.Checked = f;
            CB_StringFont3.Checked = f;
        }

        /// <summary>
        /// Releases designer-held components, then the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the three group boxes for text, image and background, the sound box, the all-on
        /// and all-off buttons and OK and Cancel, and places the lock label beside the
        /// background-image box.
        /// </summary>
        private void InitializeComponent()
        {
            this.CB_StringFont1 = new System.Windows.Forms.CheckBox();
            this.CB_StringFont3 = new System.Windows.Forms.CheckBox();
            this.CB_BkColor = new System.Windows.Forms.CheckBox();
            this.CB_Image = new System.Windows.Forms.CheckBox();
            this.CB_StringFont2 = new System.Windows.Forms.CheckBox();
            this.BT_OK = new System.Windows.Forms.Button();
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.CB_ImageLayout = new System.Windows.Forms.CheckBox();
            this.CB_ButtonSound = new System.Windows.Forms.CheckBox();
            this.CB_BackGroundImage = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.LB_LocingBackImage = new System.Windows.Forms.Label();
            this.BT_AllOn = new System.Windows.Forms.Button();
            this.BT_AllOff = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // CB_StringFont1
            // 
            this.CB_StringFont1.AutoSize = true;
            this.CB_StringFont1.Location = new System.Drawing.Point(6, 21);
            this.CB_StringFont1.Name = "CB_StringFont1";
            this.CB_StringFont1.Size = new System.Drawing.Size(120, 16);
            this.CB_StringFont1.TabIndex = 0;
            this.CB_StringFont1.Text = "文字列1のレイアウト";
            this.CB_StringFont1.UseVisualStyleBackColor = true;
            // 
            // CB_StringFont3
            // 
            this.CB_StringFont3.AutoSize = true;
            this.CB_StringFont3.Location = new System.Drawing.Point(6, 73);
            this.CB_StringFont3.Name = "CB_StringFont3";
            this.CB_StringFont3.Size = new System.Drawing.Size(120, 16);
            this.CB_StringFont3.TabIndex = 1;
            this.CB_StringFont3.Text = "文字列3のレイアウト";
            this.CB_StringFont3.UseVisualStyleBackColor = true;
            // 
            // CB_BkColor
            // 
            this.CB_BkColor.AutoSize = true;
            this.CB_BkColor.Location = new System.Drawing.Point(6, 19);
            this.CB_BkColor.Name = "CB_BkColor";
            this.CB_BkColor.Size = new System.Drawing.Size(60, 16);
            this.CB_BkColor.TabIndex = 2;
            this.CB_BkColor.Text = "背景色";
            this.CB_BkColor.UseVisualStyleBackColor = true;
            // 
            // CB_Image
            // 
            this.CB_Image.AutoSize = true;
            this.CB_Image.Location = new System.Drawing.Point(8, 18);
            this.CB_Image.Name = "CB_Image";
            this.CB_Image.Size = new System.Drawing.Size(48, 16);
            this.CB_Image.TabIndex = 3;
            this.CB_Image.Text = "画像";
            this.CB_Image.UseVisualStyleBackColor = true;
            // 
            // CB_StringFont2
            // 
            this.CB_StringFont2.AutoSize = true;
            this.CB_StringFont2.Location = new System.Drawing.Point(6, 47);
            this.CB_StringFont2.Name = "CB_StringFont2";
            this.CB_StringFont2.Size = new System.Drawing.Size(120, 16);
            this.CB_StringFont2.TabIndex = 4;
            this.CB_StringFont2.Text = "文字列2のレイアウト";
            this.CB_StringFont2.UseVisualStyleBackColor = true;
            // 
            // BT_OK
            // 
            this.BT_OK.Location = new System.Drawing.Point(30, 319);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new System.Drawing.Size(75, 23);
            this.BT_OK.TabIndex = 5;
            this.BT_OK.Text = "適用";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new System.Drawing.Point(147, 319);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new System.Drawing.Size(75, 23);
            this.BT_Cancel.TabIndex = 6;
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 12);
            this.label1.TabIndex = 7;
            this.label1.Text = "選択しているパネルに適用させる書式にチェック";
            // 
            // CB_ImageLayout
            // 
            this.CB_ImageLayout.AutoSize = true;
            this.CB_ImageLayout.Location = new System.Drawing.Point(8, 40);
            this.CB_ImageLayout.Name = "CB_ImageLayout";
            this.CB_ImageLayout.Size = new System.Drawing.Size(72, 16);
            this.CB_ImageLayout.TabIndex = 9;
            this.CB_ImageLayout.Text = "画像位置";
            this.CB_ImageLayout.UseVisualStyleBackColor = true;
            // 
            // CB_ButtonSound
            // 
            this.CB_ButtonSound.AutoSize = true;
            this.CB_ButtonSound.Location = new System.Drawing.Point(162, 162);
            this.CB_ButtonSound.Name = "CB_ButtonSound";
            this.CB_ButtonSound.Size = new System.Drawing.Size(76, 16);
            this.CB_ButtonSound.TabIndex = 10;
            this.CB_ButtonSound.Text = "音声ガイド";
            this.CB_ButtonSound.UseVisualStyleBackColor = true;
            // 
            // CB_BackGroundImage
            // 
            this.CB_BackGroundImage.AutoSize = true;
            this.CB_BackGroundImage.Location = new System.Drawing.Point(6, 41);
            this.CB_BackGroundImage.Name = "CB_BackGroundImage";
            this.CB_BackGroundImage.Size = new System.Drawing.Size(72, 16);
            this.CB_BackGroundImage.TabIndex = 11;
            this.CB_BackGroundImage.Text = "背景画像";
            this.CB_BackGroundImage.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.CB_StringFont2);
            this.groupBox1.Controls.Add(this.CB_StringFont1);
            this.groupBox1.Controls.Add(this.CB_StringFont3);
            this.groupBox1.Location = new System.Drawing.Point(20, 36);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(131, 102);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "文字のレイアウト";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.CB_Image);
            this.groupBox2.Controls.Add(this.CB_ImageLayout);
            this.groupBox2.Location = new System.Drawing.Point(19, 144);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(106, 62);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "画像";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.LB_LocingBackImage);
            this.groupBox3.Controls.Add(this.CB_BkColor);
            this.groupBox3.Controls.Add(this.CB_BackGroundImage);
            this.groupBox3.Location = new System.Drawing.Point(19, 212);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(263, 68);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "背景";
            // 
            // LB_LocingBackImage
            // 
            this.LB_LocingBackImage.AutoSize = true;
            this.LB_LocingBackImage.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.LB_LocingBackImage.ForeColor = System.Drawing.Color.Red;
            this.LB_LocingBackImage.Location = new System.Drawing.Point(84, 42);
            this.LB_LocingBackImage.Name = "LB_LocingBackImage";
            this.LB_LocingBackImage.Size = new System.Drawing.Size(174, 12);
            this.LB_LocingBackImage.TabIndex = 12;
            this.LB_LocingBackImage.Text = "現在、背景画像はロック中です。";
            // 
            // BT_AllOn
            // 
            this.BT_AllOn.Location = new System.Drawing.Point(188, 57);
            this.BT_AllOn.Name = "BT_AllOn";
            this.BT_AllOn.Size = new System.Drawing.Size(75, 23);
            this.BT_AllOn.TabIndex = 15;
            this.BT_AllOn.Text = "全選択";
            this.BT_AllOn.UseVisualStyleBackColor = true;
            this.BT_AllOn.Click += new System.EventHandler(this.BT_AllOn_Click);
            // 
            // BT_AllOff
            // 
            this.BT_AllOff.Location = new System.Drawing.Point(188, 86);
            this.BT_AllOff.Name = "BT_AllOff";
            this.BT_AllOff.Size = new System.Drawing.Size(75, 23);
            this.BT_AllOff.TabIndex = 16;
            this.BT_AllOff.Text = "全解除";
            this.BT_AllOff.UseVisualStyleBackColor = true;
            this.BT_AllOff.Click += new System.EventHandler(this.BT_AllOff_Click);
            // 
            // SetButtonLayoutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 367);
            this.Controls.Add(this.BT_AllOff);
            this.Controls.Add(this.BT_AllOn);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CB_ButtonSound);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.BT_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetButtonLayoutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "一括レイアウト設定";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.CheckBox CB_StringFont1;
        private System.Windows.Forms.CheckBox CB_StringFont3;
        private System.Windows.Forms.CheckBox CB_BkColor;
        private System.Windows.Forms.CheckBox CB_Image;
        private System.Windows.Forms.CheckBox CB_StringFont2;
        private System.Windows.Forms.Button BT_OK;
        private System.Windows.Forms.Button BT_Cancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox CB_ImageLayout;
        private System.Windows.Forms.CheckBox CB_ButtonSound;
        private System.Windows.Forms.CheckBox CB_BackGroundImage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button BT_AllOn;
        private System.Windows.Forms.Button BT_AllOff;
        private System.Windows.Forms.Label LB_LocingBackImage;
    }
}
