/*
 * xUnit tests that drive the InputCommand panels the way the editor does. Because the panel kind,
 * the command table and the key data are statics, Setup runs first in every test, and the
 * "Statics" collection keeps these tests from running in parallel with ExportTests. Each test
 * loads a button's command into a panel and changes controls it finds by name. It then reads the
 * panel back into a fresh command of the same class and compares the result with Same or
 * GetDisplayCommand.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PanelMaker.Tests
{
    /// <summary>
    /// The command panels driven as the editor drives them: the shipped command table loaded, the
    /// panel's SetParamater on the selected button, then SetParamaterToData on a fresh command.
    /// </summary>
    [Collection("Statics")]
    public class CommandTests
    {
        static void Setup(E_PanelKind kind, string code)
        {
            // Since every test calls this first, no test depends on the kind or tables that an
            // earlier test left behind.
            CPanelFileInfo.PanelKind = kind;
            CPanelFileInfo.PanelKindCode = code;
            CCommand.LoadCommandTable();
            CData.LoadKeyData();
        }

        /// <summary>A command of the panel kind's class, as a new button holds it.</summary>
        static CCommand Cmd(char c, char sub, char opt = ' ', string data = "")
        {
            // Apply later creates its fresh command with this same runtime type.
            CCommand cm = new CButtonInfo().Command;
            cm.Command = c;
            cm.SubCommand = sub;
            cm.Option = opt;
            cm.StringData = data;
            return cm;
        }

        static ButtonPanel Button(CCommand cm)
        {
            var bp = new ButtonPanel(0);
            bp.ButtonInfo1 = new CButtonInfo();
            bp.ButtonInfo1.Command = cm;
            // The static call runs on every use, so each test selects ButtonInfo1 again instead of
            // relying on an earlier test.
            ButtonPanel.SetButtonInfoNumber(1);
            return bp;
        }

        static T Find<T>(Control c, string name) where T : Control
        {
            // Passing true also searches nested children, and [0] throws IndexOutOfRangeException
            // when no control has that name, which fails the test.
            return (T)c.Controls.Find(name, true)[0];
        }

        static CCommand Apply(InputCommand panel, CCommand like)
        {
            // A new instance of the exact subclass makes Same compare like with like, and the
            // assert fails the test if the panel refuses the data.
            CCommand cm = (CCommand)Activator.CreateInstance(like.GetType());
            Assert.True(panel.SetParamaterToData(cm));
            return cm;
        }

        [Theory]
        [InlineData(typeof(InputCommandAiMain), E_PanelKind.AI_Key, "AI_Main", "特殊キー=特殊キー1,同時キー=同時キー1,マウス操作=マウス1,その他=その他1")]
        [InlineData(typeof(InputCommandAiZoom), E_PanelKind.AI_Zoom, "AI_Zoom", "マウス操作=マウス1,その他=その他1")]
        [InlineData(typeof(InputCommandHLWeb), E_PanelKind.HL_Web, "HL_WEB", "特殊キー=特殊キー1,同時キー=同時キー1,マウス操作=マウス1,その他=その他1")]
        public void TableRowsAreThePanelsChoicesAndApply(Type type, E_PanelKind kind, string code, string choices)
        {
            Setup(kind, code);
            var panel = (InputCommand)Activator.CreateInstance(type);
            var empty = Cmd('@', '_');
            panel.SetParamater(Button(empty));
            foreach (string choice in choices.Split(','))
            {
                // For example, "マウス操作=マウス1" gives kl[0] "マウス操作", the main-list entry, and kl[1]
                // "マウス1", which must be the only item the sub-list then offers.
                string[] kl = choice.Split('=');
                Find<ComboBox>(panel, "CB_MainCommand").Text = kl[0];
                var list = Find<ComboBox>(panel, "CB_Command");
                Assert.Equal(new[] { kl[1] }, list.Items.Cast<string>());
                list.Text = kl[1];
                CCommand cm = Apply(panel, empty);
                // Only the start of the display text is checked, so any text after the chosen name
                // does not fail the test.
                Assert.StartsWith(kl[1], cm.GetDisplayCommand());
                // Loading the applied command back must reselect the same main entry, which shows
                // the round trip keeps the table row.
                panel.SetParamater(Button(cm));
                Assert.Equal(kl[0], Find<ComboBox>(panel, "CB_MainCommand").Text);
            }
        }

        [Theory]
        [InlineData(typeof(InputCommandAiMain), E_PanelKind.AI_Key, "AI_Main", 'K', 'A', 'S', "")]
        [InlineData(typeof(InputCommandAiZoom), E_PanelKind.AI_Zoom, "AI_Zoom", 'G', 'A', ' ', "")]
        [InlineData(typeof(InputCommandHLKikiSousa), E_PanelKind.HL_KikiSousa, "HL_Kiki", 'R', '_', ' ', "run.exe")]
        [InlineData(typeof(InputCommandHLWeb), E_PanelKind.HL_Web, "HL_WEB", 'B', '_', ' ', "a\\r\\nb")]
        public void ApplyGivesTheButtonsCommandBack(Type type, E_PanelKind kind, string code, char c, char sub, char opt, string data)
        {
            Setup(kind, code);
            var panel = (InputCommand)Activator.CreateInstance(type);
            CCommand cm = Cmd(c, sub, opt, data);
            panel.SetParamater(Button(cm));
            // The output must be Same as the command the panel was loaded with, for commands both
            // with and without StringData, including text that holds backslashes.
            Assert.True(Apply(panel, cm).Same(cm));
        }

        /// <summary>Undo ("やり直し", answered yes) reloads the copy kept at load.</summary>
        [Theory]
        [InlineData(typeof(InputCommandAiZoom), E_PanelKind.AI_Zoom, "AI_Zoom")]
        [InlineData(typeof(InputCommandHLWeb), E_PanelKind.HL_Web, "HL_WEB")]
        public void UndoRestoresTheCommandAsLoaded(Type type, E_PanelKind kind, string code)
        {
            Setup(kind, code);
            var panel = (InputCommand)Activator.CreateInstance(type);
            CCommand cm = Cmd('M', 'A');
            panel.SetParamater(Button(cm));
            // Switching to "コマンド無し" moves the panel away from the loaded command, so the final
            // check only passes if the reload put it back.
            Find<ComboBox>(panel, "CB_MainCommand").Text = "コマンド無し";
            const BindingFlags np = BindingFlags.NonPublic | BindingFlags.Instance;
            // InitPara and the one-argument SetParamater are non-public and reached by reflection,
            // so renaming either makes GetField or GetMethod return null and the test fails.
            object init = type.GetField("InitPara", np).GetValue(panel);
            type.GetMethod("SetParamater", np, null, new[] { typeof(CCommand) }, null).Invoke(panel, new[] { init });
            Assert.True(Apply(panel, cm).Same(cm));
        }

        [Fact]
        public void ShortTextEndingInWavIsRefused()
        {
            Setup(E_PanelKind.AI_Key, "AI_Main");
            var panel = new InputCommandAiMain();
            panel.SetParamater(Button(Cmd('@', '_')));
            Find<ComboBox>(panel, "CB_MainCommand").Text = "短文";
            var text = Find<TextBox>(panel, "ED_Tanbun");
            text.Text = "a.wav";
            bool ok = true;
            // Exactly one message box must appear while the panel refuses the text. ok starts as
            // true so that the next assert proves the call returned false.
            Assert.Equal(1, ExportTests.MessageBoxesOf(() => ok = panel.SetParamaterToData(new CCommandAiKeyboard())));
            Assert.False(ok);
            Assert.Equal(Color.Salmon, text.BackColor);
            // Editing the text clears the Salmon warning back to White.
            text.Text = "ab";
            Assert.Equal(Color.White, text.BackColor);
        }

        [Fact]
        public void KeyMacroComesBackUnchangedAndTakesKeysByName()
        {
            Setup(E_PanelKind.AI_Key, "AI_Main");
            var panel = new InputCommandAiMain();
            var form = new Form { Size = new Size(1400, 1000) };
            form.Controls.Add(panel);
            // Unlike the other tests, this panel is hosted on a shown form, and
            // Application.DoEvents processes the queued window messages before the step list is
            // read.
            form.Show();
            CCommand cm = Cmd('+', '_', ' ', "A,#13,x1");
            panel.SetParamater(Button(cm));
            Application.DoEvents();
            // "#13" is listed under the key name "Enter", while "A" and "x1" stay as they were
            // typed.
            Assert.Equal(new[] { "A", "Enter", "x1" }, Find<ListBox>(panel, "LB_Steps").Items.Cast<string>());
            Assert.True(Apply(panel, cm).Same(cm));
            MacroForm macro = Find<MacroForm>(panel, "MacroFm");
            Find<ComboBox>(macro, "CB_Key").Text = "Tab";
            Find<Button>(macro, "BT_Add").PerformClick();
            // Adding Tab through MacroFm appends "#9" after the original three steps, keeping them
            // unchanged.
            Assert.Equal("A,#13,x1,#9", Apply(panel, cm).StringData);
            form.Close();
        }
    }
}
