using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Makes a panel folder for another person (filled by the import issue).</summary>
    public class NewPanelFolderNameForm : Form
    {
    }
}
