using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Edits a remote-send command (filled by the relay and remote issue).</summary>
    public class SetRemoconControl : UserControl
    {
        public static string PortNum = "1";
        public void Clear() { }
        public CCommand GetCommand() { return new CCommandHLMain(); }
        public void SetCommand(CCommand cm) { }
    }
}
