/*
 * Startup window for the panel editor: it reopens a saved project (picked from the history list or
 * a file dialog), or creates a new one from an existing table file, from a blank grid, or from a
 * reference image cut into a grid. Every path ends in GoEdit, which hides this window, runs
 * MainForm as a modal dialog, then refreshes the history and thumbnail. Most state passes through
 * static members rather than parameters: CData holds the project file name, folders and display
 * scale, and CPanelFileInfo holds the table name, table folder and remote code. FromTable also
 * reads its inputs from the text boxes, so callers fill ED_SaveFileName and ED_SansyouTbl before
 * calling it. The image path builds a temporary table file and then reuses FromTable.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;



namespace PanelMaker
{
	public class	Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Full path of the table being imported, set by FromTable just before the editor is
		/// opened; public and static so other code can read it without a reference to this form.
		/// </summary>
		public	static
			string	LoadingTblFileName;
		private System.Windows.Forms.Button BT_Sansyou;
		private System.Windows.Forms.TextBox ED_SaveFileName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox ED_TateSuu;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox ED_YokoSuu;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox ED_Height;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox ED_Width;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button BT_OpenFile;
		private System.Windows.Forms.TextBox ED_OpenFileName;
		private System.Windows.Forms.Button BT_SansyouTbl;
		private System.Windows.Forms.TextBox ED_SansyouTbl;
		private System.Windows.Forms.Button BT_FromTable;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox CB_PanelKind;
		private System.Windows.Forms.TabControl MainPage;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabControl tabControl2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button BT_NewPanel;
		private System.Windows.Forms.PictureBox PanelImage;
		private System.Windows.Forms.Panel PN_Rireki;
		/// <summary>
		/// One RirekiItem per history entry, kept in step with PN_Rireki's controls so
		/// DrawRirekiList can dispose the old items before rebuilding.
		/// </summary>
		List<RirekiItem>	RirekiItemList = new List<RirekiItem>();
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button BT_Gazousansyou;
		private System.Windows.Forms.PictureBox Pict_SansyouImage;
		/// <summary>
		/// Path of the chosen reference image; empty means none is set, and BT_NewPanel_Click uses
		/// this to pick between the blank-panel path and the image-to-table path.
		/// </summary>
		string	SansyouGazouFileName = "";
		private System.Windows.Forms.Button BT_KaijoSansyouGazou;
		private System.Windows.Forms.Button BT_DelFromRireki;
		private System.Windows.Forms.Panel PN_Remocon;
		private System.Windows.Forms.ComboBox CB_RimoconKind;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.PictureBox PictRemocon;
		private System.Windows.Forms.PictureBox PICT_TableImage;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox ED_ProjectFolder;
		private System.Windows.Forms.Button BT_MyFolder;
		private System.Windows.Forms.Button BT_DefaultFolder;
		private System.Windows.Forms.CheckBox CB_BackGtoundImage;
		private System.Windows.Forms.Button BT_Brows;
		private System.Windows.Forms.Button BT_PanelImage;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Button BT_MakePanelFolder;
		private System.Windows.Forms.Label label15;
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Order matters: the data folder must exist before settings load, and InitializeComponent
		/// must run before the combo box and project-folder text box are filled.
		/// </summary>
		public Form1()
		{
			System.IO.Directory.CreateDirectory(CData.DataFolder);

			CData.LoadReg("");
			

			InitializeComponent();

			int	srcW = Screen.PrimaryScreen.Bounds.Width;
			int	srcH = Screen.PrimaryScreen.Bounds.Height;
			int	dpi = 100;

			// The dialog's ScWidth and ScHeight are compared with the primary screen bounds that
			// Windows reports, to work out the display scale percentage.
			CheckKaizoudoFm	ckm = new CheckKaizoudoFm();
			ckm.ShowDialog();
			int	orgRealWidth = ckm.ScWidth;
			int orgRealHeight = ckm.ScHeight;
			ckm.Dispose();

			// Ratio of measured to reported size in percent; for example 1920 measured against
			// 1536 reported gives 125. Integer division truncates.
			int W = orgRealWidth * 100 / srcW;
			int H = orgRealHeight * 100 / srcH;
			// A width ratio that matches one of the listed scale steps is taken as is; any other
			// value falls back to the height ratio, which is used without checking it against the
			// steps.
			switch (W)
			{
				case 100:
				case 125:
				case 150:
				case 200:
					dpi = W;
					break;
				default:
					dpi = H;
					break;
			}
			CData.DPI = dpi;

			CData.Kaizoudo = new Point();
			// Rebuilds the scaled resolution from the reported size, e.g. 1536 * 125 / 100 = 1920;
			// the long cast keeps the product from overflowing int.
			CData.Kaizoudo.X = (int)((long)srcW * dpi / 100);
			CData.Kaizoudo.Y = (int)((long)srcH * dpi / 100);

			CPanelKind.Init();
			foreach (string s in CPanelKind.GetComboItems())
			{
				this.CB_PanelKind.Items.Add(s);
			}

			CCommand.LoadCommandTable();

			// A saved project folder that no longer exists is replaced by the data folder, so the
			// read-only folder box never shows a missing path.
			if(!Directory.Exists(CData.NewProjectFolder))
			{
				CData.NewProjectFolder = CData.DataFolder;
			}

			this.ED_ProjectFolder.Text = CData.NewProjectFolder;
			CData.LoadKeyData();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-built layout; BT_OpenFile and BT_DelFromRireki start disabled until a project
		/// is chosen, and PN_Remocon starts hidden until CB_PanelKind_SelectedIndexChanged shows
		/// it.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.BT_Sansyou = new System.Windows.Forms.Button();
			this.ED_SaveFileName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.CB_PanelKind = new System.Windows.Forms.ComboBox();
			this.ED_TateSuu = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ED_YokoSuu = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ED_Height = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ED_Width = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.BT_FromTable = new System.Windows.Forms.Button();
			this.BT_SansyouTbl = new System.Windows.Forms.Button();
			this.ED_SansyouTbl = new System.Windows.Forms.TextBox();
			this.BT_OpenFile = new System.Windows.Forms.Button();
			this.ED_OpenFileName = new System.Windows.Forms.TextBox();
			this.MainPage = new System.Windows.Forms.TabControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.BT_DelFromRireki = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.PN_Rireki = new System.Windows.Forms.Panel();
			this.PanelImage = new System.Windows.Forms.PictureBox();
			this.label9 = new System.Windows.Forms.Label();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.BT_MakePanelFolder = new System.Windows.Forms.Button();
			this.label13 = new System.Windows.Forms.Label();
			this.ED_ProjectFolder = new System.Windows.Forms.TextBox();
			this.BT_MyFolder = new System.Windows.Forms.Button();
			this.BT_DefaultFolder = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.tabControl2 = new System.Windows.Forms.TabControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.BT_Brows = new System.Windows.Forms.Button();
			this.PICT_TableImage = new System.Windows.Forms.PictureBox();
			this.label8 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.BT_PanelImage = new System.Windows.Forms.Button();
			this.CB_BackGtoundImage = new System.Windows.Forms.CheckBox();
			this.PN_Remocon = new System.Windows.Forms.Panel();
			this.PictRemocon = new System.Windows.Forms.PictureBox();
			this.CB_RimoconKind = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.BT_KaijoSansyouGazou = new System.Windows.Forms.Button();
			this.Pict_SansyouImage = new System.Windows.Forms.PictureBox();
			this.BT_Gazousansyou = new System.Windows.Forms.Button();
			this.label7 = new System.Windows.Forms.Label();
			this.BT_NewPanel = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.MainPage.SuspendLayout();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PanelImage)).BeginInit();
			this.tabPage1.SuspendLayout();
			this.tabControl2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PICT_TableImage)).BeginInit();
			this.tabPage4.SuspendLayout();
			this.PN_Remocon.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictRemocon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Pict_SansyouImage)).BeginInit();
			this.SuspendLayout();
			// 
			// BT_Sansyou
			// 
			this.BT_Sansyou.Location = new System.Drawing.Point(1315, 91);
			this.BT_Sansyou.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Sansyou.Name = "BT_Sansyou";
			this.BT_Sansyou.Size = new System.Drawing.Size(125, 51);
			this.BT_Sansyou.TabIndex = 0;
			this.BT_Sansyou.Text = "参照";
			this.BT_Sansyou.UseVisualStyleBackColor = true;
			this.BT_Sansyou.Click += new System.EventHandler(this.BT_Sansyou_Click);
			// 
			// ED_SaveFileName
			// 
			this.ED_SaveFileName.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ED_SaveFileName.Location = new System.Drawing.Point(52, 34);
			this.ED_SaveFileName.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_SaveFileName.Name = "ED_SaveFileName";
			this.ED_SaveFileName.Size = new System.Drawing.Size(494, 36);
			this.ED_SaveFileName.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 12);
			this.label1.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(140, 18);
			this.label1.TabIndex = 2;
			this.label1.Text = "新規プロジェクト名";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(42, 64);
			this.label6.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(104, 18);
			this.label6.TabIndex = 9;
			this.label6.Text = "パネルの種類";
			// 
			// CB_PanelKind
			// 
			this.CB_PanelKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.CB_PanelKind.FormattingEnabled = true;
			this.CB_PanelKind.Location = new System.Drawing.Point(45, 87);
			this.CB_PanelKind.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.CB_PanelKind.Name = "CB_PanelKind";
			this.CB_PanelKind.Size = new System.Drawing.Size(824, 26);
			this.CB_PanelKind.TabIndex = 8;
			this.CB_PanelKind.SelectedIndexChanged += new System.EventHandler(this.CB_PanelKind_SelectedIndexChanged);
			// 
			// ED_TateSuu
			// 
			this.ED_TateSuu.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.ED_TateSuu.Location = new System.Drawing.Point(338, 220);
			this.ED_TateSuu.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_TateSuu.Name = "ED_TateSuu";
			this.ED_TateSuu.Size = new System.Drawing.Size(67, 25);
			this.ED_TateSuu.TabIndex = 7;
			this.ED_TateSuu.Validated += new System.EventHandler(this.ED_TateSuu_Validated);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(238, 220);
			this.label5.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 18);
			this.label5.TabIndex = 6;
			this.label5.Text = "縦の数";
			// 
			// ED_YokoSuu
			// 
			this.ED_YokoSuu.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.ED_YokoSuu.Location = new System.Drawing.Point(103, 210);
			this.ED_YokoSuu.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_YokoSuu.Name = "ED_YokoSuu";
			this.ED_YokoSuu.Size = new System.Drawing.Size(67, 25);
			this.ED_YokoSuu.TabIndex = 5;
			this.ED_YokoSuu.Validated += new System.EventHandler(this.ED_YokoSuu_Validated);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 220);
			this.label4.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 18);
			this.label4.TabIndex = 4;
			this.label4.Text = "横の数";
			// 
			// ED_Height
			// 
			this.ED_Height.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.ED_Height.Location = new System.Drawing.Point(338, 150);
			this.ED_Height.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_Height.Name = "ED_Height";
			this.ED_Height.Size = new System.Drawing.Size(67, 25);
			this.ED_Height.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(262, 160);
			this.label3.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(38, 18);
			this.label3.TabIndex = 2;
			this.label3.Text = "高さ";
			// 
			// ED_Width
			// 
			this.ED_Width.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.ED_Width.Location = new System.Drawing.Point(103, 150);
			this.ED_Width.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_Width.Name = "ED_Width";
			this.ED_Width.Size = new System.Drawing.Size(67, 25);
			this.ED_Width.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 160);
			this.label2.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(44, 18);
			this.label2.TabIndex = 0;
			this.label2.Text = "横幅";
			// 
			// BT_FromTable
			// 
			this.BT_FromTable.Location = new System.Drawing.Point(413, 222);
			this.BT_FromTable.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_FromTable.Name = "BT_FromTable";
			this.BT_FromTable.Size = new System.Drawing.Size(143, 56);
			this.BT_FromTable.TabIndex = 6;
			this.BT_FromTable.Text = "作成";
			this.BT_FromTable.UseVisualStyleBackColor = true;
			this.BT_FromTable.Click += new System.EventHandler(this.BT_FromTable_Click);
			// 
			// BT_SansyouTbl
			// 
			this.BT_SansyouTbl.Location = new System.Drawing.Point(698, 128);
			this.BT_SansyouTbl.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_SansyouTbl.Name = "BT_SansyouTbl";
			this.BT_SansyouTbl.Size = new System.Drawing.Size(160, 45);
			this.BT_SansyouTbl.TabIndex = 5;
			this.BT_SansyouTbl.Text = "その他を参照";
			this.BT_SansyouTbl.UseVisualStyleBackColor = true;
			this.BT_SansyouTbl.Click += new System.EventHandler(this.BT_SansyouTbl_Click);
			// 
			// ED_SansyouTbl
			// 
			this.ED_SansyouTbl.Location = new System.Drawing.Point(72, 90);
			this.ED_SansyouTbl.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_SansyouTbl.Name = "ED_SansyouTbl";
			this.ED_SansyouTbl.Size = new System.Drawing.Size(784, 25);
			this.ED_SansyouTbl.TabIndex = 4;
			// 
			// BT_OpenFile
			// 
			this.BT_OpenFile.Enabled = false;
			this.BT_OpenFile.Location = new System.Drawing.Point(1292, 525);
			this.BT_OpenFile.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_OpenFile.Name = "BT_OpenFile";
			this.BT_OpenFile.Size = new System.Drawing.Size(167, 81);
			this.BT_OpenFile.TabIndex = 3;
			this.BT_OpenFile.Text = "開く";
			this.BT_OpenFile.UseVisualStyleBackColor = true;
			this.BT_OpenFile.Click += new System.EventHandler(this.BT_OpenFile_Click);
			// 
			// ED_OpenFileName
			// 
			this.ED_OpenFileName.Font = new System.Drawing.Font("MS UI Gothic", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.ED_OpenFileName.Location = new System.Drawing.Point(467, 40);
			this.ED_OpenFileName.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_OpenFileName.Name = "ED_OpenFileName";
			this.ED_OpenFileName.ReadOnly = true;
			this.ED_OpenFileName.Size = new System.Drawing.Size(989, 39);
			this.ED_OpenFileName.TabIndex = 4;
			// 
			// MainPage
			// 
			this.MainPage.Controls.Add(this.tabPage2);
			this.MainPage.Controls.Add(this.tabPage1);
			this.MainPage.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MainPage.Location = new System.Drawing.Point(20, 50);
			this.MainPage.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.MainPage.Name = "MainPage";
			this.MainPage.SelectedIndex = 0;
			this.MainPage.Size = new System.Drawing.Size(1510, 668);
			this.MainPage.TabIndex = 5;
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.tabPage2.Controls.Add(this.BT_DelFromRireki);
			this.tabPage2.Controls.Add(this.label10);
			this.tabPage2.Controls.Add(this.PN_Rireki);
			this.tabPage2.Controls.Add(this.PanelImage);
			this.tabPage2.Controls.Add(this.label9);
			this.tabPage2.Controls.Add(this.ED_OpenFileName);
			this.tabPage2.Controls.Add(this.BT_Sansyou);
			this.tabPage2.Controls.Add(this.BT_OpenFile);
			this.tabPage2.Location = new System.Drawing.Point(4, 28);
			this.tabPage2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabPage2.Size = new System.Drawing.Size(1502, 636);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "作成中のパネルプロジェクトを開く";
			// 
			// BT_DelFromRireki
			// 
			this.BT_DelFromRireki.Enabled = false;
			this.BT_DelFromRireki.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.BT_DelFromRireki.Location = new System.Drawing.Point(287, 45);
			this.BT_DelFromRireki.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_DelFromRireki.Name = "BT_DelFromRireki";
			this.BT_DelFromRireki.Size = new System.Drawing.Size(148, 33);
			this.BT_DelFromRireki.TabIndex = 8;
			this.BT_DelFromRireki.Text = "履歴から外す";
			this.BT_DelFromRireki.UseVisualStyleBackColor = true;
			this.BT_DelFromRireki.Click += new System.EventHandler(this.BT_DelFromRireki_Click);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(25, 54);
			this.label10.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(44, 18);
			this.label10.TabIndex = 7;
			this.label10.Text = "履歴";
			// 
			// PN_Rireki
			// 
			this.PN_Rireki.AutoScroll = true;
			this.PN_Rireki.Location = new System.Drawing.Point(5, 76);
			this.PN_Rireki.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PN_Rireki.Name = "PN_Rireki";
			this.PN_Rireki.Size = new System.Drawing.Size(430, 548);
			this.PN_Rireki.TabIndex = 6;
			// 
			// PanelImage
			// 
			this.PanelImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.PanelImage.Location = new System.Drawing.Point(467, 116);
			this.PanelImage.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PanelImage.Name = "PanelImage";
			this.PanelImage.Size = new System.Drawing.Size(815, 490);
			this.PanelImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.PanelImage.TabIndex = 6;
			this.PanelImage.TabStop = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(25, 18);
			this.label9.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(506, 18);
			this.label9.TabIndex = 5;
			this.label9.Text = "プロジェクトファイル(作業中のファイル）を指定して「開く」をおして下さい。";
			// 
			// tabPage1
			// 
			this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.tabPage1.Controls.Add(this.BT_MakePanelFolder);
			this.tabPage1.Controls.Add(this.label13);
			this.tabPage1.Controls.Add(this.ED_ProjectFolder);
			this.tabPage1.Controls.Add(this.BT_MyFolder);
			this.tabPage1.Controls.Add(this.BT_DefaultFolder);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.tabControl2);
			this.tabPage1.Controls.Add(this.ED_SaveFileName);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new System.Drawing.Point(4, 28);
			this.tabPage1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabPage1.Size = new System.Drawing.Size(1502, 636);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "新規パネル作成";
			// 
			// BT_MakePanelFolder
			// 
			this.BT_MakePanelFolder.Location = new System.Drawing.Point(1253, 150);
			this.BT_MakePanelFolder.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_MakePanelFolder.Name = "BT_MakePanelFolder";
			this.BT_MakePanelFolder.Size = new System.Drawing.Size(215, 33);
			this.BT_MakePanelFolder.TabIndex = 11;
			this.BT_MakePanelFolder.Text = "新規パネルフォルダ作成";
			this.BT_MakePanelFolder.UseVisualStyleBackColor = true;
			this.BT_MakePanelFolder.Click += new System.EventHandler(this.BT_MakePanelFolder_Click);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(20, 78);
			this.label13.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(138, 18);
			this.label13.TabIndex = 10;
			this.label13.Text = "プロジェクトフォルダ";
			// 
			// ED_ProjectFolder
			// 
			this.ED_ProjectFolder.Location = new System.Drawing.Point(52, 100);
			this.ED_ProjectFolder.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.ED_ProjectFolder.Name = "ED_ProjectFolder";
			this.ED_ProjectFolder.ReadOnly = true;
			this.ED_ProjectFolder.Size = new System.Drawing.Size(617, 25);
			this.ED_ProjectFolder.TabIndex = 9;
			// 
			// BT_MyFolder
			// 
			this.BT_MyFolder.Location = new System.Drawing.Point(527, 129);
			this.BT_MyFolder.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_MyFolder.Name = "BT_MyFolder";
			this.BT_MyFolder.Size = new System.Drawing.Size(142, 39);
			this.BT_MyFolder.TabIndex = 8;
			this.BT_MyFolder.Text = "フォルダ指定";
			this.BT_MyFolder.UseVisualStyleBackColor = true;
			this.BT_MyFolder.Click += new System.EventHandler(this.BT_MyFolder_Click);
			// 
			// BT_DefaultFolder
			// 
			this.BT_DefaultFolder.Location = new System.Drawing.Point(353, 129);
			this.BT_DefaultFolder.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_DefaultFolder.Name = "BT_DefaultFolder";
			this.BT_DefaultFolder.Size = new System.Drawing.Size(142, 39);
			this.BT_DefaultFolder.TabIndex = 7;
			this.BT_DefaultFolder.Text = "推奨のフォルダ";
			this.BT_DefaultFolder.UseVisualStyleBackColor = true;
			this.BT_DefaultFolder.Click += new System.EventHandler(this.BT_DefaultFolder_Click);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Font = new System.Drawing.Font("MS UI Gothic", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label11.ForeColor = System.Drawing.Color.Red;
			this.label11.Location = new System.Drawing.Point(632, 34);
			this.label11.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(465, 30);
			this.label11.TabIndex = 6;
			this.label11.Text = "まず、プロジェクト名を入力して下さい。";
			// 
			// tabControl2
			// 
			this.tabControl2.Controls.Add(this.tabPage3);
			this.tabControl2.Controls.Add(this.tabPage4);
			this.tabControl2.Location = new System.Drawing.Point(52, 177);
			this.tabControl2.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabControl2.Name = "tabControl2";
			this.tabControl2.SelectedIndex = 0;
			this.tabControl2.Size = new System.Drawing.Size(1390, 404);
			this.tabControl2.TabIndex = 5;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.BT_Brows);
			this.tabPage3.Controls.Add(this.PICT_TableImage);
			this.tabPage3.Controls.Add(this.label8);
			this.tabPage3.Controls.Add(this.BT_FromTable);
			this.tabPage3.Controls.Add(this.BT_SansyouTbl);
			this.tabPage3.Controls.Add(this.ED_SansyouTbl);
			this.tabPage3.Location = new System.Drawing.Point(4, 28);
			this.tabPage3.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabPage3.Size = new System.Drawing.Size(1382, 372);
			this.tabPage3.TabIndex = 0;
			this.tabPage3.Text = "既存のパネルを元に作成";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// BT_Brows
			// 
			this.BT_Brows.Location = new System.Drawing.Point(380, 128);
			this.BT_Brows.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Brows.Name = "BT_Brows";
			this.BT_Brows.Size = new System.Drawing.Size(308, 45);
			this.BT_Brows.TabIndex = 14;
			this.BT_Brows.Text = "テーブルブラウザから選ぶ(推奨)";
			this.BT_Brows.UseVisualStyleBackColor = true;
			this.BT_Brows.Click += new System.EventHandler(this.BT_Brows_Click);
			// 
			// PICT_TableImage
			// 
			this.PICT_TableImage.BackColor = System.Drawing.Color.Turquoise;
			this.PICT_TableImage.Location = new System.Drawing.Point(905, 54);
			this.PICT_TableImage.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PICT_TableImage.Name = "PICT_TableImage";
			this.PICT_TableImage.Size = new System.Drawing.Size(467, 306);
			this.PICT_TableImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.PICT_TableImage.TabIndex = 13;
			this.PICT_TableImage.TabStop = false;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(90, 33);
			this.label8.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(401, 36);
			this.label8.TabIndex = 7;
			this.label8.Text = "既存のパネルフォルダにあるTBLファイルを選んで下さい。\r\nそれをカスタマイズしてパネルが作れます。";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.BT_PanelImage);
			this.tabPage4.Controls.Add(this.CB_BackGtoundImage);
			this.tabPage4.Controls.Add(this.PN_Remocon);
			this.tabPage4.Controls.Add(this.BT_KaijoSansyouGazou);
			this.tabPage4.Controls.Add(this.Pict_SansyouImage);
			this.tabPage4.Controls.Add(this.BT_Gazousansyou);
			this.tabPage4.Controls.Add(this.label7);
			this.tabPage4.Controls.Add(this.BT_NewPanel);
			this.tabPage4.Controls.Add(this.label6);
			this.tabPage4.Controls.Add(this.CB_PanelKind);
			this.tabPage4.Controls.Add(this.ED_TateSuu);
			this.tabPage4.Controls.Add(this.label2);
			this.tabPage4.Controls.Add(this.ED_Width);
			this.tabPage4.Controls.Add(this.label5);
			this.tabPage4.Controls.Add(this.label3);
			this.tabPage4.Controls.Add(this.ED_YokoSuu);
			this.tabPage4.Controls.Add(this.ED_Height);
			this.tabPage4.Controls.Add(this.label4);
			this.tabPage4.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.tabPage4.Location = new System.Drawing.Point(4, 28);
			this.tabPage4.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Padding = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.tabPage4.Size = new System.Drawing.Size(1382, 372);
			this.tabPage4.TabIndex = 1;
			this.tabPage4.Text = "白紙から作成";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// BT_PanelImage
			// 
			this.BT_PanelImage.Location = new System.Drawing.Point(933, 28);
			this.BT_PanelImage.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_PanelImage.Name = "BT_PanelImage";
			this.BT_PanelImage.Size = new System.Drawing.Size(137, 34);
			this.BT_PanelImage.TabIndex = 18;
			this.BT_PanelImage.Text = "パネル画像";
			this.BT_PanelImage.UseVisualStyleBackColor = true;
			this.BT_PanelImage.Click += new System.EventHandler(this.BT_PanelImage_Click);
			// 
			// CB_BackGtoundImage
			// 
			this.CB_BackGtoundImage.AutoSize = true;
			this.CB_BackGtoundImage.Enabled = false;
			this.CB_BackGtoundImage.Location = new System.Drawing.Point(1015, 336);
			this.CB_BackGtoundImage.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.CB_BackGtoundImage.Name = "CB_BackGtoundImage";
			this.CB_BackGtoundImage.Size = new System.Drawing.Size(157, 22);
			this.CB_BackGtoundImage.TabIndex = 17;
			this.CB_BackGtoundImage.Text = "背景画像で取込";
			this.CB_BackGtoundImage.UseVisualStyleBackColor = true;
			// 
			// PN_Remocon
			// 
			this.PN_Remocon.Controls.Add(this.PictRemocon);
			this.PN_Remocon.Controls.Add(this.CB_RimoconKind);
			this.PN_Remocon.Controls.Add(this.label12);
			this.PN_Remocon.Location = new System.Drawing.Point(440, 126);
			this.PN_Remocon.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PN_Remocon.Name = "PN_Remocon";
			this.PN_Remocon.Size = new System.Drawing.Size(442, 164);
			this.PN_Remocon.TabIndex = 16;
			this.PN_Remocon.Visible = false;
			// 
			// PictRemocon
			// 
			this.PictRemocon.Location = new System.Drawing.Point(100, 58);
			this.PictRemocon.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.PictRemocon.Name = "PictRemocon";
			this.PictRemocon.Size = new System.Drawing.Size(328, 104);
			this.PictRemocon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.PictRemocon.TabIndex = 16;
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
			this.CB_RimoconKind.Location = new System.Drawing.Point(137, 12);
			this.CB_RimoconKind.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.CB_RimoconKind.Name = "CB_RimoconKind";
			this.CB_RimoconKind.Size = new System.Drawing.Size(274, 26);
			this.CB_RimoconKind.TabIndex = 15;
			this.CB_RimoconKind.SelectedIndexChanged += new System.EventHandler(this.CB_RimoconKind_SelectedIndexChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(15, 21);
			this.label12.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(94, 18);
			this.label12.TabIndex = 14;
			this.label12.Text = "リモコン機種";
			// 
			// BT_KaijoSansyouGazou
			// 
			this.BT_KaijoSansyouGazou.Location = new System.Drawing.Point(1253, 28);
			this.BT_KaijoSansyouGazou.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_KaijoSansyouGazou.Name = "BT_KaijoSansyouGazou";
			this.BT_KaijoSansyouGazou.Size = new System.Drawing.Size(97, 34);
			this.BT_KaijoSansyouGazou.TabIndex = 13;
			this.BT_KaijoSansyouGazou.Text = "解除";
			this.BT_KaijoSansyouGazou.UseVisualStyleBackColor = true;
			this.BT_KaijoSansyouGazou.Click += new System.EventHandler(this.BT_KaijoSansyouGazou_Click);
			// 
			// Pict_SansyouImage
			// 
			this.Pict_SansyouImage.BackColor = System.Drawing.Color.Turquoise;
			this.Pict_SansyouImage.Location = new System.Drawing.Point(933, 72);
			this.Pict_SansyouImage.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.Pict_SansyouImage.Name = "Pict_SansyouImage";
			this.Pict_SansyouImage.Size = new System.Drawing.Size(417, 252);
			this.Pict_SansyouImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.Pict_SansyouImage.TabIndex = 12;
			this.Pict_SansyouImage.TabStop = false;
			// 
			// BT_Gazousansyou
			// 
			this.BT_Gazousansyou.Location = new System.Drawing.Point(1080, 28);
			this.BT_Gazousansyou.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_Gazousansyou.Name = "BT_Gazousansyou";
			this.BT_Gazousansyou.Size = new System.Drawing.Size(137, 34);
			this.BT_Gazousansyou.TabIndex = 11;
			this.BT_Gazousansyou.Text = "その他の画像";
			this.BT_Gazousansyou.UseVisualStyleBackColor = true;
			this.BT_Gazousansyou.Click += new System.EventHandler(this.BT_Gazousansyou_Click);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(148, 21);
			this.label7.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(433, 36);
			this.label7.TabIndex = 10;
			this.label7.Text = "1個のボタンのサイズと、数を指定して「作成」をおして下さい。\r\n大きさも個数も、後で変更可能です。";
			// 
			// BT_NewPanel
			// 
			this.BT_NewPanel.Location = new System.Drawing.Point(440, 298);
			this.BT_NewPanel.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.BT_NewPanel.Name = "BT_NewPanel";
			this.BT_NewPanel.Size = new System.Drawing.Size(143, 56);
			this.BT_NewPanel.TabIndex = 1;
			this.BT_NewPanel.Text = "作成";
			this.BT_NewPanel.UseVisualStyleBackColor = true;
			this.BT_NewPanel.Click += new System.EventHandler(this.BT_NewPanel_Click);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label14.ForeColor = System.Drawing.Color.Blue;
			this.label14.Location = new System.Drawing.Point(1033, 16);
			this.label14.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(0, 29);
			this.label14.TabIndex = 6;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label15.ForeColor = System.Drawing.Color.Blue;
			this.label15.Location = new System.Drawing.Point(1004, 9);
			this.label15.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(443, 29);
			this.label15.TabIndex = 7;
			this.label15.Text = "HeartyPanelMaker Version 1.793";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.ClientSize = new System.Drawing.Size(1570, 759);
			this.Controls.Add(this.label15);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.MainPage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form1";
			this.Text = "HeartyPanelMaker";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Shown += new System.EventHandler(this.Form1_Shown);
			this.MainPage.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PanelImage)).EndInit();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabControl2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PICT_TableImage)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.PN_Remocon.ResumeLayout(false);
			this.PN_Remocon.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PictRemocon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Pict_SansyouImage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}



		/// <summary>
		/// Lets the user pick a .pnprj file, remembers its folder in the options file, enables Open
		/// and shows the project's thumbnail.
		/// </summary>
		private void BT_Sansyou_Click(object sender, System.EventArgs e)
		{
			// ファイルを開くダイアログクラスのインスタンスを作成 

			OpenFileDialog fileDlg = new OpenFileDialog();


			string	fileName = "";
			string	initFolder = CData.SansyouProjectFolder;

			fileDlg.FileName = fileName;										// デフォルトのファイル名
			fileDlg.InitialDirectory = initFolder;								// 最初に開くフォルダ

			fileDlg.Filter = "Project File|*.pnprj";							// フィルタ

			fileDlg.FilterIndex = 1;

			fileDlg.Title = "プロジェクトファイル"; // 表題
			fileDlg.RestoreDirectory = true; // ダイアログを閉じる前にカレントフォルダを復元

			fileDlg.CheckFileExists = true; // げんそんするﾌｧｲﾙしか入力できない

			fileDlg.CheckPathExists = true; // げんそんするﾊﾟｽしか入力できない



			if (fileDlg.ShowDialog() == DialogResult.OK)
			{
				// This check runs only after the dialog returns OK; when it is true nothing is
				// stored and the Open button stays as it was.
				if(	File.Exists(Path.GetDirectoryName(fileDlg.FileName)+"\\"+Path.GetFileNameWithoutExtension(fileDlg.FileName)+".pnpr"))
				{
					MessageBox.Show("ファイルがありません", "", MessageBoxButtons.OK);
					return;
				}
				CData.SansyouProjectFolder = Path.GetDirectoryName(fileDlg.FileName);
				CData.SaveOptionFile("");
				this.ED_OpenFileName.Text = fileDlg.FileName;
				this.BT_OpenFile.Enabled = true;

				SetPanelImage();
			}
			//ダイアログボックスが不要になったときに外部リソースの即時開放を行なうための処理

			fileDlg.Dispose();
		}

		/// <summary>
		/// Shows the Thumb.png kept in the project's "&lt;name&gt;_Resource" folder, or clears the
		/// picture box when that file is absent.
		/// </summary>
		void	SetPanelImage()
		{
			// The previous image is disposed first so GDI+ handles do not pile up each time the
			// selection changes.
			if(this.PanelImage.Image != null)
			{
				this.PanelImage.Image.Dispose();
				this.PanelImage.Image = null;
			}
			string	pnprjfile = this.ED_OpenFileName.Text;
			string	imgfile = Path.GetDirectoryName(pnprjfile)+"\\"+Path.GetFileNameWithoutExtension(pnprjfile)+"_Resource\\Thumb.png";
			if(File.Exists(imgfile))
			{
				// The bitmap is copied and the file-backed one disposed at once, because a Bitmap
				// made from a file keeps that file locked while it lives.
				Bitmap	tmpimg = new Bitmap(imgfile.Replace('\\', Path.DirectorySeparatorChar));
				this.PanelImage.Image = new Bitmap(tmpimg);
				tmpimg.Dispose();
			}
			else
			{
				this.PanelImage.Image = null;
			}
		}
		/// <summary>
		/// Creates a new project from the size and count boxes, either as a blank grid or by
		/// turning the reference image into a temporary table and passing it through FromTable.
		/// </summary>
		private void BT_NewPanel_Click(object sender, System.EventArgs e)
		{
			if(this.ED_SaveFileName.Text == "")
			{
				MessageBox.Show("プロジェクトファイル名が入力されていません");
				return;
			}


			int		width = 0, height = 0, xwaku = 0, ywaku = 0;
			bool	err = false;
			string	remocon = "";
			bool	defaultmode = false;
			if(this.CB_PanelKind.Text=="")
			{
				MessageBox.Show("パネルの種類が未設定です。");
				return;
			}
			// Only the listed panel kinds are accepted; for the three kinds that set defaultmode,
			// a missing remote choice later falls back to "BTO" instead of stopping.
			if( (this.CB_PanelKind.Text == "HeartyLadderメイン") ||
				(this.CB_PanelKind.Text == "HeartyLadder文字入力ダイアログ") ||
				(this.CB_PanelKind.Text == "HeartyLadderWindows操作") ||
				(this.CB_PanelKind.Text == "HeartyLadderインターネット") ||
				(this.CB_PanelKind.Text == "HeartyLadder機器操作") ||
				(this.CB_PanelKind.Text == "HeartyAi拡大選択時メニュー"))
			{
			}
			else if(this.CB_PanelKind.Text == "HeartyAiキーボード")
			{
				defaultmode = true;
			}
			else if(this.CB_PanelKind.Text == "HeartyAiマウス視線マウスモード")
			{
				defaultmode = true;
			}
			else if(this.CB_PanelKind.Text == "HeartyAiマウス拡大選択モード")
			{
				defaultmode = true;
			}
			else
			{
				MessageBox.Show("現在は未対応です。");
				return;
			}
			// PN_Remocon is visible only for the kinds chosen in
			// CB_PanelKind_SelectedIndexChanged; when hidden, remocon stays empty.
			if(this.PN_Remocon.Visible == true)
			{
				if(this.CB_RimoconKind.SelectedIndex == -1)
				{
					if(defaultmode == true)
					{
						remocon = "BTO";
					}
					else
					{
						MessageBox.Show("利用するリモコンを指定してください");
						return;
					}
				}
				else if(this.CB_RimoconKind.Text == "USB赤外線リモコンアドバンス")
				{
					remocon = "BTO";
				}
				else if(this.CB_RimoconKind.Text == "なんでもIr")
				{
					remocon = "NAN";
				}
				else if(this.CB_RimoconKind.Text == "長崎大学リモコン")
				{
					remocon = "TYO";
				}
			}



			// Convert.ToInt16 throws on text that is not a number or is outside -32768..32767;
			// both cases, like values under the minimum, end in the same error message. Width and
			// height must be at least 10, counts at least 1.
			try
			{
				width = System.Convert.ToInt16(this.ED_Width.Text);
				if(width < 10)
				{
					err = true;
				}
			}
			catch
			{
				err = true;
			}
			if(err)
			{
				MessageBox.Show("横幅が不正です");
				return;
			}


			try
			{
				height = System.Convert.ToInt16(this.ED_Height.Text);
				if(height < 10)
				{
					err = true;
				}
			}
			catch
			{
				err = true;
			}


			if(err)
			{
				MessageBox.Show("高さが不正です");
				return;
			}


			try
			{
				xwaku = System.Convert.ToInt16(this.ED_YokoSuu.Text);
				if(xwaku < 1)
				{
					err = true;
				}
			}
			catch
			{
				err = true;
			}
			if(err)
			{
				MessageBox.Show("横の数が不正です");
				return;
			}


			try
			{
				ywaku = System.Convert.ToInt16(this.ED_TateSuu.Text);
				if(ywaku < 1)
				{
					err = true;
				}
			}
			catch
			{
				err = true;
			}

			if(err)
			{
				MessageBox.Show("縦の数が不正です");
				return;
			}

			CData.ProjectFileName = this.ED_ProjectFolder.Text+"\\"+this.ED_SaveFileName.Text + ".pnprj";
			// The overwrite prompt is asked here only for the blank path; on the image path
			// FromTable asks it itself, so it is never asked twice.
			if(	File.Exists(CData.ProjectFileName) && (this.SansyouGazouFileName == "")			)
			{
				if(MessageBox.Show("すでに同名のプロジェクトがあります。上書きしても良いですか？", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					return;
				}
			}

			E_PanelKind	pk = CPanelKind.GetEnumByComboItem(this.CB_PanelKind.Text);
			CPanelFileInfo	pinfo = new CPanelFileInfo();
			CPanelFileInfo.RemoconName = remocon;
			CData.NewProjectFolder = this.ED_ProjectFolder.Text;
			CData.SaveOptionFile("");
			// Blank path: a fresh resource folder, no source table, and a grid of empty buttons
			// built by Init.
			if(this.SansyouGazouFileName == "")
			{
				CData.MakeResourceFolder(true);
				CPanelFileInfo.TblFileName = "";
				CPanelFileInfo.TblFolder = "";
				pinfo.Init(pk,width,height,xwaku,ywaku,false,0,0,false);
				if(pk == E_PanelKind.AI_Key)
				{
					pinfo.LayoutName = "キーボードパネル";
				}
				else if(pk == E_PanelKind.AI_Mouse_SisenMouse)
				{
					pinfo.LayoutName = "マウスパネル";
				}
				else if(pk == E_PanelKind.AI_Mouse_ZoomSelect)
				{
					pinfo.LayoutName = "マウスパネル";
				}
				GoEdit(pinfo,true);
			}
			else
			{
				// The temporary table's name is chosen per panel kind because FromTable derives
				// the kind again from the file name through GetEnumByFileName.
				string	srcfile;
				if(pk == E_PanelKind.HL_Main)
				{
					srcfile = "mainpanel0.tbl";
				}
				else if(pk == E_PanelKind.HL_Dialog)
				{
					srcfile = "５０音dlg.tbl";
				}
				else if(pk == E_PanelKind.HL_KikiSousa)
				{
					srcfile = "機器操作0.tbl";
				}
				else if(pk == E_PanelKind.HL_WinCtrl)
				{
					srcfile = "Winctrl0.tbl";
				}
				else if(pk == E_PanelKind.AI_Key)
				{
					srcfile = "KeyboardPanel0.tbl";
				}
				else if(pk == E_PanelKind.AI_Mouse_SisenMouse)
				{
					srcfile = "MousePanelM0.tbl";
				}
				else if(pk == E_PanelKind.AI_Mouse_ZoomSelect)
				{
					srcfile = "MousePanelZ0.tbl";
				}
				else if(pk == E_PanelKind.HL_Web)
				{
					srcfile = "WebForm.tbl";
				}
				else
				{
					srcfile = "ClickOp0.tbl";
				}
				string	srcgazoufile = CData.DataFolder+"\\work"+Path.GetFileName(this.SansyouGazouFileName);
				string	srctblfile	 = CData.DataFolder+"\\"+srcfile;
				// FileMode.Create overwrites any file of that name in the data folder; the table
				// is written in code page 932 (Shift_JIS).
				FileStream	fs	= File.Open(srctblfile,FileMode.Create);
				StreamWriter	sw = new StreamWriter(fs,Encoding.GetEncoding(932));
				Bitmap	tmpimg = new Bitmap(this.SansyouGazouFileName);
				// The reference image is stretched to exactly the grid size, e.g. width 80 with 4
				// columns and height 60 with 3 rows gives 320 x 180, so each cell later crops to
				// one button.
				Bitmap	newimg = new Bitmap(width * xwaku,height * ywaku);
				Graphics	gr = Graphics.FromImage(newimg);
				gr.DrawImage(tmpimg,new Rectangle(0,0,width*xwaku,height*ywaku),new Rectangle(0,0,tmpimg.Width,tmpimg.Height),GraphicsUnit.Pixel);
				gr.Dispose();
				tmpimg.Dispose();
				newimg.Save(srcgazoufile.Replace('\\',Path.DirectorySeparatorChar));
				newimg.Dispose();
				// Table layout written: image file name, then "width,height,columns,rows" (the
				// size values copied as typed), then one line per row of empty "@_  " cells, e.g.
				// 3 columns gives "@_  @_  @_  ".
				sw.WriteLine(Path.GetFileName(srcgazoufile));
				sw.WriteLine(this.ED_Width.Text+","+this.ED_Height.Text+","+xwaku.ToString()+","+ywaku.ToString());

				string s = "";
				for(int p=0;p<xwaku;p++)
				{
					s += "@_  ";
				}

				for(int i=0;i<ywaku;i++)
				{
					sw.WriteLine(s);
				}
				if(pk == E_PanelKind.AI_Key)
				{
					sw.WriteLine("レイアウト名=キーボードパネル");
				}
				else if(pk == E_PanelKind.AI_Mouse_SisenMouse)
				{
					sw.WriteLine("レイアウト名=マウスパネル");
				}
				else if(pk == E_PanelKind.AI_Mouse_ZoomSelect)
				{
					sw.WriteLine("レイアウト名=マウスパネル");
				}
				// Remote panels get an empty data block for the chosen remote, closed by <END>, so
				// GetRemoconKind can find the remote code when the table is read back.
				if(CPanelFileInfo.isRemoconPanel(pk))
				{
					if(remocon == "TYO")
					{
						sw.WriteLine("<長大リモコンデータ>");
					}
					else if(remocon == "BTO")
					{
						sw.WriteLine("<ＢＴＯリモコンデータ>");
					}
					else if(remocon == "NAN")
					{
						sw.WriteLine("<なんでもＩＲリモコンデータ>");
					}
					
					sw.WriteLine("<END>");
				}
				sw.Close();
				fs.Close();
				fs.Dispose();
				// FromTable reads the table path from ED_SansyouTbl, so it is set before the call;
				// the temporary image and table are deleted once the editor has closed.
				this.ED_SansyouTbl.Text = srctblfile;
				FromTable(this.CB_BackGtoundImage.Checked);
				ClearSansyouGazou();
				File.Delete(srcgazoufile);
				File.Delete(srctblfile);
				this.ED_SansyouTbl.Text = "";

			}
			this.ED_SaveFileName.Text = "";
			this.ED_SansyouTbl.Text = "";
		}

		/// <summary>
		/// Opens the selected project in the editor after checking that no window already has the
		/// title this program gives to that file.
		/// </summary>
		private void BT_OpenFile_Click(object sender, System.EventArgs e)
		{
			// 現在開いている？ものと同じなら弾く
			if( NativeMethods.FindWindow(null,"HeartyPanelMaker " + this.ED_OpenFileName.Text) != System.IntPtr.Zero)
			{
				MessageBox.Show("現在編集中のファイルです。");
				return;
			}
			CPanelFileInfo	pinfo = new CPanelFileInfo();
			// A leftover ".bkup" file is taken as a sign that editing stopped abnormally; on Yes
			// the current file is kept as ".bkup2" and the backup takes its name.
			if(File.Exists(this.ED_OpenFileName.Text + ".bkup"))
			{
				if(MessageBox.Show("編集中に異常終了したようです。編集中の状態を復元しますか？", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					string	srcfile = this.ED_OpenFileName.Text+".bkup2";
					if(File.Exists(srcfile))
					{
						// File.Move throws when the target exists, so an older ".bkup2" is removed
						// first.
						File.Delete(srcfile);
					}
					File.Move(this.ED_OpenFileName.Text, srcfile);
					File.Move(this.ED_OpenFileName.Text+".bkup", this.ED_OpenFileName.Text);
				}
			}
			pinfo.Load(this.ED_OpenFileName.Text);
			GoEdit(pinfo,false);

			// Runs after the editor closes; it makes sure the project's "<name>_Resource" folder
			// exists.
			string	resFolder = Path.GetDirectoryName(this.ED_OpenFileName.Text)+"\\"+Path.GetFileNameWithoutExtension(this.ED_OpenFileName.Text) + "_Resource";
			if(! Directory.Exists(resFolder))
			{
				Directory.CreateDirectory(resFolder);
			}
		}

		/// <summary>
		/// nw tells MainForm whether the project is new. The file is recorded in the used-file list
		/// before editing and again afterwards with the value CData.ProjectFileName holds once the
		/// dialog returns.
		/// </summary>
		void	GoEdit(CPanelFileInfo pi,bool nw)
		{
			string folder = CData.WindowImageFolder;
			if(! Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
			// This window stays hidden while the modal editor is open and is shown again only
			// after the history and thumbnail are rebuilt.
			this.Visible = false;
			MainForm f = new MainForm(pi,nw);
			CUsedFile.UpdateUsedFile(CData.ProjectFileName);
			f.ShowDialog();
			this.ED_OpenFileName.Text = CData.ProjectFileName;
			CUsedFile.UpdateUsedFile(CData.ProjectFileName);
			f.Dispose();
			DrawRirekiList();
			SetPanelImage();
			this.Visible = true;
		}
		/// <summary>
		/// Lets the user pick a .tbl file, remembers its folder, and previews it with
		/// CData.GetTableImage, disposing the previous preview.
		/// </summary>
		private void BT_SansyouTbl_Click(object sender, System.EventArgs e)
		{
			// ファイルを開くダイアログクラスのインスタンスを作成 

			OpenFileDialog fileDlg = new OpenFileDialog();


			string	fileName = "";
			string	initFolder = CData.SansyouTblFolder;

			fileDlg.FileName = fileName;										// デフォルトのファイル名
			fileDlg.InitialDirectory = initFolder;								// 最初に開くフォルダ

			fileDlg.Filter = "PanelTbl File|*.tbl";							// フィルタ

			fileDlg.FilterIndex = 1;

			fileDlg.Title = "Tableファイル"; // 表題
			fileDlg.RestoreDirectory = true; // ダイアログを閉じる前にカレントフォルダを復元

			fileDlg.CheckFileExists = true; // げんそんするﾌｧｲﾙしか入力できない

			fileDlg.CheckPathExists = true; // げんそんするﾊﾟｽしか入力できない



			if (fileDlg.ShowDialog() == DialogResult.OK)
			{
				if(	File.Exists(Path.GetDirectoryName(fileDlg.FileName)+"\\"+Path.GetFileNameWithoutExtension(fileDlg.FileName)+".pnpr"))
				{
					MessageBox.Show("ファイルがありません", "", MessageBoxButtons.OK);
					return;
				}
				CData.SansyouTblFolder = Path.GetDirectoryName(fileDlg.FileName);
				CData.SaveOptionFile("");
				this.ED_SansyouTbl.Text = fileDlg.FileName;
				if(this.PICT_TableImage.Image!=null)
				{
					this.PICT_TableImage.Image.Dispose();
				}
				this.PICT_TableImage.Image = CData.GetTableImage(fileDlg.FileName,1);
			}
		}

		/// <summary>
		/// Checks the two names and rejects project names containing any character from
		/// CHanyou.GetInvalidChars; false means the table's image is used as button images, not
		/// backgrounds.
		/// </summary>
		private void BT_FromTable_Click(object sender, System.EventArgs e)
		{
			if((this.ED_SaveFileName.Text == "") || (this.ED_SansyouTbl.Text == "") )
			{
				MessageBox.Show("プロジェクトファイル名か参照テーブルファイル名が入力されていません");
				return;
			}
			char[]	ca = CHanyou.GetInvalidChars();
			if(this.ED_SaveFileName.Text.IndexOfAny(ca)>=0)
			{
				MessageBox.Show("プロジェクトファイル名に不正な文字が含まれています。");
				return;
			}
			FromTable(false);
		}

		/// <summary>
		/// Builds a new project from the table named in ED_SansyouTbl: validates it, imports its
		/// sounds, crops one image per button, copies the commands and remote code, then opens the
		/// editor. back selects background images instead of button images.
		/// </summary>
		void	FromTable(bool back)
		{
			CData.ProjectFileName = this.ED_ProjectFolder.Text+"\\"+this.ED_SaveFileName.Text + ".pnprj";
			if(	File.Exists(CData.ProjectFileName))
			{
				if(MessageBox.Show("すでに同名のプロジェクトがあります。上書きしても良いですか？", "", MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					return;
				}
			}
			CSansyouTableInfo TblInfo = new CSansyouTableInfo();
			string	filename = this.ED_SansyouTbl.Text;
			// LoadPanelData returning false stops here with no further message from this method.
			if(!TblInfo.LoadPanelData(filename))
			{
				return;
			}

			CData.ProjectFileName = this.ED_ProjectFolder.Text+"\\"+this.ED_SaveFileName.Text + ".pnprj";
			CData.NewProjectFolder = this.ED_ProjectFolder.Text;
			CData.SaveOptionFile("");
			E_PanelKind	pk = CPanelKind.GetEnumByFileName(filename);

			// Only the listed kinds can be imported; any other kind read from the file name ends
			// with a message.
			switch(pk)
			{
				case E_PanelKind.HL_Main:
				case E_PanelKind.HL_Web:
				case E_PanelKind.HL_Dialog:
				case E_PanelKind.HL_KikiSousa:
				case E_PanelKind.HL_WinCtrl:
				case E_PanelKind.AI_Key:
				case E_PanelKind.AI_Mouse_SisenMouse:
				case E_PanelKind.AI_Mouse_ZoomSelect:
				case E_PanelKind.AI_Zoom:
					break;
				default:
					MessageBox.Show("サポート外のテーブルです");
					return;
					
			}
			CPanelFileInfo	pinfo = new CPanelFileInfo();
			CPanelFileInfo.TblFileName = Path.GetFileName(filename);
			CPanelFileInfo.TblFolder = "";
			LoadingTblFileName = this.ED_SansyouTbl.Text;

			pinfo.Init(pk,TblInfo.OrgYokoSize,TblInfo.OrgTateSize,TblInfo.YokoCount,TblInfo.TateCount,TblInfo.UseAppliSize,TblInfo.YokoSize,TblInfo.TateSize,
				TblInfo.ChangeSameSize);
			pinfo.ImeMode = TblInfo.ImeMode;
			pinfo.LayoutName = TblInfo.LayoutName;

			CData.MakeResourceFolder(true);
			// Sound files sit in a folder named like the table without its extension; each .wav
			// (extension compared in upper case) goes through SelectSoundForm.SetMainFile, and a
			// null result counts as a failure, reported once for all.
			string	srcsoundfolder = Path.GetDirectoryName(filename) + "\\"+Path.GetFileNameWithoutExtension(filename);
			if(Directory.Exists(srcsoundfolder))
			{
				bool	ng1 = false;
				foreach(string s in Directory.GetFiles(srcsoundfolder))
				{
					if(CHanyou.StrConvFileNameToUpper(Path.GetExtension(s)) == ".WAV")
					{
						CwavName.Cwav	cw = SelectSoundForm.SetMainFile(s,false);
						if(cw != null)
						{
							cw.saveWav(CData.GetSoundFolder()+"\\"+Path.GetFileName(s));
						}
						else
						{
							ng1 = true;
						}
					}
				}
				if(ng1)
				{
					MessageBox.Show("読み上げデータは取込に失敗したものがあります");
				}

			}




			// The first grid image is always cropped; the second only when the table declares two
			// panels, and then HaveSecondPanel is set.
			Bitmap	SrcImage = new Bitmap(Path.Combine(Path.GetDirectoryName(filename),TblInfo.ImageFile1));
			MakeButtonFromTable(pinfo,SrcImage,0,back);
			SrcImage.Dispose();
			if(TblInfo.PanelSuu == 2)
			{
				pinfo.HaveSecondPanel = true;
				SrcImage = new Bitmap(Path.Combine(Path.GetDirectoryName(filename),TblInfo.ImageFile2));
				MakeButtonFromTable(pinfo,SrcImage,1,back);
				SrcImage.Dispose();
			}



			this.ED_SaveFileName.Text = "";
			this.ED_SansyouTbl.Text = "";
			if(this.PICT_TableImage.Image != null)
			{
				this.PICT_TableImage.Image.Dispose();
			}
			this.PICT_TableImage.Image = null;

			ClearSansyouGazou();

			SetButtonCommandByTableData(TblInfo,pinfo,pk);
			// A remote panel with no remote block defaults to "BTO"; a code other than TYO, BTO or
			// NAN stops before the editor opens.
			CPanelFileInfo.RemoconName = GetRemoconKind(TblInfo.TailData);
			if(CPanelFileInfo.isRemoconPanel(pk))
			{
				if(CPanelFileInfo.RemoconName == "")
				{
					CPanelFileInfo.RemoconName = "BTO";
				}
				if( (CPanelFileInfo.RemoconName != "TYO") &&
					(CPanelFileInfo.RemoconName != "BTO") &&
					(CPanelFileInfo.RemoconName != "NAN") )
				{
					MessageBox.Show("サポート外のリモコンです");
					return;
				}
			}
			GoEdit(pinfo,true);
		}
		/// <summary>
		/// Drops the reference image: disposes the preview, deletes the temporary image file if
		/// present, and re-enables the size boxes through SetPanelSize.
		/// </summary>
		void	ClearSansyouGazou()
		{
			if(this.Pict_SansyouImage.Image != null)
			{
				this.Pict_SansyouImage.Image.Dispose();
			}
			if(File.Exists(CData.ImageTempFileName))
			{
				File.Delete(CData.ImageTempFileName);
			}
			this.Pict_SansyouImage.Image = null;
			this.CB_BackGtoundImage.Enabled = false;
			this.SansyouGazouFileName = "";
			SetPanelSize();
		}
		/// <summary>
		/// Copies each table button's command into pinfo; buttons are stored row by row, so with 4
		/// columns the cell at row 1, column 2 is index 1 * 4 + 2 = 6.
		/// </summary>
		void	SetButtonCommandByTableData(CSansyouTableInfo tblInfo,CPanelFileInfo pinfo,E_PanelKind pk)
		{
			CPanelFileInfo.RemoconName = GetRemoconKind(tblInfo.TailData);
			int	x,y;
			for(y=0;y<tblInfo.TateCount;y++)
			{
				for(x=0;x<tblInfo.YokoCount;x++)
				{
					CSansyouTableButtonCommandInfo	BtnInfo = tblInfo.GetButtonInfo(0,y,x);

					pinfo.ButtonInfo1[y*tblInfo.YokoCount+x].Command.SetSansyouTableInfo(BtnInfo,pk,tblInfo.TailData);
				}
			}
			if(tblInfo.PanelSuu == 2)
			{
				for(y=0;y<tblInfo.TateCount;y++)
				{
					for(x=0;x<tblInfo.YokoCount;x++)
					{
						CSansyouTableButtonCommandInfo	BtnInfo = tblInfo.GetButtonInfo(1,y,x);
						pinfo.ButtonInfo2[y*tblInfo.YokoCount+x].Command.SetSansyouTableInfo(BtnInfo,pk,tblInfo.TailData);
					}
				}
			}
		}
		/// <summary>
		/// Returns the remote code from the first tail-data key found, checked in the order BTO,
		/// TYO, NAN; empty when none is present.
		/// </summary>
		public	string	GetRemoconKind(Dictionary<string,List<string>> taildata)
		{
			string	rname = "";
			if(taildata.ContainsKey("ＢＴＯリモコンデータ"))
			{
				rname = "BTO";
			}
			else if(taildata.ContainsKey("長大リモコンデータ"))
			{
				rname = "TYO";
			}
			else if(taildata.ContainsKey("なんでもＩＲリモコンデータ"))
			{
				rname = "NAN";
			}

			return rname;
		}
		/// <summary>
		/// Cuts bmp into XCount by YCount cells of Width x Height and saves each as a new image;
		/// num 0 fills ButtonInfo1, 1 fills ButtonInfo2.
		/// </summary>
		void	MakeButtonFromTable(CPanelFileInfo pi,Bitmap bmp,int num,bool bck)
		{
			int	w = pi.Width;
			int h = pi.Height;
			int	x;

			
			for(int y=0;y<pi.YCount;y++)
			{
				for(x=0;x<pi.XCount;x++)
				{
					Bitmap	tmpImg = new Bitmap(w,h);
					Graphics	gr = Graphics.FromImage(tmpImg);
					// The source cell is shrunk by one pixel on every side and stretched back to
					// full size; for 80 x 60 cells, column 2 of row 1 reads from (161, 61) with
					// size 78 x 58.
					gr.DrawImage(bmp,new Rectangle(0,0,w,h),new Rectangle(w*x+1,h*y+1,w-2,h-2),GraphicsUnit.Pixel);
					gr.Dispose();
					string	fileName = CData.GetNewImageFileName("FromTbl");
					// An empty name from GetNewImageFileName leaves that button without an image;
					// the stored name has no extension.
					if(fileName != "")
					{
						tmpImg.Save(fileName);
						if(num==0)
						{
							if(bck)
							{
								pi.ButtonInfo1[pi.XCount*y+x].BackgroundImageFileName = Path.GetFileNameWithoutExtension(fileName);
							}
							else
							{
								pi.ButtonInfo1[pi.XCount*y+x].ImageFileName = Path.GetFileNameWithoutExtension(fileName);
							}
						}
						else
						{
							if(bck)
							{
								pi.ButtonInfo2[pi.XCount*y+x].BackgroundImageFileName = Path.GetFileNameWithoutExtension(fileName);
							}
							else
							{
								pi.ButtonInfo2[pi.XCount*y+x].ImageFileName = Path.GetFileNameWithoutExtension(fileName);
							}
						}
					}
					tmpImg.Dispose();
					//	読み上げファイルだけ先に取り込み
					string	srcsoundfile = CData.GetSoundFolder()+"\\P"+num.ToString()+"-"+ x.ToString().PadLeft(2,'0')+"-"+y.ToString().PadLeft(2,'0')+".wav";
					if(File.Exists(srcsoundfile))
					{
						if(num==0)
						{
							pi.ButtonInfo1[pi.XCount*y+x].SoundFileName = Path.GetFileNameWithoutExtension(srcsoundfile);
						}
						else
						{
							pi.ButtonInfo2[pi.XCount*y+x].SoundFileName = Path.GetFileNameWithoutExtension(srcsoundfile);
						}
					}
				}
			}



			// Row sounds are named "P<panel>--<row>.wav" and column sounds
			// "P<panel>-<column>.wav"; both panel prefixes are checked on every call, whatever num
			// is.
			for(int y=0;y<pi.YCount;y++)
			{
				for(int i=0;i<2;i++)
				{
					string	srcsoundfile = CData.GetSoundFolder()+"\\P"+i.ToString()+"--"+ y.ToString().PadLeft(2,'0')+".wav";
					if(File.Exists(srcsoundfile))
					{
						if(i==0)
						{
							pi.HorizonSound1[y] = Path.GetFileNameWithoutExtension(srcsoundfile);
						}
						else
						{
							pi.HorizonSound2[y] = Path.GetFileNameWithoutExtension(srcsoundfile);
						}
					}
				}
			}
			for(x=0;x<pi.XCount;x++)
			{
				for(int i=0;i<2;i++)
				{
					string	srcsoundfile = CData.GetSoundFolder()+"\\P"+i.ToString()+"-"+ x.ToString().PadLeft(2,'0')+".wav";
					if(File.Exists(srcsoundfile))
					{
						if(i==0)
						{
							pi.VerticalSound1[x] = Path.GetFileNameWithoutExtension(srcsoundfile);
						}
						else
						{
							pi.VerticalSound2[x] = Path.GetFileNameWithoutExtension(srcsoundfile);
						}
					}
				}
			}



		}

		/// <summary>
		/// The used-file list must be loaded before the history panel can be drawn.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			CUsedFile.LoadUsedFile();
			DrawRirekiList();
		}
		/// <summary>
		/// Rebuilds the history panel from CUsedFile, clearing the selection and disabling the
		/// remove button; item i gets data index Count - 1 - i, so with 3 entries the items map to
		/// 2, 1, 0.
		/// </summary>
		void	DrawRirekiList()
		{
			this.BT_DelFromRireki.Enabled = false;
			RirekiItem.SelectingRireki = -1;
			this.PN_Rireki.Controls.Clear();
			int	i;
			foreach(RirekiItem ri in RirekiItemList)
			{
				ri.Dispose();
			}
			RirekiItemList.Clear();
			for(i=0;i<CUsedFile.GetDataCount();i++)
			{
				RirekiItem	it = new RirekiItem(CUsedFile.GetDataCount()-1-i);
				this.PN_Rireki.Controls.Add(it);
				it.Dock = DockStyle.Top;
				it.OnSelect += new TEventHandler(it_OnSelect);
				this.RirekiItemList.Add(it);
				it.SetColor();
			}
		}
		protected	void	SetItemColor()
		{
			foreach(RirekiItem ri in RirekiItemList)
			{
				ri.SetColor();
			}
		}
		/// <summary>
		/// e.m_num is the CUsedFile index of the clicked entry; it drives the highlight, the path
		/// box and the thumbnail.
		/// </summary>
		private void it_OnSelect(object sender, TEventArgs e)
		{
			RirekiItem.SelectingRireki = e.m_num;
			SetItemColor();
			this.ED_OpenFileName.Text = CUsedFile.GetFileName(e.m_num);
			SetPanelImage();
			this.BT_OpenFile.Enabled = true;
			this.BT_DelFromRireki.Enabled = true;
		}

		private void BT_Gazousansyou_Click(object sender, System.EventArgs e)
		{
			// The trim frame is the panel size the counts ask for, as the panel is made from it.
			EditImageForm.SansyouPanelSize = Size.Empty;
			// When any box is not a number, Convert throws and the frame stays Size.Empty; for
			// example width 80 by 4 columns and height 60 by 3 rows gives 320 x 180.
			try
			{
				Size	ps = new Size(System.Convert.ToInt32(this.ED_Width.Text) * System.Convert.ToInt32(this.ED_YokoSuu.Text), System.Convert.ToInt32(this.ED_Height.Text) * System.Convert.ToInt32(this.ED_TateSuu.Text));
				if(ps.Width > 0 && ps.Height > 0)
				{
					EditImageForm.SansyouPanelSize = ps;
				}
			}
			catch
			{
			}
			EditImageForm	em = new EditImageForm(EditImageForm.SansyouName);
			em.Init();
			if(em.ShowDialog() == DialogResult.OK)
			{
				// The edit dialog is expected to leave its result in CData.ImageTempFileName;
				// without that file nothing changes.
				if(! File.Exists(CData.ImageTempFileName))
				{
					MessageBox.Show("ファイルがありません", "", MessageBoxButtons.OK);
					em.Dispose();
					return;
				}
				this.CB_BackGtoundImage.Enabled = true;
				this.SansyouGazouFileName = CData.ImageTempFileName;
				if(Pict_SansyouImage.Image != null)
				{
					Pict_SansyouImage.Image.Dispose();
				}
				// Copied and released at once so the file is not locked, since ClearSansyouGazou
				// deletes this temporary file later.
				Bitmap	smallimg = new Bitmap(this.SansyouGazouFileName);
				Pict_SansyouImage.Image = new Bitmap(smallimg);
				smallimg.Dispose();
			}
			SetPanelSize();
			em.Dispose();
		}

		private void BT_KaijoSansyouGazou_Click(object sender, System.EventArgs e)
		{
			ClearSansyouGazou();
		}

		/// <summary>
		/// The entry removed is the one whose path is in ED_OpenFileName, which it_OnSelect filled
		/// from the selected item.
		/// </summary>
		private void BT_DelFromRireki_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("この履歴を非表示にしていいですか？", "", MessageBoxButtons.YesNo)==DialogResult.Yes)
			{
				CUsedFile.Delete(ED_OpenFileName.Text);
				RirekiItem.SelectingRireki = -1;
				DrawRirekiList();
				this.BT_DelFromRireki.Enabled = false;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The remote choice panel is shown for the equipment-control and keyboard kinds only.
		/// </summary>
		private void CB_PanelKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( (this.CB_PanelKind.Text == "HeartyLadder機器操作") ||
				(this.CB_PanelKind.Text == "HeartyAiキーボード") )
			{
				this.PN_Remocon.Visible = true;
			}
			else
			{
				this.PN_Remocon.Visible = false;
			}
		}

		private void CB_RimoconKind_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.CB_RimoconKind.Text == "USB赤外線リモコンアドバンス")
			{
				this.PictRemocon.Image = PanelMaker.Properties.Resources.BTORemocon;
			}
			else if(this.CB_RimoconKind.Text == "なんでもIr")
			{
				this.PictRemocon.Image = PanelMaker.Properties.Resources.NandemoRemocon;
			}
			else if(this.CB_RimoconKind.Text == "長崎大学リモコン")
			{
				this.PictRemocon.Image = PanelMaker.Properties.Resources.TyoudaiRemocon;
			}
			else
			{
				this.PictRemocon.Image = null;
			}
		}

		/// <summary>
		/// Points new projects at the data folder after confirmation.
		/// </summary>
		private void BT_DefaultFolder_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("プロジェクトフォルダを"+CData.DataFolder +" にしてもいいですか？", "", MessageBoxButtons.YesNo)!=DialogResult.Yes)
			{
				return;
			}
			this.ED_ProjectFolder.Text = CData.DataFolder;
		}

		/// <summary>
		/// The dialog starts at the current project folder, and the box changes only on OK.
		/// </summary>
		private void BT_MyFolder_Click(object sender, System.EventArgs e)
		{
    	    FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.Description = "フォルダを指定してください。";
			fbd.RootFolder = System.Environment.SpecialFolder.Desktop;
			fbd.SelectedPath = this.ED_ProjectFolder.Text;
			fbd.ShowNewFolderButton = true;
			if(fbd.ShowDialog(this)==DialogResult.OK)
			{
				ED_ProjectFolder.Text = fbd.SelectedPath;
			}	    
		}

		/// <summary>
		/// The browser's selection is handled like a file picked in BT_SansyouTbl_Click, and its
		/// folder becomes the next start folder.
		/// </summary>
		private void BT_Brows_Click(object sender, System.EventArgs e)
		{
			SelectTableForm	tblFm = new SelectTableForm(false);
			if(tblFm.ShowDialog() == DialogResult.OK)
			{
				CData.SansyouTblFolder = Path.GetDirectoryName(tblFm.SelectedFileName);
				CData.SaveOptionFile("");
				this.ED_SansyouTbl.Text = tblFm.SelectedFileName;
				if(this.PICT_TableImage.Image!=null)
				{
					this.PICT_TableImage.Image.Dispose();
				}
				this.PICT_TableImage.Image = CData.GetTableImage(tblFm.SelectedFileName,1);
			}
			tblFm.Dispose();
			
		}

		/// <summary>
		/// In image mode the browser returns an image file that becomes the reference image
		/// directly; ClearSansyouGazou deletes only the temporary image file, not this one.
		/// </summary>
		private void BT_PanelImage_Click(object sender, System.EventArgs e)
		{
			SelectTableForm	tblFm = new SelectTableForm(true);
			if(tblFm.ShowDialog() == DialogResult.OK)
			{
				this.CB_BackGtoundImage.Enabled = true;
				this.SansyouGazouFileName = tblFm.SelectedFileName;
				if(Pict_SansyouImage.Image != null)
				{
					Pict_SansyouImage.Image.Dispose();
				}
				Bitmap	smallimg = new Bitmap(this.SansyouGazouFileName);
				Pict_SansyouImage.Image = new Bitmap(smallimg);
				smallimg.Dispose();
			}
			SetPanelSize();
			tblFm.Dispose();
		}
		/// <summary>
		/// With a reference image, width and height are locked and derived from the image: for
		/// example 330 pixels over 4 columns gives 82 by integer division. A non-numeric count
		/// blanks the box; a count of 0 or less leaves it unchanged.
		/// </summary>
		void	SetPanelSize()
		{
			bool	sz = true;
			if(Pict_SansyouImage.Image != null)
			{
				sz = false;
			}
			this.ED_Height.Enabled  = sz;
			this.ED_Width.Enabled = sz;
			if(!sz)
			{
				try
				{
					int j = System.Convert.ToInt32(this.ED_YokoSuu.Text);
					if(j > 0)
					{
						this.ED_Width.Text = (Pict_SansyouImage.Image.Width / j).ToString();
					}
				}
				catch
				{
					this.ED_Width.Text = "";
				}
				try
				{
					int j = System.Convert.ToInt32(this.ED_TateSuu.Text);
					if(j > 0)
					{
						this.ED_Height.Text = (Pict_SansyouImage.Image.Height / j).ToString();
					}
				}
				catch
				{
					this.ED_Height.Text = "";
				}
			}

		}

		/// <summary>
		/// After confirmation, NewPanelFolderNameForm is shown as a modal dialog.
		/// </summary>
		private void BT_MakePanelFolder_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("別の人用のパネルを作りますか？", "", MessageBoxButtons.YesNo)!=DialogResult.Yes)
			{
				return;
			}
			NewPanelFolderNameForm	npfnm = new NewPanelFolderNameForm();
			npfnm.ShowDialog();
			npfnm.Dispose();
		}

		/// <summary>
		/// Sizes the window to fit MainPage with fixed margins and applies the size lock once the
		/// controls are laid out.
		/// </summary>
		private void Form1_Shown(object sender, System.EventArgs e)
		{
			this.Width = this.MainPage.Left + this.MainPage.Width + 30;
			this.Height = this.MainPage.Top + this.MainPage.Height + 30 + 40;
			SetPanelSize();
		}

		/// <summary>
		/// Changing a count re-derives the button size when a reference image is set.
		/// </summary>
		private void ED_YokoSuu_Validated(object sender, System.EventArgs e)
		{
			SetPanelSize();
		}

		private void ED_TateSuu_Validated(object sender, System.EventArgs e)
		{
			SetPanelSize();
		}
	}
}
