/*
 * Modal picker for a panel file (.tbl) or, in image mode, a bitmap. On load SetFolderTree builds a
 * tree of known data folders, each folder node's Tag holding its path. Selecting a node fills
 * TablePanel with one 100x100 thumbnail button per eligible file, and clicking a button stores its
 * path in SelectedFileName and closes with OK. Buttons and their thumbnails are disposed whenever
 * the list is rebuilt and when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace PanelMaker
{
    public partial class SelectTableForm : Form
    {
        /// <summary>
        /// When true the form lists .bmp files and adds the sample-image group; when false it lists
        /// .tbl panel files.
        /// </summary>
        private bool ImageFileMode;
        private string CurrentTanbunFolder;
        /// <summary>
        /// Full path of the clicked file; set only when the form closes with DialogResult.OK.
        /// </summary>
        public string SelectedFileName;

        public SelectTableForm(bool im)
        {
            InitializeComponent();
            this.ImageFileMode = im;
        }

        /// <summary>
        /// Rebuilds the tree from scratch. A root group is added only if at least one of its
        /// folders exists, and group roots carry no Tag.
        /// </summary>
        private void SetFolderTree()
        {
            TreeNode filenode;
            TreeNode hl_node;
            TreeNode hai_node;

            FolderTree.Nodes.Clear();

            filenode = null;
            hl_node = new TreeNode("HeartyLadder");
            if (Directory.Exists(CData.InstallFolder + "\\パネルデータ"))
            {
                filenode = MakeFileTree(CData.InstallFolder + "\\パネルデータ", "基本パネル");
                hl_node.Nodes.Add(filenode);
            }
            if (Directory.Exists(CData.InstallFolder + "\\PanelPack"))
            {
                filenode = MakeFileTree(CData.InstallFolder + "\\PanelPack", "提供パネル");
                hl_node.Nodes.Add(filenode);
            }
            if (Directory.Exists(CData.HeartyLadderDataFolder))
            {
                filenode = MakeFileTree(CData.HeartyLadderDataFolder,"データフォルダにあるパネル");
                hl_node.Nodes.Add(filenode);
            }
            if (hl_node.Nodes.Count > 0)
            {
                FolderTree.Nodes.Add(hl_node);
            }

            hai_node = new TreeNode("HeartyAi");
            if (Directory.Exists(CData.HeartyAiRunFolder+"\\パネルデータ"))
            {
                filenode = MakeFileTree(CData.HeartyAiRunFolder+"\\パネルデータ", "基本パネル");
                hai_node.Nodes.Add(filenode);
            }
            if (Directory.Exists(CData.HeartyAiRunFolder+"\\OptionPanelData"))
            {
                filenode = MakeFileTree(CData.HeartyAiRunFolder+"\\OptionPanelData", "オプションパネル");
                hai_node.Nodes.Add(filenode);
            }
            if (Directory.Exists(CData.HeartyAiDataFolder))
            {
                filenode = MakeFileTree(CData.HeartyAiDataFolder, "データフォルダにあるパネル");
                hai_node.Nodes.Add(filenode);
            }
            if (hai_node.Nodes.Count > 0)
            {
                FolderTree.Nodes.Add(hai_node);
            }

            if (ImageFileMode)
            {
                // hai_node is reused here for the sample-image group, which appears only in image
                // mode.
                hai_node = new TreeNode("サンプル画像");
                if (Directory.Exists(CData.InstallFolder + "\\PanelMakerSamples\\サンプル画像"))
                {
                    filenode = MakeFileTree(CData.InstallFolder + "\\PanelMakerSamples\\サンプル画像", "サンプル画像");
                    hai_node.Nodes.Add(filenode);
                }
                if (hai_node.Nodes.Count > 0)
                {
                    FolderTree.Nodes.Add(hai_node);
                }
            }

            // filenode ends as the last folder node created, so that node is selected and its
            // files listed through FolderTree_AfterSelect. If no folder exists it stays null and
            // nothing is selected.
            FolderTree.ExpandAll();
            FolderTree.SelectedNode = filenode;
        }
        /// <summary>
        /// Builds a node named name for folderPath and recursively adds only the subfolders for
        /// which GetSampleFolder returns a non-empty display name. Unmatched folders and everything
        /// below them stay out of the tree.
        /// </summary>
        private TreeNode MakeFileTree(string folderPath, string name)
        {
            var node = new TreeNode(name);
            foreach (var folder in Directory.GetDirectories(folderPath))
            {
                var samplefolder = GetSampleFolder(folderPath, folder);
                if (samplefolder != "")
                {
                    node.Nodes.Add(MakeFileTree(folder,samplefolder));
                }
            }
            node.Tag = folderPath;
            return node;
        }

        private string GetSampleFolder(string FolderPath,string folder)
        {
            // Scans back to the last separator to take the final path segment; for example,
            // X\Y\Panels gives Panels.
            int i = folder.Length - 1;
            for (; i >= 0; i--)
            {
                if (folder[i] == '\\' || folder[i] == Path.DirectorySeparatorChar)
                {
                    break;
                }
            }
            // With no separator, i ends at -1 and becomes 0, so the whole string is the short
            // name.
            i++;
            string shortname = folder.Substring(i);
            // A segment starting with パネルデータ or 画像データ_ is always shown under its own name.
            if (shortname.IndexOf("パネルデータ") == 0)
            {
                return shortname;
            }
            else if (shortname.IndexOf("画像データ_") == 0)
            {
                return shortname;
            }

            // The case-insensitive search finds \optionpaneldata at an index equal to the length
            // of CData.HeartyAiRunFolder when FolderPath is that run folder followed by
            // \OptionPanelData, as SetFolderTree passes, or any folder inside it. So every
            // subfolder there is shown.
            int j = FolderPath.ToLower().IndexOf("\\optionpaneldata");
            int l = CData.HeartyAiRunFolder.Length;
            if (j == l)
            {
                return shortname;
            }

            CHanyou.GetParentFolder(folder);
            // Otherwise a folder is shown only if it contains class.txt, named by
            // CHanyou.GetLastFolderName; all other folders get an empty string and are dropped.
            string classfile = folder + "\\class.txt";
            if (File.Exists(classfile))
            {
                return CHanyou.GetLastFolderName(folder);
            }
            return "";
        }

        private void SelectTableForm_Load(object sender, EventArgs e)
        {
            SetFolderTree();
        }

        /// <summary>
        /// Group nodes have no Tag, so selecting one passes null and just empties the list.
        /// </summary>
        private void FolderTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            CurrentTanbunFolder = (string)e.Node.Tag;
            SetTableList(CurrentTanbunFolder);
        }

        private void SetTableList(string fol)
        {
            // Iterates over a copy because disposing a control removes it from
            // TablePanel.Controls. Each background image is disposed first, since these bitmaps
            // were created for the buttons.
            foreach (Control con in new System.Collections.ArrayList(TablePanel.Controls))
            {
                var bt = (Button)con;
                if (bt.BackgroundImage != null)
                {
                    bt.BackgroundImage.Dispose();
                }
                con.Dispose();
            }
            TablePanel.Controls.Clear();
            if (fol == null)
            {
                return;
            }
            int buttoncount = 0;
            if (ImageFileMode)
            {
                // Backslashes are swapped for the platform separator before listing. The extension
                // must then equal .BMP after CHanyou.StrConvFileNameToUpper, which drops other
                // names the pattern happens to match.
                string[] files = Directory.GetFiles(fol.Replace('\\', Path.DirectorySeparatorChar), "*.bmp");
                foreach (string file in files)
                {
                    string ext = CHanyou.StrConvFileNameToUpper(Path.GetExtension(file));
                    if (ext != ".BMP")
                    {
                        continue;
                    }
                    Button bt = new Button();
                    // The file path doubles as the button Name; Tag carries the same path for
                    // bt_Click.
                    bt.Name = file;
                    buttoncount++;
                    bt.Click += new System.EventHandler(this.bt_Click);
                    bt.Width = 100;
                    bt.Height = 100;
                    bt.BackgroundImageLayout = ImageLayout.Zoom;
                    bt.BackgroundImage = new Bitmap(file);
                    bt.Tag = file;
                    TablePanel.Controls.Add(bt);
                }
            }
            else
            {
                var names = System.IO.Directory.GetFiles(fol, "*.tbl");
                foreach (var name in names)
                {
                    var ext = CHanyou.StrConvFileNameToUpper(Path.GetExtension(name));
                    if (ext != ".TBL")
                    {
                        continue;
                    }
                    var kind = CPanelKind.GetEnumByFileName(name);
                    // Only files whose kind from CPanelKind.GetEnumByFileName is one of these
                    // listed kinds, including NULL, get a button; all others are skipped.
                    if (kind == E_PanelKind.NULL ||
                        kind == E_PanelKind.HL_Dialog ||
                        kind == E_PanelKind.HL_KikiSousa ||
                        kind == E_PanelKind.HL_WinCtrl ||
                        kind == E_PanelKind.HL_Web ||
                        kind == E_PanelKind.AI_Key ||
                        kind == E_PanelKind.AI_Mouse_SisenMouse ||
                        kind == E_PanelKind.AI_Mouse_ZoomSelect ||
                        kind == E_PanelKind.AI_Zoom)
                    {
                        Button bt = new Button();
                        // Names are AutoMakeButton001 followed by the running count. For example,
                        // the first is AutoMakeButton0010 and the eleventh AutoMakeButton00110.
                        bt.Name = "AutoMakeButton001" + buttoncount.ToString();
                        buttoncount++;
                        bt.Click += new System.EventHandler(this.bt_Click);
                        bt.Width = 100;
                        bt.Height = 100;
                        bt.BackgroundImageLayout = ImageLayout.Zoom;
                        // The thumbnail is page 1 of the table file as rendered by
                        // CData.GetTableImage.
                        bt.BackgroundImage = CData.GetTableImage(name, 1);
                        bt.Tag = name;
                        TablePanel.Controls.Add(bt);
                    }
                }
            }

        }

        void bt_Click(object sender, EventArgs e)
        {
            // Tag holds the full path set in SetTableList, which is returned to the caller through
            // SelectedFileName.
            Button bt = (Button)sender;
            this.SelectedFileName = (string)bt.Tag;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void SelectTableForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same cleanup as SetTableList, so thumbnail bitmaps are released whichever way the
            // dialog closes.
            foreach (Control con in new System.Collections.ArrayList(TablePanel.Controls))
            {
                var bt = (Button)con;
                if (bt.BackgroundImage != null)
                {
                    bt.BackgroundImage.Dispose();
                }
                con.Dispose();
            }
            TablePanel.Controls.Clear();
        }
    }
}
