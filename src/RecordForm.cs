using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>Records a sound from the microphone (filled by the sound issue).</summary>
    public class RecordForm : Form
    {
        public RecordForm(string wavPath) { }
    }
}
