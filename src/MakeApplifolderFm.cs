using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Makes an application folder (filled by the export issue).</summary>
    public class MakeApplifolderFm : Form
    {
        public string RetFolderName = "";
        public string RetClassName = "";
        public MakeApplifolderFm(string name) { }
    }
}
