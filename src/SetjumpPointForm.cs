/*
 * Shows a bitmap in a scrolling panel and lets the user click a point on it, returning the point
 * relative to a corner of the image. The corner is picked by whether Kind contains 左上, 右上, 左下 or
 * 右下; the click is then stored in RetPoint, with the image width and/or height subtracted for
 * right and bottom corners. On Shown the same rule runs in reverse to draw the ★ label at the
 * default point, unless both defaults are -1. OK and 再所得 both close with DialogResult.OK; the
 * second also sets Again, so the caller has to check Again to tell them apart.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PanelMaker
{
    public class SetjumpPointForm : System.Windows.Forms.Form
    {
        private Bitmap TargetBMP;
        private int DefaultX;
        private int DefaultY;
        private string Kind;
        public System.Drawing.Size WinSize;
        public Boolean Again;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button BT_OK;
        private System.Windows.Forms.Panel PN_Gazou;
        private System.Windows.Forms.PictureBox Gazou;
        private System.Windows.Forms.Label LB_Star;
        private System.Windows.Forms.Button BT_Again;
        private System.Windows.Forms.Button BT_Cancel;
        /// <summary>
        /// Starts as the default point, so pressing OK without clicking returns defX/defY
        /// unchanged.
        /// </summary>
        public Point RetPoint = new Point(-1, -1);
        public SetjumpPointForm(Bitmap bmp , String kind ,int defX , int defY )
        {
            InitializeComponent();
            TargetBMP = bmp;
            DefaultX = defX;
            DefaultY = defY;
            RetPoint = new Point(defX, defY);
            Kind = kind;

            // The window is sized to the image plus the button strip, widened enough to show the
            // Cancel button and capped at the screen height minus 50; anything larger scrolls
            // inside PN_Gazou.
            ClientSize = new System.Drawing.Size(TargetBMP.Width, TargetBMP.Height + panel1.Height);
            Gazou.Left = 0;
            Gazou.Top = 0;
            PN_Gazou.Width = bmp.Width;
            PN_Gazou.Height = bmp.Height;
            Gazou.Width = TargetBMP.Width;
            Gazou.Height = TargetBMP.Height;
            Gazou.Image = bmp ;
            Height = TargetBMP.Height + panel1.Height + 50;
            Width = TargetBMP.Width + 30;
            if (Width < BT_Cancel.Right + 20)
            {
                Width = BT_Cancel.Right + 20;
            }
            if (Height > Screen.PrimaryScreen.Bounds.Height - 50)
            {
                Height = Screen.PrimaryScreen.Bounds.Height - 50;
            }
        }
        private void BT_OK_Click(object sender, System.EventArgs e)
        {
            // Gazou is sized to the bitmap in the constructor, so this is the image size.
            WinSize = new System.Drawing.Size(Gazou.Width, Gazou.Height);
            DialogResult = DialogResult.OK;
            Close();
        }
        private void Gazou_MouseDown(object sender, MouseEventArgs e)
        {
            // The star is drawn at the raw click position, before any corner offset is applied.
            SetStar(new Point(e.X, e.Y));

            RetPoint = new Point(e.X, e.Y);
            // If Kind matches none of the four corners, RetPoint keeps the raw click coordinates
            // set just above.
            if (Kind.IndexOf("左上") > 0)
            {
                RetPoint = new Point(e.X, e.Y);
            }
            else if (Kind.IndexOf("右上") > 0)
            {
                // With an 800-pixel-wide image and a click at (750, 20), the 右上 case stores (-50,
                // 20).
                RetPoint = new Point(e.X- TargetBMP.Width , e.Y);
            }
            else if (Kind.IndexOf("左下") > 0)
            {
                RetPoint = new Point(e.X , e.Y- TargetBMP.Height);
            }
            else if (Kind.IndexOf("右下") > 0)
            {
                RetPoint = new Point(e.X- TargetBMP.Width , e.Y- TargetBMP.Height);
            }
        }
        private void SetStar(Point e)
        {
            Point pos;
            int x, y;
            // Gazou's mouse coordinates are image coordinates, but LB_Star sits in the scrolled
            // panel; adding AutoScrollPosition (zero or negative) converts to the visible
            // position, and half the label size is subtracted to centre the star on the point.
            pos = PN_Gazou.AutoScrollPosition;
            x = e.X + pos.X;
            y = e.Y + pos.Y;
            LB_Star.Left = x - LB_Star.Width / 2;
            LB_Star.Top = y - LB_Star.Height / 2;
            LB_Star.Visible = true;
        }

        /// <summary>
        /// Moves the window up if its bottom would pass the screen height minus 50, then centres it
        /// horizontally.
        /// </summary>
        private void SetjumpPointForm_Shown(object sender, EventArgs e)
        {
            if ((Top + Height) > Screen.PrimaryScreen.Bounds.Height - 50)
            {
                Top = Screen.PrimaryScreen.Bounds.Height - Height - 50;
            }
            Left = (Screen.PrimaryScreen.Bounds.Width - Width) / 2;
            if ((DefaultX == -1) && (DefaultY == -1))
            {
                LB_Star.Visible = false;
            }
            else
            {
                if (Kind.IndexOf("左上") > 0)
                {
                    SetStar(new Point(DefaultX, DefaultY));
                }
                else if (Kind.IndexOf("右上") > 0)
                {
                    // Reverses the click conversion: a stored (-50, 20) on an 800-pixel-wide image
                    // puts the star back at (750, 20).
                    SetStar(new Point(TargetBMP.Width + DefaultX, DefaultY));
                }
                else if (Kind.IndexOf("左下") > 0)
                {
                    SetStar(new Point(DefaultX, TargetBMP.Height + DefaultY));
                }
                else if (Kind.IndexOf("右下") > 0)
                {
                    SetStar(new Point(TargetBMP.Width + DefaultX, TargetBMP.Height + DefaultY));
                }
            }
        }

        private void BT_Again_Click(object sender, EventArgs e)
        {
            Again = true;
            DialogResult = DialogResult.OK;
            Close();
        }
        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary> 使用中のリソースをすべてクリーンアップします。</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.BT_Again = new System.Windows.Forms.Button();
            this.BT_OK = new System.Windows.Forms.Button();
            this.PN_Gazou = new System.Windows.Forms.Panel();
            this.LB_Star = new System.Windows.Forms.Label();
            this.Gazou = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.PN_Gazou.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gazou)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.panel1.Controls.Add(this.BT_Cancel);
            this.panel1.Controls.Add(this.BT_Again);
            this.panel1.Controls.Add(this.BT_OK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 1039);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1327, 70);
            this.panel1.TabIndex = 1;
            // 
            // BT_Cancel
            // 
            this.BT_Cancel.Location = new System.Drawing.Point(464, 23);
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.Size = new System.Drawing.Size(88, 35);
            this.BT_Cancel.TabIndex = 2;
            this.BT_Cancel.Text = "Cancel";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // BT_Again
            // 
            this.BT_Again.Location = new System.Drawing.Point(347, 25);
            this.BT_Again.Name = "BT_Again";
            this.BT_Again.Size = new System.Drawing.Size(88, 35);
            this.BT_Again.TabIndex = 1;
            this.BT_Again.Text = "再所得";
            this.BT_Again.UseVisualStyleBackColor = true;
            this.BT_Again.Click += new System.EventHandler(this.BT_Again_Click);
            // 
            // BT_OK
            // 
            this.BT_OK.Location = new System.Drawing.Point(175, 24);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new System.Drawing.Size(88, 35);
            this.BT_OK.TabIndex = 0;
            this.BT_OK.Text = "OK";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            // 
            // PN_Gazou
            // 
            this.PN_Gazou.AutoScroll = true;
            this.PN_Gazou.Controls.Add(this.LB_Star);
            this.PN_Gazou.Controls.Add(this.Gazou);
            this.PN_Gazou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PN_Gazou.Location = new System.Drawing.Point(0, 0);
            this.PN_Gazou.Name = "PN_Gazou";
            this.PN_Gazou.Size = new System.Drawing.Size(1327, 1039);
            this.PN_Gazou.TabIndex = 2;
            // 
            // LB_Star
            // 
            this.LB_Star.AutoSize = true;
            this.LB_Star.ForeColor = System.Drawing.Color.Red;
            this.LB_Star.Location = new System.Drawing.Point(579, 327);
            this.LB_Star.Name = "LB_Star";
            this.LB_Star.Size = new System.Drawing.Size(26, 18);
            this.LB_Star.TabIndex = 2;
            this.LB_Star.Text = "★";
            // 
            // Gazou
            // 
            this.Gazou.Location = new System.Drawing.Point(-3, 81);
            this.Gazou.Name = "Gazou";
            this.Gazou.Size = new System.Drawing.Size(800, 450);
            this.Gazou.TabIndex = 1;
            this.Gazou.TabStop = false;
            this.Gazou.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Gazou_MouseDown);
            // 
            // SetjumpPointForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1327, 1109);
            this.Controls.Add(this.PN_Gazou);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MinimizeBox = false;
            this.Name = "SetjumpPointForm";
            this.Text = "SetjumpPointForm";
            this.Shown += new System.EventHandler(this.SetjumpPointForm_Shown);
            this.panel1.ResumeLayout(false);
            this.PN_Gazou.ResumeLayout(false);
            this.PN_Gazou.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Gazou)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
