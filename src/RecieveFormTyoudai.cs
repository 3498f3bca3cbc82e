using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Learns a remote code (filled by the relay and remote issue).</summary>
    public class RecieveFormTyoudai : Form
    {
        public string RetData = "";
    }
}
