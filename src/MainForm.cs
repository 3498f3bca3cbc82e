using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>The panel editor window (filled by the editor issue).</summary>
    public class MainForm : Form
    {
        public static List<int> SelectedButton = new List<int>();
        public static Dictionary<char, int> GroupKindList = new Dictionary<char, int>();
        public static List<ButtonPanel> ButtonPanelList = new List<ButtonPanel>();
        public static CPanelFileInfo PanelInfo;
        public ToolStripMenuItem CommandView = new ToolStripMenuItem();

        public MainForm(CPanelFileInfo pi, bool isNew)
        {
        }
    }
}
