using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Chooses a panel folder (filled by the export issue).</summary>
    public class SelectPanelFolderForm : Form
    {
        public string RetFolderName = "";
        public SelectPanelFolderForm(string dataFolder) { }
    }
}
