using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Measures the primary screen in real pixels (ScWidth, ScHeight) and closes itself at once.
    /// </summary>
    public class CheckKaizoudoFm : Form
    {
        public int ScWidth;
        public int ScHeight;

        public CheckKaizoudoFm()
        {
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            Opacity = 0;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ScWidth = Screen.PrimaryScreen.Bounds.Width;
            ScHeight = Screen.PrimaryScreen.Bounds.Height;
            DialogResult = DialogResult.OK;
        }
    }
}
