/*
 * Dialog for switching the remote-control model. The constructor preselects the combo item for the
 * current code, and each selection maps its item to a code in RetRemoconName and shows that
 * model's picture. OK closes with DialogResult.OK only when the code changed and the user agrees
 * that remote data will be erased.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace PanelMaker
{
    public partial class SelectRemoconForm : Form
    {
        private string NowRemoconName;
        public string RetRemoconName = "";

        public SelectRemoconForm(string rem)
        {
            InitializeComponent();

            NowRemoconName = rem;
            // Setting Text on this DropDownList selects the matching item and raises
            // SelectedIndexChanged, so RetRemoconName starts equal to NowRemoconName. Any other
            // code leaves nothing selected and RetRemoconName empty.
            if (NowRemoconName == "BTO")
            {
                CB_RimoconKind.Text = "USB赤外線リモコンアドバンス";
            }
            else if (NowRemoconName == "TYO")
            {
                CB_RimoconKind.Text = "長崎大学リモコン";
            }
            else if (NowRemoconName == "NAN")
            {
                CB_RimoconKind.Text = "なんでもIr";
            }
        }

        private void CB_RimoconKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CB_RimoconKind.Text == "USB赤外線リモコンアドバンス")
            {
                RetRemoconName = "BTO";
                PictRemocon.Image = PanelMaker.Properties.Resources.BTORemocon;
            }
            else if (CB_RimoconKind.Text == "なんでもIr")
            {
                RetRemoconName = "NAN";
                PictRemocon.Image = PanelMaker.Properties.Resources.NandemoRemocon;
            }
            else if (CB_RimoconKind.Text == "長崎大学リモコン")
            {
                RetRemoconName = "TYO";
                PictRemocon.Image = PanelMaker.Properties.Resources.TyoudaiRemocon;
            }
            else
            {
                RetRemoconName = "";
                PictRemocon.Image = null;
            }
        }

        private void BT_OK_Click(object sender, EventArgs e)
        {
            // An unchanged or empty choice only shows a message and keeps the dialog open.
            if (NowRemoconName == RetRemoconName || RetRemoconName == "")
            {
                MessageBox.Show("変更されていません。");
                return;
            }
            if(MessageBox.Show("リモコン機種を変えると、リモコンデータは消去されますが、いいですか？","",MessageBoxButtons.YesNo)==DialogResult.Yes)
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
