using System;
using System.IO;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Asks for a name and makes the panel folder "パネルデータ&lt;name&gt;" for another person in both
    /// data folders of the target program, where the table browser and the export look for
    /// panel folders.
    /// </summary>
    public class NewPanelFolderNameForm : Form
    {
        private TextBox ED_Name;
        private Button BT_OK;
        private Button BT_Cancel;
        private Label label1;

        public NewPanelFolderNameForm()
        {
            this.label1 = new Label();
            this.ED_Name = new TextBox();
            this.BT_OK = new Button();
            this.BT_Cancel = new Button();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "使う人の名前";
            this.ED_Name.Location = new System.Drawing.Point(12, 35);
            this.ED_Name.Size = new System.Drawing.Size(260, 19);
            this.BT_OK.Location = new System.Drawing.Point(116, 70);
            this.BT_OK.Size = new System.Drawing.Size(75, 25);
            this.BT_OK.Text = "作成";
            this.BT_OK.Click += new EventHandler(this.BT_OK_Click);
            this.BT_Cancel.DialogResult = DialogResult.Cancel;
            this.BT_Cancel.Location = new System.Drawing.Point(197, 70);
            this.BT_Cancel.Size = new System.Drawing.Size(75, 25);
            this.BT_Cancel.Text = "キャンセル";
            this.AcceptButton = this.BT_OK;
            this.CancelButton = this.BT_Cancel;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.AddRange(new Control[] { this.label1, this.ED_Name, this.BT_OK, this.BT_Cancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "別の人用のパネル";
        }

        /// <summary>Returns why a name is refused, or "" when a folder can be named after it.</summary>
        internal static string CheckName(string name)
        {
            if (name == "")
            {
                return "名前が入力されていません";
            }
            if (name.IndexOfAny(CHanyou.GetInvalidChars()) >= 0)
            {
                return "名前に不正な文字が含まれています。";
            }
            return "";
        }

        /// <summary>Makes the panel folder in both data folders and returns their paths.</summary>
        internal static string[] MakeFolders(string name)
        {
            string[] folders = { CData.HeartyLadderDataFolder + "\\パネルデータ" + name, CData.HeartyAiDataFolder + "\\パネルデータ" + name };
            foreach (string f in folders)
            {
                Directory.CreateDirectory(f);
            }
            return folders;
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            string why = CheckName(this.ED_Name.Text);
            if (why != "")
            {
                MessageBox.Show(why);
                return;
            }
            MessageBox.Show("パネルフォルダを作りました。\n" + string.Join("\n", MakeFolders(this.ED_Name.Text)));
            this.DialogResult = DialogResult.OK;
        }
    }
}
