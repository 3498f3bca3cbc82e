/*
 * A user control that edits relay command 'X' as a CCommandHLMain through two drop-down lists. The
 * relay list's index becomes SubCommand directly, and the action list's index goes through Kinds
 * to an enum value, which becomes Option. SetCommand runs the same mapping in reverse.
 */
using System;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Edits a relay command. SubCommand is the relay number as a digit, the number
    /// CRelayControl.mRelayControl takes ('0' to '6', the relays SwitchOnOff accepts); Option is
    /// the action as the digit of its CRelayControl.E_Relay value ('0' on, '1' off, '2' on then
    /// off, '3' off then on, '5' toggle). 試す switches the chosen relay through
    /// CData.RelayControl.
    /// </summary>
    public class SetRelayControl : UserControl
    {
        /// <summary>
        /// GetCommand, SetCommand and the 試す button only move between a CB_Kind index and an enum
        /// value through this array, so its order must match the CB_Kind items.
        /// </summary>
        private static readonly CRelayControl.E_Relay[] Kinds = {
            CRelayControl.E_Relay.RELAY_ON, CRelayControl.E_Relay.RELAY_OFF, CRelayControl.E_Relay.RELAY_ONOFF,
            CRelayControl.E_Relay.RELAY_OFFON, CRelayControl.E_Relay.RELAY_TOGGLE };
        private Label label1;
        private Label label2;
        private ComboBox CB_RelayNo;
        private ComboBox CB_Kind;
        private Button BT_Try;

        public SetRelayControl()
        {
            InitializeComponent();
            // Selecting the first entries up front means GetCommand never indexes Kinds with -1.
            Clear();
        }

        public void Clear()
        {
            CB_RelayNo.SelectedIndex = 0;
            CB_Kind.SelectedIndex = 0;
        }

        public CCommand GetCommand()
        {
            CCommand cm = new CCommandHLMain();
            cm.Clear();
            cm.Command = 'X';
            cm.SubCommand = (char)('0' + CB_RelayNo.SelectedIndex);
            // For example, the fifth item (index 4) gives Kinds[4], RELAY_TOGGLE, and Option
            // becomes '0' plus that value's number, which is one digit while the number is below
            // 10.
            cm.Option = (char)('0' + (int)Kinds[CB_Kind.SelectedIndex]);
            return cm;
        }

        /// <summary>A number or action outside the lists selects the first entry.</summary>
        public void SetCommand(CCommand cm)
        {
            int no = cm.SubCommand - '0';
            CB_RelayNo.SelectedIndex = (0 <= no && no < CB_RelayNo.Items.Count) ? no : 0;
            // Array.IndexOf gives -1 when the option is not '0' plus a value listed in Kinds,
            // including any non-digit character, and the next line then picks the first entry.
            int kind = Array.IndexOf(Kinds, (CRelayControl.E_Relay)(cm.Option - '0'));
            CB_Kind.SelectedIndex = kind >= 0 ? kind : 0;
        }

        private void BT_Try_Click(object sender, EventArgs e)
        {
            CData.RelayControl.mRelayControl(CB_RelayNo.SelectedIndex, Kinds[CB_Kind.SelectedIndex]);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.CB_RelayNo = new System.Windows.Forms.ComboBox();
            this.CB_Kind = new System.Windows.Forms.ComboBox();
            this.BT_Try = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "リレー番号";
            // 
            // CB_RelayNo
            // 
            this.CB_RelayNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_RelayNo.FormattingEnabled = true;
            this.CB_RelayNo.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6"});
            this.CB_RelayNo.Location = new System.Drawing.Point(80, 6);
            this.CB_RelayNo.Name = "CB_RelayNo";
            this.CB_RelayNo.Size = new System.Drawing.Size(60, 20);
            this.CB_RelayNo.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "動作";
            // 
            // CB_Kind
            // 
            this.CB_Kind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_Kind.FormattingEnabled = true;
            this.CB_Kind.Items.AddRange(new object[] {
            "オン",
            "オフ",
            "オン→オフ",
            "オフ→オン",
            "切り替え"});
            this.CB_Kind.Location = new System.Drawing.Point(80, 38);
            this.CB_Kind.Name = "CB_Kind";
            this.CB_Kind.Size = new System.Drawing.Size(120, 20);
            this.CB_Kind.TabIndex = 3;
            // 
            // BT_Try
            // 
            this.BT_Try.Location = new System.Drawing.Point(80, 72);
            this.BT_Try.Name = "BT_Try";
            this.BT_Try.Size = new System.Drawing.Size(75, 25);
            this.BT_Try.TabIndex = 4;
            this.BT_Try.Text = "試す";
            this.BT_Try.UseVisualStyleBackColor = true;
            this.BT_Try.Click += new System.EventHandler(this.BT_Try_Click);
            // 
            // SetRelayControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BT_Try);
            this.Controls.Add(this.CB_Kind);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.CB_RelayNo);
            this.Controls.Add(this.label1);
            this.Name = "SetRelayControl";
            this.Size = new System.Drawing.Size(287, 121);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
