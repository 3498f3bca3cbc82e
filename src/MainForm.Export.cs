using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>The export action: the table, its images and sounds for the target program.</summary>
    public partial class MainForm
    {
        partial void InitExport()
        {
            AddItem(MN_File.DropDownItems, "パネルテーブルを出力...", Export_Click);
        }

        void Export_Click(object sender, EventArgs e)
        {
            SetHeartyPanelTblFileForm f = new SetHeartyPanelTblFileForm(CTableWriter.GetTableFileName(),
                PanelInfo.UseSoundPanel, PanelInfo.UseChangeSize, PanelInfo.SameTopSize,
                PanelInfo.AWidth, PanelInfo.AHeight, PanelInfo.ImeMode, PanelInfo.LayoutName ?? "");
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                CTableWriter.TakeDialogResult(PanelInfo, f);
                ExportTable();
                MessageBox.Show("出力しました。");
            }
            f.Dispose();
        }

        /// <summary>
        /// Writes the table, its images and sounds, then saves the project, whose commands the
        /// export renumbered.
        /// </summary>
        internal void ExportTable()
        {
            CTableWriter.Export(PanelInfo, ButtonPanelList);
            SaveProject();
        }
    }
}
