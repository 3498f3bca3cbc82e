using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Edits a relay command (filled by the relay and remote issue).</summary>
    public class SetRelayControl : UserControl
    {
        public void Clear() { }
        public CCommand GetCommand() { return new CCommandHLMain(); }
        public void SetCommand(CCommand cm) { }
    }
}
