using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Edits one key macro (filled by the command issue).</summary>
    public class MacroForm : UserControl
    {
        public void SetData(string data) { }
        public string GetData() { return ""; }
    }
}
