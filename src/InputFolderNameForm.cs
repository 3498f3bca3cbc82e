using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Renames an application folder (filled by the export issue).</summary>
    public class InputFolderNameForm : Form
    {
        public string RetFolderName = "";
        public InputFolderNameForm(string name) { }
    }
}
