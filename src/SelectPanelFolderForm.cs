/*
 * A modal dialog that fills a list box with the names of the given folder's direct subfolders and
 * returns the one picked. OK, or a double-click on the list, runs the same handler, which sets
 * RetFolderName and DialogResult.OK before closing. Cancel sets DialogResult.Cancel and leaves
 * RetFolderName empty.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Lists the panel folders (the subfolders) of a data folder. On OK, RetFolderName holds the
    /// chosen folder's name, relative to the data folder.
    /// </summary>
    public class SelectPanelFolderForm : Form
    {
        public string RetFolderName = "";
        private ListBox LB_Folder;
        private Button BT_OK;
        private Button BT_Cancel;

        public SelectPanelFolderForm(string dataFolder)
        {
            InitializeComponent();
            string[] folders = Directory.GetDirectories(dataFolder);
            // The full paths are sorted, and because they all share one parent prefix, the listed
            // names come out in the same order.
            Array.Sort(folders);
            foreach (string folder in folders)
            {
                LB_Folder.Items.Add(Path.GetFileName(folder));
            }
        }

        /// <summary>
        /// Without a chosen folder OK does nothing and the dialog stays open.
        /// </summary>
        private void BT_OK_Click(object sender, EventArgs e)
        {
            if (LB_Folder.SelectedIndex < 0)
            {
                return;
            }
            RetFolderName = (string)LB_Folder.SelectedItem;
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
            this.LB_Folder = new ListBox();
            this.BT_OK = new Button();
            this.BT_Cancel = new Button();
            this.SuspendLayout();
            this.LB_Folder.Location = new Point(12, 12);
            this.LB_Folder.Size = new Size(360, 220);
            this.LB_Folder.DoubleClick += new EventHandler(this.BT_OK_Click);
            this.BT_OK.Location = new Point(110, 245);
            this.BT_OK.Size = new Size(120, 36);
            this.BT_OK.Text = "OK";
            this.BT_OK.Click += new EventHandler(this.BT_OK_Click);
            this.BT_Cancel.Location = new Point(252, 245);
            this.BT_Cancel.Size = new Size(120, 36);
            this.BT_Cancel.Text = "キャンセル";
            this.BT_Cancel.Click += new EventHandler(this.BT_Cancel_Click);
            this.ClientSize = new Size(384, 293);
            this.Controls.Add(this.LB_Folder);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "パネルフォルダの選択";
            this.ResumeLayout(false);
        }
    }
}
