/*
 * A borderless form that draws one button of a panel in one of two modes: a colored command view,
 * or a picture view made of a background image, a foreground image and three stacked text labels.
 * A static panel number shared by every instance decides whether ButtonInfo1 or ButtonInfo2 is
 * shown. Display needs the static MainFm and the chosen button info to be assigned first, and it
 * reads MainForm's selection and group tables. Loaded image file names are cached, so a repeated
 * Display reloads an image only when its name changes or when kyousei forces it. Mouse clicks on
 * the child controls raise the left or right click event with this button's number.
 */
namespace PanelMaker
{
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

#region ButtonPanelの定義
/// <summary>
/// ButtonPanel の概要の説明です
/// </summary>
public class ButtonPanel : System.Windows.Forms.Form
{
    /// <summary>
    /// MainForm
    /// </summary>
    public static MainForm MainFm;
    /// <summary>
    /// This button's index as given to the constructor. It is looked up in MainForm.SelectedButton
    /// and passed to the click events.
    /// </summary>
    int Number;
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Holds the three text labels in layer order, Moji1 at the bottom. The constructor fills
    /// indexes 0 to 2.
    /// </summary>
    Label[] TextLabel = new Label[CButtonInfo.TextCount];
    private System.Windows.Forms.Label Moji1;
    private System.Windows.Forms.PictureBox ImageData;
    private System.Windows.Forms.Panel PN_Base;
    private System.Windows.Forms.Label Moji2;
    private System.Windows.Forms.Label Moji3;
    private System.Windows.Forms.Panel Pn_Command;
    private System.Windows.Forms.Label LB_Command;
    private System.Windows.Forms.Label LB_Group;
    /// <summary>
    /// Name of the foreground image now loaded into ImageData, compared with ButtonInfo to skip
    /// reloading; empty means none.
    /// </summary>
    string ImageFileName = "";
    /// <summary>
    /// Name of the background image now loaded into PN_Base, used like ImageFileName.
    /// </summary>
    string BackgroundImageFileName = "";

    /// <summary>
    /// 左クリックの際に発生するイベント
    /// </summary>
    public event EVOnPanelCliick OnPanelLeftClick;
    /// <summary>
    /// 右クリックの際に発生するイベント
    /// </summary>
    public event EVOnPanelCliick OnPanelRightClick;
    //#############################################################
    /// <summary>
    /// ButtonPanel コンストラクタ
    /// </summary>
    public ButtonPanel(int nm)
    {
        Number = nm;
        InitializeComponent();
        // Must follow InitializeComponent, which creates Moji1 to Moji3; before it these fields
        // are null.
        TextLabel[0] = Moji1;
        TextLabel[1] = Moji2;
        TextLabel[2] = Moji3;
    }
    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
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
        this.Moji1 = new System.Windows.Forms.Label();
        this.ImageData = new System.Windows.Forms.PictureBox();
        this.PN_Base = new System.Windows.Forms.Panel();
        this.Moji3 = new System.Windows.Forms.Label();
        this.Moji2 = new System.Windows.Forms.Label();
        this.Pn_Command = new System.Windows.Forms.Panel();
        this.LB_Group = new System.Windows.Forms.Label();
        this.LB_Command = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.ImageData)).BeginInit();
        this.PN_Base.SuspendLayout();
        this.Pn_Command.SuspendLayout();
        this.SuspendLayout();
        // 
        // Moji1
        // 
        this.Moji1.BackColor = System.Drawing.Color.Transparent;
        this.Moji1.Location = new System.Drawing.Point(23, 79);
        this.Moji1.Name = "Moji1";
        this.Moji1.Size = new System.Drawing.Size(100, 23);
        this.Moji1.TabIndex = 0;
        this.Moji1.Text = "label1";
        this.Moji1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Moji1_MouseClick);
        // 
        // ImageData
        // 
        this.ImageData.Location = new System.Drawing.Point(113, 14);
        this.ImageData.Name = "ImageData";
        this.ImageData.Size = new System.Drawing.Size(100, 158);
        this.ImageData.TabIndex = 1;
        this.ImageData.TabStop = false;
        this.ImageData.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Moji1_MouseClick);
        // 
        // PN_Base
        // 
        this.PN_Base.BackColor = System.Drawing.SystemColors.ActiveCaption;
        this.PN_Base.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.PN_Base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.PN_Base.Controls.Add(this.Moji1);
        this.PN_Base.Controls.Add(this.Moji3);
        this.PN_Base.Controls.Add(this.Moji2);
        this.PN_Base.Controls.Add(this.ImageData);
        this.PN_Base.Location = new System.Drawing.Point(0, 0);
        this.PN_Base.Name = "PN_Base";
        this.PN_Base.Size = new System.Drawing.Size(218, 203);
        this.PN_Base.TabIndex = 2;
        this.PN_Base.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Moji1_MouseClick);
        // 
        // Moji3
        // 
        this.Moji3.BackColor = System.Drawing.Color.Transparent;
        this.Moji3.Location = new System.Drawing.Point(48, 198);
        this.Moji3.Name = "Moji3";
        this.Moji3.Size = new System.Drawing.Size(100, 23);
        this.Moji3.TabIndex = 2;
        this.Moji3.Text = "label1";
        this.Moji3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Moji1_MouseClick);
        // 
        // Moji2
        // 
        this.Moji2.BackColor = System.Drawing.Color.Transparent;
        this.Moji2.Location = new System.Drawing.Point(48, 175);
        this.Moji2.Name = "Moji2";
        this.Moji2.Size = new System.Drawing.Size(100, 23);
        this.Moji2.TabIndex = 3;
        this.Moji2.Text = "label1";
        this.Moji2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Moji1_MouseClick);
        // 
        // Pn_Command
        // 
        this.Pn_Command.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
        this.Pn_Command.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Pn_Command.Controls.Add(this.LB_Group);
        this.Pn_Command.Controls.Add(this.LB_Command);
        this.Pn_Command.Location = new System.Drawing.Point(230, 58);
        this.Pn_Command.Name = "Pn_Command";
        this.Pn_Command.Size = new System.Drawing.Size(92, 185);
        this.Pn_Command.TabIndex = 3;
        this.Pn_Command.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Moji1_MouseClick);
        // 
        // LB_Group
        // 
        this.LB_Group.AutoSize = true;
        this.LB_Group.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
        this.LB_Group.Location = new System.Drawing.Point(5, 37);
        this.LB_Group.Name = "LB_Group";
        this.LB_Group.Size = new System.Drawing.Size(52, 16);
        this.LB_Group.TabIndex = 1;
        this.LB_Group.Text = "label1";
        // 
        // LB_Command
        // 
        this.LB_Command.AutoSize = true;
        this.LB_Command.Location = new System.Drawing.Point(3, 4);
        this.LB_Command.Name = "LB_Command";
        this.LB_Command.Size = new System.Drawing.Size(35, 12);
        this.LB_Command.TabIndex = 0;
        this.LB_Command.Text = "label1";
        this.LB_Command.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Moji1_MouseClick);
        // 
        // ButtonPanel
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Red;
        this.ClientSize = new System.Drawing.Size(464, 262);
        this.Controls.Add(this.Pn_Command);
        this.Controls.Add(this.PN_Base);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "ButtonPanel";
        this.Text = "ButtonPanel";
        ((System.ComponentModel.ISupportInitialize)(this.ImageData)).EndInit();
        this.PN_Base.ResumeLayout(false);
        this.Pn_Command.ResumeLayout(false);
        this.Pn_Command.PerformLayout();
        this.ResumeLayout(false);

    }
    #endregion


    /// <summary>
    /// Static, so one call to SetButtonInfoNumber switches every ButtonPanel at once. Each panel
    /// shows the change only on its next Display.
    /// </summary>
    static int mPanelNumber;
    /// <summary>
    /// 現在の表示ボタンパネル番号
    /// </summary>
    public static int PanelNumber
    {
        get
        {
            return mPanelNumber;
        }
    }

    /// <summary>
    /// ボタン情報テーブルの読込番号の設定
    /// </summary>
    /// <param name="n">ボタン情報テーブルの読込番号</param>
    public static void SetButtonInfoNumber(int n)
    {
        mPanelNumber = n;
    }
    public CButtonInfo ButtonInfo1;
    public CButtonInfo ButtonInfo2;
    /// <summary>
    /// 表示されるボタン情報
    /// </summary>
    public CButtonInfo ButtonInfo
    {
        get
        {
            // Only the value 1 selects ButtonInfo1; any other value, including the default 0,
            // selects ButtonInfo2.
            if (mPanelNumber == 1)
            {
                return ButtonInfo1;
            }
            else
            {
                return ButtonInfo2;
            }
        }
    }
    /// <summary>
    /// ButtonInfoを利用して該当するパネルに表示します
    /// </summary>
    public void Display(bool kyousei = false)
    {
        // Command view hides the picture panel and returns early, so none of the image or text
        // work below runs and the cached file names stay as they were.
        if (MainFm.CommandView.Checked)
        {
            PN_Base.Visible = false;
            Pn_Command.Visible = true;
            // A selected button is inset by 2 pixels on every side so the form's red BackColor
            // shows as a frame; for example a 100x60 form gets a 96x56 panel at (2,2).
            if (MainForm.SelectedButton.IndexOf(Number) != -1)
            {
                Pn_Command.Location = new Point(2, 2);
                Pn_Command.Width = this.Width - 4;
                Pn_Command.Height = this.Height - 4;
            }
            else
            {
                Pn_Command.Location = new Point(0, 0);
                Pn_Command.Width = this.Width;
                Pn_Command.Height = this.Height;
            }
            var c = this.ButtonInfo.Command;
            LB_Command.Text = c.GetDisplayCommand();
            // The group '>' shows no group letter.
            if (c.Group != '>')
            {
                LB_Group.Text = c.Group.ToString();
            }
            else
            {
                LB_Group.Text = "";
            }
            // Group kinds 0 to 8 map to fixed colors and any other kind to Aquamarine; a group
            // missing from the list gets White.
            if (MainForm.GroupKindList.ContainsKey(c.Group))
            {
                var t = MainForm.GroupKindList[c.Group];
                Color bc;
                switch (t)
                {
                case 0: bc = Color.Salmon; break;
                case 1: bc = Color.Yellow; break;
                case 2: bc = Color.LightBlue; break;
                case 3: bc = Color.LightGreen; break;
                case 4: bc = Color.LightSkyBlue; break;
                case 5: bc = Color.LightCoral; break;
                case 6: bc = Color.LemonChiffon; break;
                case 7: bc = Color.LightGoldenrodYellow; break;
                case 8: bc = Color.LightGray; break;
                default: bc = Color.Aquamarine; break;
                }
                Pn_Command.BackColor = bc;
            }
            else
            {
                Pn_Command.BackColor = Color.White;
            }
            return;
        }
        PN_Base.Visible = true;
        Pn_Command.Visible = false;
        if (MainForm.SelectedButton.IndexOf(Number) != -1)
        {
            PN_Base.Location = new Point(2, 2);
            PN_Base.Width = this.Width - 4;
            PN_Base.Height = this.Height - 4;
        }
        else
        {
            PN_Base.Location = new Point(0, 0);
            PN_Base.Width = this.Width;
            PN_Base.Height = this.Height;
        }
        if (ButtonInfo.BackgroundImageFileName != "")
        {
            // With a changed name or kyousei true, the image is reloaded; otherwise the current
            // background stays.
            if ((this.BackgroundImageFileName != ButtonInfo.BackgroundImageFileName) | kyousei)
            {
                // A missing file clears the name in ButtonInfo itself, so later calls stop looking
                // for it, and removes the shown background.
                if (!File.Exists(CData.GetImageFileName(ButtonInfo.BackgroundImageFileName)))
                {
                    ButtonInfo.BackgroundImageFileName = "";
                    this.BackgroundImageFileName = "";
                    if (PN_Base.BackgroundImage != null)
                    {
                        PN_Base.BackgroundImage.Dispose();
                        PN_Base.BackgroundImage = null;
                    }
                }
                else
                {
                    this.BackgroundImageFileName = ButtonInfo.BackgroundImageFileName;
                    if (PN_Base.BackgroundImage != null)
                    {
                        PN_Base.BackgroundImage.Dispose();
                    }
                    // The file is loaded, the color (255,255,254) is made transparent, and the
                    // result is copied into a new Bitmap so the loaded one, which keeps its file
                    // open, can be disposed.
                    Bitmap b = new Bitmap(CData.GetImageFileName(this.BackgroundImageFileName));
                    b.MakeTransparent(Color.FromArgb(255, 255, 254));
                    PN_Base.BackgroundImage = new Bitmap(b);
                    b.Dispose();
                }
            }
        }
        else
        {

            if (PN_Base.BackgroundImage != null)
            {
                PN_Base.BackgroundImage.Dispose();
                PN_Base.BackgroundImage = null;
            }
            this.BackgroundImageFileName = "";
        }
        // The back color is applied on every call, whether or not an image was loaded.
        PN_Base.BackColor = ButtonInfo.BackColor;



        if (ButtonInfo.ImageFileName != "")
        {
            if ((this.ImageFileName != ButtonInfo.ImageFileName) | kyousei)
            {
                // The cached name is set before the existence check and cleared again below if the
                // file is missing.
                this.ImageFileName = ButtonInfo.ImageFileName;
                if (ImageData.Image != null)
                {
                    ImageData.Image.Dispose();
                }
                if (!File.Exists(CData.GetImageFileName(ImageFileName)))
                {
                    ButtonInfo.ImageFileName = "";
                    this.ImageFileName = "";
                    ImageData.Image = null;
                }
                else
                {
                    // Same load, transparency and copy steps as the background image above.
                    Bitmap b = new Bitmap(CData.GetImageFileName(ImageFileName));
                    b.MakeTransparent(Color.FromArgb(255, 255, 254));
                    ImageData.Image = new Bitmap(b);
                    ImageData.BackColor = Color.Transparent;
                    b.Dispose();
                }
            }
            // Dock, size mode and padding are applied only while an image is loaded, even when the
            // file itself was not reloaded.
            if (this.ImageFileName != "")
            {
                ImageData.Visible = true;
                ImageData.Dock = DockStyle.Fill;
                ImageData.SizeMode = ButtonInfo.ImageSizeMode;
                ImageData.SizeMode = ButtonInfo.ImageSizeMode;
                ImageData.Padding = ButtonInfo.ImagePadding;
            }
        }
        else
        {
            this.ImageFileName = "";
            if (ImageData.Image != null)
            {
                ImageData.Image.Dispose();
                ImageData.Image = null;
            }
            ImageData.Dock = DockStyle.Fill;
            ImageData.Visible = false;
        }
        // A label with a transparent back color shows its parent, so Moji1 sits in the picture box
        // when it is visible and text draws over the image; otherwise it sits on PN_Base.
        if (ImageData.Visible)
        {
            Moji1.Parent = ImageData;
        }
        else
        {
            Moji1.Parent = PN_Base;
        }

        for (int i = 0; i < CButtonInfo.TextCount; i++)
        {
            CTextAttribute textdata = ButtonInfo.TextData[i];
            // Every label fills its parent, so a layer shows even while the layers under it are
            // empty. For an empty text only Text is cleared. Font, color and visibility stay as
            // the last non-empty text left them.
            TextLabel[i].Dock = DockStyle.Fill;
            if (textdata.VText != "")
            {
                TextLabel[i].Visible = true;
                TextLabel[i].Font = textdata.StrFont;
                TextLabel[i].AutoSize = false;
                TextLabel[i].TextAlign = textdata.TextAligment;
                TextLabel[i].Padding = textdata.Padding;
                TextLabel[i].BackColor = System.Drawing.Color.Transparent;
                TextLabel[i].ForeColor = textdata.StrForeColor;
                TextLabel[i].Text = textdata.VText;
            }
            else
            {
                TextLabel[i].Text = textdata.VText;
            }
        }
        // The labels are chained Moji1 to Moji2 to Moji3 so each transparent layer draws over the
        // one below; with Dock Fill all three cover the same area.
        Moji2.Parent = Moji1;
        Moji3.Parent = Moji2;
        ImageData.Refresh();
    }

    /// <summary>
    /// Shared by the three text labels, ImageData, PN_Base, Pn_Command and LB_Command. Any button
    /// other than Left, including the middle button, raises OnPanelRightClick.
    /// </summary>
    private void Moji1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            OnPanelLeftClick(Number, ButtonInfo);
        }
        else
        {
            OnPanelRightClick(Number, ButtonInfo);
        }
    }
    /// <summary>
    /// ImageDataのリソースを破棄する
    /// </summary>
    public void ImageDispos()
    {
        // ImageFileName is not cleared here, so a later Display reloads the image only when the
        // name changes or kyousei is true.
        if (ImageData.Image != null)
        {
            ImageData.Image.Dispose();
        }
        ImageData.Image = null;
    }
    /// <summary>
    /// BackgroundImageのリソースを破棄する
    /// </summary>
    public void BackgroundImageDispos()
    {
        // Like ImageDispos, this leaves BackgroundImageFileName as it is, so the same reload rule
        // applies to the background.
        if (PN_Base.BackgroundImage != null)
        {
            PN_Base.BackgroundImage.Dispose();
        }
        PN_Base.BackgroundImage = null;
    }

}
#endregion
}
