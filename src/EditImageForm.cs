using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>The image editor (filled by the image issue).</summary>
    public class EditImageForm : Form
    {
        public string RetFileName = "";
        public EditImageForm(string name) { }
        public void Init() { }
    }
}
