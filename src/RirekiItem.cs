using System;
using System.Drawing;
using System.Windows.Forms;

namespace PanelMaker
{
    public delegate void TEventHandler(object sender, TEventArgs e);

    /// <summary>
    /// One line of the project history: file name, folder, age and pin mark of entry n of
    /// CUsedFile. A click raises OnSelect; the pin mark pins or unpins the entry.
    /// </summary>
    public class RirekiItem : UserControl
    {
        public static int SelectingRireki = -1;

        public event TEventHandler OnSelect;

        int mNum;
        Label LB_Name = new Label();
        Label LB_Folder = new Label();
        Label LB_Time = new Label();
        CheckBox CB_Pin = new CheckBox();

        public RirekiItem(int n)
        {
            mNum = n;
            // Age and pin mark on a third line: the history panel is narrower than one long line.
            Height = 66;
            LB_Name.SetBounds(4, 2, 400, 20);
            LB_Folder.SetBounds(4, 22, 560, 20);
            LB_Time.SetBounds(4, 44, 150, 20);
            CB_Pin.SetBounds(160, 40, 80, 24);
            CB_Pin.Text = "固定";
            LB_Name.Font = new Font(Font, FontStyle.Bold);
            foreach (Control c in new Control[] { LB_Name, LB_Folder, LB_Time })
            {
                c.Click += Item_Click;
            }
            Click += Item_Click;
            CB_Pin.Click += CB_Pin_Click;
            Controls.AddRange(new Control[] { LB_Name, LB_Folder, LB_Time, CB_Pin });
            ShowData();
        }

        void ShowData()
        {
            string[] d = CUsedFile.GetDisplayData(mNum);
            LB_Name.Text = d[0];
            LB_Folder.Text = d[1];
            LB_Time.Text = d[2];
            CB_Pin.Checked = d[3] == "1";
        }

        void Item_Click(object sender, EventArgs e)
        {
            TEventArgs ev = new TEventArgs();
            ev.m_num = mNum;
            OnSelect(this, ev);
        }

        /// <summary>
        /// Pinning re-sorts the history, so every line shows the entry now at its place, and the
        /// selection follows the entry that was selected.
        /// </summary>
        void CB_Pin_Click(object sender, EventArgs e)
        {
            string selected = SelectingRireki >= 0 ? CUsedFile.GetFileName(SelectingRireki) : null;
            CUsedFile.ChangePin(mNum);
            if (Parent == null)
            {
                return;
            }
            foreach (Control c in Parent.Controls)
            {
                RirekiItem it = c as RirekiItem;
                if (it == null)
                {
                    continue;
                }
                it.ShowData();
                if (selected != null && CUsedFile.GetFileName(it.mNum) == selected)
                {
                    SelectingRireki = it.mNum;
                }
            }
            foreach (Control c in Parent.Controls)
            {
                (c as RirekiItem)?.SetColor();
            }
        }

        public void SetColor()
        {
            BackColor = (SelectingRireki == mNum) ? Color.LightSkyBlue : Color.White;
        }
    }
}
