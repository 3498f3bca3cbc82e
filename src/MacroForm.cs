/*
 * Holds a macro as a list of step strings and shows it through the key table. SetData splits the
 * text into steps and GetData joins them again. Add appends a key picked from the list, and Delete
 * removes the selected step. The list box always shows one item per step in the same order, which
 * is what lets Delete use its index directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Edits one key macro: a line of key steps joined by ','. A step is written like a code in
    /// PanelMakerKeyCode.tbl: one character for its own value, or '#' and a decimal number. Steps
    /// are shown by their key names (CData.GetTypeKeyName); a step with no name is shown as it is
    /// written. Loaded steps are kept as written, so an unedited macro comes back unchanged.
    /// </summary>
    public class MacroForm : UserControl
    {
        private List<string> Steps = new List<string>();
        private Label label1;
        private ListBox LB_Steps;
        private ComboBox CB_Key;
        private Button BT_Add;
        private Button BT_Delete;

        public MacroForm()
        {
            InitializeComponent();
        }

        public void SetData(string data)
        {
            this.Steps.Clear();
            // Splitting an empty string would give one empty step, so empty data becomes no steps.
            if (data != "")
            {
                this.Steps.AddRange(data.Split(','));
            }
            this.ShowSteps();
        }

        public string GetData()
        {
            // For example, the steps "a" and "#13" give "a,#13".
            return string.Join(",", this.Steps);
        }

        /// <summary>The key list is filled from the key table, which Form1 loads at start.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.CB_Key.Items.Clear();
            // The counter is an int so the loop can pass char.MaxValue and end; every code from 0
            // to 65535 with a name is listed.
            for (int cd = 0; cd <= char.MaxValue; cd++)
            {
                string name = CData.GetTypeKeyName(cd);
                if (name != "")
                {
                    this.CB_Key.Items.Add(name);
                }
            }
        }

        private void ShowSteps()
        {
            this.LB_Steps.Items.Clear();
            foreach (string st in this.Steps)
            {
                // A step that is neither a single character nor '#' followed by a number keeps -1
                // for the lookup and is shown as written.
                int cd = -1;
                if (st.Length == 1)
                {
                    // A single character stands for its own code.
                    cd = st[0];
                }
                else if (st.Length > 1 && st[0] == '#')
                {
                    int.TryParse(st.Substring(1), out cd);
                }
                string name = CData.GetTypeKeyName(cd);
                this.LB_Steps.Items.Add(name != "" ? name : st);
            }
        }

        private void BT_Add_Click(object sender, EventArgs e)
        {
            if (this.CB_Key.Text != "")
            {
                // New steps are always stored in '#' form, even when the code could be written as
                // one character. DropDownList makes Text either empty or a listed name.
                this.Steps.Add("#" + CData.GetTypeKeyCode(this.CB_Key.Text));
                this.ShowSteps();
            }
        }

        private void BT_Delete_Click(object sender, EventArgs e)
        {
            if (this.LB_Steps.SelectedIndex >= 0)
            {
                this.Steps.RemoveAt(this.LB_Steps.SelectedIndex);
                this.ShowSteps();
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.LB_Steps = new ListBox();
            this.CB_Key = new ComboBox();
            this.BT_Add = new Button();
            this.BT_Delete = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(5, 5);
            this.label1.Name = "label1";
            this.label1.Text = "キー操作の順";
            // 
            // LB_Steps
            // 
            this.LB_Steps.Location = new Point(5, 28);
            this.LB_Steps.Name = "LB_Steps";
            this.LB_Steps.Size = new Size(250, 200);
            this.LB_Steps.TabIndex = 0;
            // 
            // CB_Key
            // 
            this.CB_Key.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CB_Key.Location = new Point(270, 28);
            this.CB_Key.Name = "CB_Key";
            this.CB_Key.Size = new Size(145, 26);
            this.CB_Key.TabIndex = 1;
            // 
            // BT_Add
            // 
            this.BT_Add.Location = new Point(422, 26);
            this.BT_Add.Name = "BT_Add";
            this.BT_Add.Size = new Size(85, 30);
            this.BT_Add.TabIndex = 2;
            this.BT_Add.Text = "追加";
            this.BT_Add.UseVisualStyleBackColor = true;
            this.BT_Add.Click += new EventHandler(this.BT_Add_Click);
            // 
            // BT_Delete
            // 
            this.BT_Delete.Location = new Point(270, 70);
            this.BT_Delete.Name = "BT_Delete";
            this.BT_Delete.Size = new Size(90, 30);
            this.BT_Delete.TabIndex = 3;
            this.BT_Delete.Text = "削除";
            this.BT_Delete.UseVisualStyleBackColor = true;
            this.BT_Delete.Click += new EventHandler(this.BT_Delete_Click);
            // 
            // MacroForm
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LB_Steps);
            this.Controls.Add(this.CB_Key);
            this.Controls.Add(this.BT_Add);
            this.Controls.Add(this.BT_Delete);
            this.Name = "MacroForm";
            this.Size = new Size(557, 237);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
