/*
 * Collects a folder name and a window class name and returns both on OK. The constructor runs the
 * folder check once so OK starts disabled for an empty name. The class name is not checked and may
 * be empty. No AcceptButton is set, so Enter does not press OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Asks the name of an application subfolder and the window class of its application, which
    /// the caller writes to class.txt. The class name is typed here: reading it from a live window
    /// needs user32. OK is refused (disabled) while the folder name is empty. On OK, RetFolderName
    /// and RetClassName hold the two.
    /// </summary>
    public class MakeApplifolderFm : Form
    {
        public string RetFolderName = "";
        public string RetClassName = "";
        private Label label1;
        private TextBox ED_FolderName;
        private Label label2;
        private TextBox ED_ClassName;
        private Button BT_OK;
        private Button BT_Cancel;

        public MakeApplifolderFm(string name)
        {
            InitializeComponent();
            ED_FolderName.Text = name;
            // Setting Text does not raise TextChanged when the name is empty, so the check is
            // called here.
            ED_FolderName_TextChanged(null, null);
        }

        private void ED_FolderName_TextChanged(object sender, EventArgs e)
        {
            BT_OK.Enabled = (ED_FolderName.Text.Trim() != "");
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            RetFolderName = ED_FolderName.Text;
            RetClassName = ED_ClassName.Text;
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.ED_FolderName = new TextBox();
            this.label2 = new Label();
            this.ED_ClassName = new TextBox();
            this.BT_OK = new Button();
            this.BT_Cancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "フォルダ名";
            this.ED_FolderName.Location = new Point(12, 40);
            this.ED_FolderName.Size = new Size(360, 25);
            this.ED_FolderName.TextChanged += new EventHandler(this.ED_FolderName_TextChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 78);
            this.label2.Text = "アプリのウィンドウクラス名";
            this.ED_ClassName.ImeMode = ImeMode.Off;
            this.ED_ClassName.Location = new Point(12, 103);
            this.ED_ClassName.Size = new Size(360, 25);
            this.BT_OK.Location = new Point(110, 145);
            this.BT_OK.Size = new Size(120, 36);
            this.BT_OK.Text = "OK";
            this.BT_OK.Click += new EventHandler(this.BT_OK_Click);
            this.BT_Cancel.Location = new Point(252, 145);
            this.BT_Cancel.Size = new Size(120, 36);
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.Click += new EventHandler(this.BT_Cancel_Click);
            this.ClientSize = new Size(384, 193);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ED_FolderName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ED_ClassName);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.CancelButton = this.BT_Cancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "アプリ別フォルダの作成";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
