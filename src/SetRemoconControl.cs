using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Edits a remote-send command: a name and one RemoconDataItemControl per learned code, in
    /// order. StringList entry 0 is the command's name behind the one-character mark '#'
    /// ("#" + name). The label shows "Re" + StringList[0].Substring(1) (the name); the export
    /// writes the entries in order and puts the TYO port line after entry 0, before the codes;
    /// the mark keeps the table line of an unnamed command non-empty, which the reader needs. Entries
    /// 1 and on are the codes as the items keep them ("memo&lt;TAB&gt;code"), so a command with a
    /// code has at least two entries, which the callers demand. StringData is the port of the TYO
    /// remote (PortNum, one digit: the table keeps one character of it); Option is kept as loaded.
    /// </summary>
    public class SetRemoconControl : UserControl
    {
        public static string PortNum = "1";
        private char mOption = ' ';
        private Label label1;
        private TextBox ED_Name;
        private Label LB_Port;
        private ComboBox CB_Port;
        private Button BT_Add;
        private FlowLayoutPanel PN_Items;

        public SetRemoconControl()
        {
            InitializeComponent();
            Clear();
        }

        public void Clear()
        {
            ED_Name.Text = "";
            mOption = ' ';
            PortNum = "1";
            CB_Port.Text = PortNum;
            ClearItems();
            ShowPort();
        }

        public CCommand GetCommand()
        {
            CCommand cm = new CCommandHLMain();
            cm.Clear();
            cm.Option = mOption;
            cm.StringData = CPanelFileInfo.RemoconName == "TYO" ? PortNum : "";
            cm.StringList.Add("#" + ED_Name.Text);
            foreach (RemoconDataItemControl item in PN_Items.Controls)
            {
                cm.StringList.Add(item.GetData());
            }
            return cm;
        }

        public void SetCommand(CCommand cm)
        {
            ClearItems();
            mOption = cm.Option;
            ED_Name.Text = cm.StringList.Count > 0 ? cm.StringList[0].Substring(1) : "";
            for (int i = 1; i < cm.StringList.Count; i++)
            {
                AddItem(cm.StringList[i]);
            }
            PortNum = string.IsNullOrEmpty(cm.StringData) ? "1" : cm.StringData;
            CB_Port.Text = PortNum;
            ShowPort();
        }

        internal void AddItem(string data)
        {
            RemoconDataItemControl item = new RemoconDataItemControl();
            item.SetData(data);
            item.OnRemoconIremDeleteClick += Item_OnRemoconIremDeleteClick;
            PN_Items.Controls.Add(item);
        }

        private void ClearItems()
        {
            while (PN_Items.Controls.Count > 0)
            {
                Control c = PN_Items.Controls[0];
                PN_Items.Controls.Remove(c);
                c.Dispose();
            }
        }

        private void ShowPort()
        {
            LB_Port.Visible = CB_Port.Visible = CPanelFileInfo.RemoconName == "TYO";
        }

        internal void Item_OnRemoconIremDeleteClick(RemoconDataItemControl item)
        {
            PN_Items.Controls.Remove(item);
            item.Dispose();
        }

        /// <summary>
        /// Opens the learning dialog of the remote in use, as RemoconDataItemControl does, and
        /// adds an item with the code it returns.
        /// </summary>
        private void BT_Add_Click(object sender, EventArgs e)
        {
            string s = "";
            if (CPanelFileInfo.RemoconName == "BTO")
            {
                ReceiveFromBTOForm rf = new ReceiveFromBTOForm();
                if (rf.ShowDialog() == DialogResult.OK)
                {
                    s = rf.ReceiveData;
                }
                rf.Dispose();
            }
            else if (CPanelFileInfo.RemoconName == "TYO")
            {
                RecieveFormTyoudai rf = new RecieveFormTyoudai();
                if (rf.ShowDialog() == DialogResult.OK)
                {
                    s = rf.RetData;
                }
                rf.Dispose();
            }
            else if (CPanelFileInfo.RemoconName == "NAN")
            {
                RecieveFromNandemoForm rf = new RecieveFromNandemoForm();
                if (rf.ShowDialog() == DialogResult.OK)
                {
                    s = rf.RetData;
                }
                else
                {
                    MessageBox.Show(rf.ErrorStr);
                }
                rf.Dispose();
            }
            if (s != "")
            {
                AddItem("\t" + s);
            }
        }

        /// <summary>
        /// The hosts give this control more room than their panel shows (InputCommandAiMain: 285
        /// high in a panel of 266), so the list is fitted to the part of the parent that is seen,
        /// keeping its scroll bar in sight.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Parent != null)
            {
                PN_Items.Size = new System.Drawing.Size(Math.Min(Right, Parent.ClientSize.Width) - Left - PN_Items.Left - 3,
                    Math.Min(Bottom, Parent.ClientSize.Height) - Top - PN_Items.Top - 3);
            }
        }

        private void CB_Port_SelectedIndexChanged(object sender, EventArgs e)
        {
            PortNum = CB_Port.Text;
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.ED_Name = new System.Windows.Forms.TextBox();
            this.LB_Port = new System.Windows.Forms.Label();
            this.CB_Port = new System.Windows.Forms.ComboBox();
            this.BT_Add = new System.Windows.Forms.Button();
            this.PN_Items = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "名前";
            // 
            // ED_Name
            // 
            this.ED_Name.Location = new System.Drawing.Point(38, 4);
            this.ED_Name.Name = "ED_Name";
            this.ED_Name.Size = new System.Drawing.Size(100, 19);
            this.ED_Name.TabIndex = 1;
            // 
            // LB_Port
            // 
            this.LB_Port.AutoSize = true;
            this.LB_Port.Location = new System.Drawing.Point(150, 7);
            this.LB_Port.Name = "LB_Port";
            this.LB_Port.Size = new System.Drawing.Size(35, 12);
            this.LB_Port.TabIndex = 2;
            this.LB_Port.Text = "ポート";
            // 
            // CB_Port
            // 
            this.CB_Port.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Port.FormattingEnabled = true;
            this.CB_Port.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.CB_Port.Location = new System.Drawing.Point(190, 4);
            this.CB_Port.Name = "CB_Port";
            this.CB_Port.Size = new System.Drawing.Size(40, 20);
            this.CB_Port.TabIndex = 3;
            this.CB_Port.SelectedIndexChanged += new System.EventHandler(this.CB_Port_SelectedIndexChanged);
            // 
            // BT_Add
            // 
            this.BT_Add.Location = new System.Drawing.Point(3, 28);
            this.BT_Add.Name = "BT_Add";
            this.BT_Add.Size = new System.Drawing.Size(110, 23);
            this.BT_Add.TabIndex = 4;
            this.BT_Add.Text = "学習して追加";
            this.BT_Add.UseVisualStyleBackColor = true;
            this.BT_Add.Click += new System.EventHandler(this.BT_Add_Click);
            // 
            // PN_Items
            // 
            this.PN_Items.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PN_Items.AutoScroll = true;
            this.PN_Items.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PN_Items.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.PN_Items.Location = new System.Drawing.Point(3, 55);
            this.PN_Items.Name = "PN_Items";
            this.PN_Items.Size = new System.Drawing.Size(325, 132);
            this.PN_Items.TabIndex = 5;
            this.PN_Items.WrapContents = false;
            // 
            // SetRemoconControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PN_Items);
            this.Controls.Add(this.BT_Add);
            this.Controls.Add(this.CB_Port);
            this.Controls.Add(this.LB_Port);
            this.Controls.Add(this.ED_Name);
            this.Controls.Add(this.label1);
            this.Name = "SetRemoconControl";
            this.Size = new System.Drawing.Size(331, 190);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
