using System;
using System.Drawing;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// The command panel of the project's kind, under the property list: it shows the command of
    /// the button last clicked, and "設定" puts the panel's choice on that button.
    /// </summary>
    public partial class MainForm
    {
        internal InputCommand CommandPanel;
        Panel PN_CommandArea = new Panel();
        Button BT_SetCommand = new Button();

        /// <summary>The command panel of a panel kind; kinds without one get the base panel.</summary>
        static InputCommand NewCommandPanel(E_PanelKind kind)
        {
            switch (kind)
            {
                case E_PanelKind.AI_Key:
                case E_PanelKind.AI_Mouse_SisenMouse:
                case E_PanelKind.AI_Mouse_ZoomSelect:
                    return new InputCommandAiMain();
                case E_PanelKind.AI_Zoom:
                    return new InputCommandAiZoom();
                case E_PanelKind.HL_KikiSousa:
                    return new InputCommandHLKikiSousa();
                case E_PanelKind.HL_Web:
                    return new InputCommandHLWeb();
                default:
                    return new InputCommand();
            }
        }

        partial void InitCommandPanel()
        {
            CommandPanel = NewCommandPanel(CPanelFileInfo.PanelKind);
            CommandPanel.Dock = DockStyle.Fill;
            CommandPanel.AutoScroll = true;
            CommandPanel.Enabled = false;
            HandleCreated += (s, e) => CommandPanel.WindowHandle = Handle;
            if (IsHandleCreated) CommandPanel.WindowHandle = Handle;

            BT_SetCommand.Text = "設定";
            BT_SetCommand.Dock = DockStyle.Bottom;
            BT_SetCommand.Click += (s, e) => ApplyCommand();
            BT_SetCommand.Enabled = false;
            PN_CommandArea.Dock = DockStyle.Bottom;
            PN_CommandArea.Height = 400;
            PN_CommandArea.Controls.Add(CommandPanel);
            PN_CommandArea.Controls.Add(BT_SetCommand);
            PN_Side.Controls.Add(PN_CommandArea);
            // The base panel of the kinds without one is empty: it is hosted but not shown.
            bool shown = CommandPanel.GetType() != typeof(InputCommand);
            PN_CommandArea.Visible = shown;
            if (shown)
            {
                int w = 560 - PN_Side.Width;
                PN_Side.Width += w;
                ClientSize = new Size(Math.Min(ClientSize.Width + w, Screen.PrimaryScreen.WorkingArea.Width - 40),
                    Math.Max(ClientSize.Height, Math.Min(800, Screen.PrimaryScreen.WorkingArea.Height - 60)));
            }
            CurrentButtonChanged += (s, e) => ShowCommand();
        }

        /// <summary>The panel shows the current button's command, and is disabled while none is selected.</summary>
        void ShowCommand()
        {
            CommandPanel.Enabled = BT_SetCommand.Enabled = CurrentButton != null;
            if (CurrentButton != null) CommandPanel.SetParamater(CurrentButton);
        }

        /// <summary>
        /// Puts the panel's choice on the current button: the panel fills a copy of the button's
        /// command (which it clears first), and only when it accepts it does the button take it.
        /// </summary>
        internal void ApplyCommand()
        {
            if (CurrentButton == null) return;
            CCommand cur = CurrentButton.ButtonInfo.Command;
            CCommand cm = (CCommand)Activator.CreateInstance(cur.GetType());
            cm.Set(cur);
            if (CommandPanel.SetParamaterToData(cm))
            {
                cur.Set(cm);
                RedrawButtons();
            }
        }

        /// <summary>Message 1731: a panel changed the current button's text; it and the property list are shown again.</summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 1731) RedrawButtons();
            base.WndProc(ref m);
        }
    }
}
