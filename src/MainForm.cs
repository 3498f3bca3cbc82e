using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// The panel editor window: one ButtonPanel per cell of the project's grid, the look of the
    /// selected buttons in a property list, copy / paste / clear, button size, remote model, and
    /// save with a thumbnail and a backup after each change.
    /// Other parts of the editor are partial files of this class. They start in the Init* partial
    /// methods, add items to MainMenu (or MN_File, MN_Edit, MN_View, MN_Setting) and ButtonMenu,
    /// place controls in PN_Side, follow CurrentButtonChanged, and call RedrawButtons after they
    /// change button data.
    /// </summary>
    public partial class MainForm : Form
    {
        public static List<int> SelectedButton = new List<int>();
        public static Dictionary<char, int> GroupKindList = new Dictionary<char, int>();
        public static List<ButtonPanel> ButtonPanelList = new List<ButtonPanel>();
        public static CPanelFileInfo PanelInfo;
        public ToolStripMenuItem CommandView = new ToolStripMenuItem("コマンド表示");

        /// <summary>The button last clicked, or null while none is selected.</summary>
        public ButtonPanel CurrentButton;
        /// <summary>Raised when the selection or the shown panel changes.</summary>
        public event EventHandler CurrentButtonChanged;
        /// <summary>The project has no buttons: the window says so and closes when shown.</summary>
        public bool LoadFailed;
        /// <summary>A change was made since the last save.</summary>
        public bool Changed;

        MenuStrip MainMenu = new MenuStrip();
        ToolStripMenuItem MN_File = new ToolStripMenuItem("ファイル");
        ToolStripMenuItem MN_Edit = new ToolStripMenuItem("編集");
        ToolStripMenuItem MN_View = new ToolStripMenuItem("表示");
        ToolStripMenuItem MN_Setting = new ToolStripMenuItem("設定");
        ToolStripMenuItem MN_LockBack, MN_Panel1, MN_Panel2;
        ContextMenuStrip ButtonMenu = new ContextMenuStrip();
        Panel PN_Buttons = new Panel();
        Panel PN_Side = new Panel();
        internal PropertyGrid PropGrid = new PropertyGrid();
        ClipButtonInfo Clip;
        /// <summary>The parts "paste chosen parts" copies; SetButtonLayoutForm edits it.</summary>
        CSetLayoutParam LayoutParam = new CSetLayoutParam();

        partial void InitCommandPanel();
        partial void InitExport();
        partial void InitJumpPoint();

        public MainForm(CPanelFileInfo pi, bool isNew)
        {
            PanelInfo = pi;
            SelectedButton.Clear();
            GroupKindList.Clear();
            ButtonPanelList.Clear();
            ButtonPanel.MainFm = this;
            ButtonPanel.SetButtonInfoNumber(1);
            foreach (Form f in Application.OpenForms)
            {
                if (f is Form1) Text = f.Text;
            }
            Text = Text + " " + CData.ProjectFileName;
            FormClosing += MainForm_FormClosing;
            FormClosed += MainForm_FormClosed;
            if (pi.ButtonInfo1 == null || pi.ButtonInfo1.Length == 0)
            {
                LoadFailed = true;
                Shown += (s, e) => { MessageBox.Show("プロジェクトファイルを読み込めませんでした。"); Close(); };
                return;
            }
            Directory.CreateDirectory(CData.GetImageFolder());
            Directory.CreateDirectory(CData.GetSoundFolder());

            AddItem(MN_File.DropDownItems, "上書き保存", (s, e) => SaveProject()).ShortcutKeys = Keys.Control | Keys.S;
            AddItem(MN_File.DropDownItems, "閉じる", (s, e) => Close());
            foreach (ToolStripItemCollection items in new[] { MN_Edit.DropDownItems, ButtonMenu.Items })
            {
                AddItem(items, "コピー", (s, e) => CopyButton());
                AddItem(items, "貼り付け", (s, e) => PasteButtons(null));
                AddItem(items, "一部を貼り付け...", PasteChosen_Click);
                AddItem(items, "クリア", (s, e) => ClearButtons());
            }
            MN_LockBack = AddItem(MN_Edit.DropDownItems, "背景画像をロック", null);
            MN_LockBack.Checked = CPanelFileInfo.LockBackGroundImage;
            MN_LockBack.CheckOnClick = true;
            MN_LockBack.CheckedChanged += (s, e) => SetLockBackground(MN_LockBack.Checked);
            CommandView.CheckOnClick = true;
            CommandView.CheckedChanged += (s, e) => { RebuildGroupKindList(); DisplayAll(); };
            MN_View.DropDownItems.Add(CommandView);
            MN_Panel1 = AddItem(MN_View.DropDownItems, "パネル1", (s, e) => ShowPanel(1));
            MN_Panel2 = AddItem(MN_View.DropDownItems, "パネル2", (s, e) => ShowPanel(2));
            MN_Panel1.Checked = true;
            MN_Panel1.Visible = MN_Panel2.Visible = pi.HaveSecondPanel;
            AddItem(MN_Setting.DropDownItems, "ボタンの大きさ...", ButtonSize_Click);
            AddItem(MN_Setting.DropDownItems, "リモコン機種...", Remocon_Click).Visible = CPanelFileInfo.isUseRemocon;
            MainMenu.Items.AddRange(new ToolStripItem[] { MN_File, MN_Edit, MN_View, MN_Setting });

            PropGrid.Dock = DockStyle.Fill;
            PropGrid.PropertyValueChanged += (s, e) => RedrawButtons();
            PN_Side.Dock = DockStyle.Right;
            PN_Side.Width = 320;
            PN_Side.Controls.Add(PropGrid);
            PN_Buttons.Dock = DockStyle.Fill;
            PN_Buttons.AutoScroll = true;
            Controls.Add(PN_Buttons);
            Controls.Add(PN_Side);
            Controls.Add(MainMenu);
            MainMenuStrip = MainMenu;

            for (int i = 0; i < pi.XCount * pi.YCount; i++)
            {
                ButtonPanel bp = new ButtonPanel(i);
                bp.TopLevel = false;
                bp.FormBorderStyle = FormBorderStyle.None;
                bp.AutoScaleMode = AutoScaleMode.None;
                bp.ButtonInfo1 = pi.ButtonInfo1[i];
                bp.ButtonInfo2 = pi.ButtonInfo2[i];
                bp.OnPanelLeftClick += Panel_LeftClick;
                bp.OnPanelRightClick += Panel_RightClick;
                PN_Buttons.Controls.Add(bp);
                ButtonPanelList.Add(bp);
                bp.Show();
            }
            // Mono's modal loop disables every other Form, these hosted ones too, so they take no clicks;
            // and pictures loaded before the window is shown are not drawn, so each button is shown again.
            Shown += (s, e) => ButtonPanelList.ForEach(bp => { bp.Enabled = false; bp.Enabled = true; bp.Display(true); });
            RebuildGroupKindList();
            LayoutButtons();
            Rectangle wa = Screen.PrimaryScreen.WorkingArea;
            ClientSize = new Size(Math.Min(pi.XCount * pi.Width + PN_Side.Width + 24, wa.Width - 40),
                Math.Min(Math.Max(pi.YCount * pi.Height + MainMenu.Height + 24, 600), wa.Height - 60));
            StartPosition = FormStartPosition.CenterScreen;

            InitCommandPanel();
            InitExport();
            InitJumpPoint();
            // A new project is on disk before GoEdit records it; its thumbnail needs the shown window.
            if (isNew)
            {
                PanelInfo.Save(CData.ProjectFileName);
                Shown += (s, e) => SaveThumb();
            }
        }

        /// <summary>Ctrl+S saves wherever focus is: Mono runs no menu shortcut.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != (Keys.Control | Keys.S)) return base.ProcessCmdKey(ref msg, keyData);
            SaveProject();
            return true;
        }

        static ToolStripMenuItem AddItem(ToolStripItemCollection items, string text, EventHandler click)
        {
            ToolStripMenuItem it = new ToolStripMenuItem(text, null, click);
            items.Add(it);
            return it;
        }

        /// <summary>The button data of panel 1, and of panel 2 when the project has one.</summary>
        static IEnumerable<CButtonInfo[]> PanelLists()
        {
            yield return PanelInfo.ButtonInfo1;
            if (PanelInfo.HaveSecondPanel) yield return PanelInfo.ButtonInfo2;
        }

        /// <summary>Places every button at its cell, at the project's button size.</summary>
        void LayoutButtons()
        {
            Point sc = PN_Buttons.AutoScrollPosition;
            for (int i = 0; i < ButtonPanelList.Count; i++)
            {
                Point p = PanelInfo.GetButtonPoint(i);
                ButtonPanelList[i].SetBounds(sc.X + p.X * PanelInfo.Width, sc.Y + p.Y * PanelInfo.Height, PanelInfo.Width, PanelInfo.Height);
                ButtonPanelList[i].Display(true);
            }
        }

        void DisplayAll()
        {
            foreach (ButtonPanel bp in ButtonPanelList) bp.Display();
        }

        /// <summary>Each group letter in use gets a colour index, first seen first.</summary>
        void RebuildGroupKindList()
        {
            GroupKindList.Clear();
            foreach (CButtonInfo[] list in PanelLists())
            {
                foreach (CButtonInfo bi in list)
                {
                    char g = bi.Command.Group;
                    if (g != ' ' && !GroupKindList.ContainsKey(g)) GroupKindList[g] = GroupKindList.Count;
                }
            }
        }

        /// <summary>
        /// After any change of button data: group colours, every button and the property list are
        /// shown again, and the change is marked and backed up.
        /// </summary>
        public void RedrawButtons()
        {
            RebuildGroupKindList();
            DisplayAll();
            PropGrid.Refresh();
            SetChanged();
        }

        /// <summary>Marks the project changed and writes it to the backup file.</summary>
        internal void SetChanged()
        {
            Changed = true;
            PanelInfo.Save(CData.ProjectFileName + ".bkup");
        }

        void Panel_LeftClick(int number, CButtonInfo info)
        {
            SelectButton(number, (Control.ModifierKeys & Keys.Control) != 0);
        }

        void Panel_RightClick(int number, CButtonInfo info)
        {
            if (SelectedButton.Contains(number))
            {
                CurrentButton = ButtonPanelList[number];
                ShowSelection();
            }
            else
            {
                SelectButton(number, false);
            }
            ButtonMenu.Show(Cursor.Position);
        }

        /// <summary>Selects button n alone, or with add (Ctrl) adds it to or removes it from the selection.</summary>
        internal void SelectButton(int n, bool add)
        {
            if (!add) SelectedButton.Clear();
            if (!SelectedButton.Remove(n) || !add) SelectedButton.Add(n);
            CurrentButton = SelectedButton.Count > 0 ? ButtonPanelList[SelectedButton[SelectedButton.Count - 1]] : null;
            ShowSelection();
        }

        void ShowSelection()
        {
            DisplayAll();
            List<object> sel = new List<object>();
            foreach (int n in SelectedButton) sel.Add(ButtonPanelList[n].ButtonInfo);
            PropGrid.SelectedObjects = sel.ToArray();
            CurrentButtonChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Shows and edits panel 1 or panel 2 of a two-panel project.</summary>
        internal void ShowPanel(int n)
        {
            ButtonPanel.SetButtonInfoNumber(n);
            MN_Panel1.Checked = n == 1;
            MN_Panel2.Checked = n == 2;
            ShowSelection();
        }

        internal void CopyButton()
        {
            if (CurrentButton != null) Clip = new ClipButtonInfo(CurrentButton.ButtonInfo);
        }

        /// <summary>Pastes the copied button on every selected button: all of it, or the parts para names.</summary>
        internal void PasteButtons(CSetLayoutParam para)
        {
            if (Clip == null) return;
            foreach (int n in SelectedButton) ButtonPanelList[n].ButtonInfo.Set(Clip, para);
            RedrawButtons();
        }

        void PasteChosen_Click(object sender, EventArgs e)
        {
            if (Clip == null) return;
            using (SetButtonLayoutForm f = new SetButtonLayoutForm(LayoutParam))
            {
                if (f.ShowDialog(this) == DialogResult.OK) PasteButtons(LayoutParam);
            }
        }

        internal void ClearButtons()
        {
            foreach (int n in SelectedButton) ButtonPanelList[n].ButtonInfo.Clear();
            RedrawButtons();
        }

        internal void SetLockBackground(bool on)
        {
            CPanelFileInfo.LockBackGroundImage = on;
            SetChanged();
        }

        void ButtonSize_Click(object sender, EventArgs e)
        {
            using (SetPanelSizeForm f = new SetPanelSizeForm(PanelInfo.Width, PanelInfo.Height, PanelInfo.XCount, PanelInfo.YCount))
            {
                if (f.ShowDialog(this) == DialogResult.OK) SetButtonSize(f.retSize);
            }
        }

        internal void SetButtonSize(Size sz)
        {
            PanelInfo.Width = sz.Width;
            PanelInfo.Height = sz.Height;
            LayoutButtons();
            SetChanged();
        }

        void Remocon_Click(object sender, EventArgs e)
        {
            using (SelectRemoconForm f = new SelectRemoconForm(CPanelFileInfo.RemoconName))
            {
                if (f.ShowDialog(this) == DialogResult.OK) SetRemocon(f.RetRemoconName);
            }
        }

        /// <summary>Takes the new remote model and, as its prompt says, clears every remote command.</summary>
        internal void SetRemocon(string name)
        {
            CPanelFileInfo.RemoconName = name;
            foreach (CButtonInfo[] list in new[] { PanelInfo.ButtonInfo1, PanelInfo.ButtonInfo2 })
            {
                foreach (CButtonInfo bi in list)
                {
                    if (bi.Command.GetCommandKind() == E_CommandKind.Remocon) bi.Command.Clear();
                }
            }
            RedrawButtons();
            CurrentButtonChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Saves the project (which deletes its backup) and its thumbnail.</summary>
        internal void SaveProject()
        {
            PanelInfo.Save(CData.ProjectFileName);
            SaveThumb();
            Changed = false;
        }

        /// <summary>
        /// Writes &lt;project&gt;_Resource\Thumb.png, the start window's picture of the project: panel 1.
        /// </summary>
        internal void SaveThumb()
        {
            using (Bitmap bmp = RenderPanel(1))
            {
                Directory.CreateDirectory(CData.ResourceFolder);
                // Written through a stream: GDI+ is not given the file name, which may hold '\'.
                using (FileStream fs = new FileStream(CData.ResourceFolder + @"\Thumb.png", FileMode.Create))
                {
                    bmp.Save(fs, ImageFormat.Png);
                }
            }
        }

        /// <summary>
        /// The picture of panel p, the whole grid, as it looks without selection or command view;
        /// the view is put back afterwards.
        /// </summary>
        internal Bitmap RenderPanel(int p)
        {
            int pn = ButtonPanel.PanelNumber;
            bool cv = CommandView.Checked;
            List<int> sel = new List<int>(SelectedButton);
            SelectedButton.Clear();
            ButtonPanel.SetButtonInfoNumber(p);
            CommandView.Checked = false;
            DisplayAll();
            Bitmap bmp = new Bitmap(PanelInfo.XCount * PanelInfo.Width, PanelInfo.YCount * PanelInfo.Height);
            try
            {
                for (int i = 0; i < ButtonPanelList.Count; i++)
                {
                    Point pt = PanelInfo.GetButtonPoint(i);
                    DrawControl(ButtonPanelList[i], bmp, new Point(pt.X * PanelInfo.Width, pt.Y * PanelInfo.Height));
                }
            }
            finally
            {
                SelectedButton.AddRange(sel);
                ButtonPanel.SetButtonInfoNumber(pn);
                CommandView.Checked = cv;
                DisplayAll();
            }
            return bmp;
        }

        /// <summary>
        /// Under Mono DrawToBitmap draws the control alone, so its visible children are drawn after
        /// it, the bottom of the z-order first.
        /// </summary>
        static void DrawControl(Control c, Bitmap bmp, Point at)
        {
            c.DrawToBitmap(bmp, new Rectangle(at, c.Size));
            for (int i = c.Controls.Count - 1; i >= 0; i--)
            {
                Control ch = c.Controls[i];
                if (ch.Visible) DrawControl(ch, bmp, new Point(at.X + ch.Left, at.Y + ch.Top));
            }
        }

        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!LoadFailed && Changed)
            {
                e.Cancel = !ConfirmClose(MessageBox.Show("変更されています。保存しますか？", "", MessageBoxButtons.YesNoCancel));
            }
        }

        /// <summary>
        /// The answer to the save prompt on close: Yes saves, No leaves the file as last saved, and
        /// both end the edit normally, without a backup. Cancel keeps the window (returns false).
        /// </summary>
        internal bool ConfirmClose(DialogResult answer)
        {
            if (answer == DialogResult.Cancel) return false;
            if (answer == DialogResult.Yes) SaveProject();
            else File.Delete(CData.ProjectFileName + ".bkup");
            return true;
        }

        void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SelectedButton.Clear();
            GroupKindList.Clear();
            ButtonPanelList.Clear();
            PanelInfo = null;
        }
    }
}
