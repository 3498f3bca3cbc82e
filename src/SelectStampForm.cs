/*
 * Modal picker that shows image files as thumbnail buttons and returns the chosen path in
 * SelectedFileName. On load it builds a folder tree whose node Tags hold folder paths, and
 * selecting a node refills the flow panel with one button per JPG, BMP or PNG file in that folder.
 * A thumbnail click closes with OK and that path, the new-image button closes with OK and an empty
 * name, and cancel closes with Cancel.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PanelMaker
{
    public partial class SelectStampForm : Form
    {
        /// <summary>
        /// Picture uses the samples, Used and Backup folders, while the two window kinds use the
        /// window-image folder and split its files by the PROGMAN file name.
        /// </summary>
        public enum E_ImageKind
        {
            picture,
            WinImage,
            DesktopImage,
        }
        E_ImageKind ImageKind;


        bool WinImage
        {
            get
            {
                if (ImageKind == E_ImageKind.WinImage ||
                     ImageKind == E_ImageKind.DesktopImage
             
                    )return true;
                return false;
            }
        }



        string CurrentTanbunFolder;
        /// <summary>
        /// Path of the clicked image after OK, or empty when the new-image button closed the form.
        /// </summary>
        public string SelectedFileName;

        public SelectStampForm(E_ImageKind ik)
        {
            InitializeComponent();

            ImageKind = ik;

            if (WinImage == false)
            {
                BT_NewImage.Visible = false;
            }

        }

        void SetTanbunTree()
        {
            FolderTree.Nodes.Clear();

            TreeNode tn;

            if (WinImage == true)
            {
                tn = MakeFileTree(CData.WindowImageFolder, "取得済みWindow画像");

                FolderTree.Nodes.Add(tn);

                this.Width = 1000;
                this.Height = 700;


                // Selecting the node raises AfterSelect, which fills the panel without the user
                // having to click.
                FolderTree.SelectedNode = tn;


                return;
            }


            //--------------------Sample

            tn = MakeFileTree(Application.StartupPath + @"\PanelMakersamples", "samples");

            FolderTree.Nodes.Add(tn);



            //----------------使用画像

            if (Directory.Exists(CData.GetImageFolder()) == true)
            {
                tn = MakeFileTree(CData.GetImageFolder(), "Used");

                FolderTree.Nodes.Add(tn);

            }


            //----------------------バックアップ画像

            if (Directory.Exists(CData.BackupImageFolder) == true)
            {
                tn = MakeFileTree(CData.BackupImageFolder, "Backup");

                FolderTree.Nodes.Add(tn);

            }
     

            FolderTree.ExpandAll();


            // tn is the last node added, so Backup is selected if present, else Used, else
            // samples.
            FolderTree.SelectedNode = tn;

        }

        /// <summary>
        /// Recursively adds one child per subfolder, and each node's Tag is its full folder path,
        /// which FolderTree_AfterSelect reads.
        /// </summary>
        TreeNode MakeFileTree(string folderPath, string name)
        {

            TreeNode tn = new TreeNode(name);


            foreach (var s in Directory.GetDirectories(folderPath))
            {
                //フォルダのとき

                string term;

                int i;

                // Takes the text after the last backslash: for C:\a\b the loop stops at index 4,
                // giving b; with no backslash i goes from -1 to 0 and the whole string is used.
                for (i = s.Length - 1; i >= 0; i--)
                {
                    if (s[i] == '\\') break;
                }
                i++;

                term = s.Substring(i);


                tn.Nodes.Add(MakeFileTree(s, term));


            }

            tn.Tag = folderPath;


            return tn;

        }


        private void SelectStanpForm_Load(object sender, EventArgs e)
        {
            SetTanbunTree();


        }

        private void FolderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CurrentTanbunFolder = (string)e.Node.Tag;

            SetTanbunList(CurrentTanbunFolder);


        }


        void SetTanbunList(string fol)
        {

            // The buttons are copied to an array first because disposing a button removes it from
            // the collection being walked, and the background bitmap is disposed separately.
            foreach (Button b in TanbunPanel.Controls.Cast<Button>().ToArray())
            {
                if (b.BackgroundImage!=null)
                    b.BackgroundImage.Dispose();

                b.Dispose();

            }

            TanbunPanel.Controls.Clear();


            int i = 0;

            foreach (string f in Directory.GetFiles(fol, "*.*"))
            {

                string term = CHanyou.StrConvFileNameToUpper(Path.GetFileNameWithoutExtension(f));

                // Desktop keeps only PROGMAN, window keeps every other name and picture keeps all;
                // names and extensions are compared against uppercase literals.
                if (ImageKind == E_ImageKind.DesktopImage)
                {
                    if (term != "PROGMAN")
                        continue;

                }
                else if(ImageKind == E_ImageKind.WinImage)
                {
                    if (term == "PROGMAN")
                        continue;
                }

                    string ext = CHanyou.StrConvFileNameToUpper(Path.GetExtension(f));

                if (ext == ".JPG" || ext == ".BMP" || ext == ".PNG")
                {

                    Button b = new Button();

                    b.Name = "AutoMakeButton001" + i.ToString();

                    i++;

                    b.Click += bt_Click;

                    if (WinImage == true)
                    {
                        b.Width = 300;
                        b.Height = 300;
                    }
                    else
                    {
                        b.Width = 80;
                        b.Height = 80;
                    }

                    b.BackgroundImageLayout = ImageLayout.Zoom;


                    // The copy is kept and the file-backed bitmap disposed, so no lock stays on
                    // the file, and Tag holds the path that bt_Click returns.
                    Bitmap bm = new Bitmap(f.Replace('\\', Path.DirectorySeparatorChar));

                    b.BackgroundImage = new Bitmap(bm);

                    b.Tag = f;

                    TanbunPanel.Controls.Add(b);

                    bm.Dispose();


                }

            }
        }



        private void bt_Click(object sender, EventArgs e)
        {
            Button bt = (Button)sender;

            SelectedFileName = (string)bt.Tag;

            this.DialogResult = DialogResult.OK;

            Close();


        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {

            this.DialogResult = DialogResult.Cancel;

            Close();
        }

        /// <summary>
        /// Frees the thumbnail bitmaps as before a refill, whichever button closed the form.
        /// </summary>
        private void SelectStampForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            foreach (Button b in TanbunPanel.Controls.Cast<Button>().ToArray())
            {
                if (b.BackgroundImage != null)
                    b.BackgroundImage.Dispose();

                b.Dispose();

            }

            TanbunPanel.Controls.Clear();

        }

        private void BT_NewImage_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;

            // The empty name lets the caller tell this apart from a picked file.
            SelectedFileName = "";

            Close();






        }
    }
}
