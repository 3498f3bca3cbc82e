/*
 * Validates a new folder name as it is typed, showing the reason in red and enabling OK only while
 * the name is acceptable. The name is returned exactly as typed, untrimmed; only a name that is
 * empty or whitespace-only is refused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Asks the new name of an application subfolder. OK is refused (disabled) for an empty name
    /// or one with characters of CHanyou.GetInvalidChars, because the caller moves the folder to
    /// this name unchecked. On OK, RetFolderName holds the name.
    /// </summary>
    public class InputFolderNameForm : Form
    {
        public string RetFolderName = "";
        private Label label1;
        private TextBox ED_Name;
        private Label LB_Message;
        private Button BT_OK;
        private Button BT_Cancel;

        public InputFolderNameForm(string name)
        {
            InitializeComponent();
            ED_Name.Text = name;
            // Setting Text raises TextChanged only when the text actually changes, so the check is
            // called directly to cover an empty starting name.
            ED_Name_TextChanged(null, null);
        }

        private void ED_Name_TextChanged(object sender, EventArgs e)
        {
            string msg = "";
            // Trim makes a name of only spaces count as empty.
            if (ED_Name.Text.Trim() == "")
            {
                msg = "フォルダ名を入力してください";
            }
            else if (ED_Name.Text.IndexOfAny(CHanyou.GetInvalidChars()) >= 0)
            {
                msg = "フォルダ名に使えない文字が含まれています";
            }
            LB_Message.Text = msg;
            // An empty message is the only state that enables OK.
            BT_OK.Enabled = (msg == "");
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            RetFolderName = ED_Name.Text;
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
            this.ED_Name = new TextBox();
            this.LB_Message = new Label();
            this.BT_OK = new Button();
            this.BT_Cancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Text = "新しいフォルダ名";
            this.ED_Name.Location = new Point(12, 40);
            this.ED_Name.Size = new Size(360, 25);
            this.ED_Name.TextChanged += new EventHandler(this.ED_Name_TextChanged);
            this.LB_Message.AutoSize = true;
            this.LB_Message.ForeColor = Color.Red;
            this.LB_Message.Location = new Point(12, 72);
            this.BT_OK.Location = new Point(110, 100);
            this.BT_OK.Size = new Size(120, 36);
            this.BT_OK.Text = "OK";
            this.BT_OK.Click += new EventHandler(this.BT_OK_Click);
            this.BT_Cancel.Location = new Point(252, 100);
            this.BT_Cancel.Size = new Size(120, 36);
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.Click += new EventHandler(this.BT_Cancel_Click);
            this.ClientSize = new Size(384, 148);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ED_Name);
            this.Controls.Add(this.LB_Message);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.AcceptButton = this.BT_OK;
            this.CancelButton = this.BT_Cancel;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "アプリ別フォルダの名称変更";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
