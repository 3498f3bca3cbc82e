using System;
using System.IO;
using System.Windows.Forms;
using PanelMaker;
using Xunit;

/// <summary>The editor's command panel: chosen by the project's kind, filled from the selected button, applied to it.</summary>
[Collection("Statics")]
public class MainFormCommandTests : TempFolders
{
    MainForm Open(E_PanelKind pk)
    {
        string dir = NewFolder();
        CData.ProjectFileName = Path.Combine(dir, "p.pnprj");
        if (CPanelKind.KindData.Count == 0) CPanelKind.Init();
        CPanelFileInfo pi = new CPanelFileInfo();
        pi.Init(pk, 80, 60, 4, 3);
        CCommand.LoadCommandTable();
        CData.LoadKeyData();
        pi.Save();
        return new MainForm(pi, false);
    }

    static T Find<T>(Control c, string name) where T : Control
    {
        return (T)c.Controls.Find(name, true)[0];
    }

    static string CommandLabel(int n)
    {
        return Find<Label>(MainForm.ButtonPanelList[n], "LB_Command").Text;
    }

    /// <summary>A choice set on the hosted panel reaches the button on apply; a refused one leaves it as it was.</summary>
    [Theory]
    [InlineData(E_PanelKind.AI_Mouse_ZoomSelect, typeof(InputCommandAiMain), "短文", "ED_Tanbun", "hi", 'B')]
    [InlineData(E_PanelKind.AI_Zoom, typeof(InputCommandAiZoom), "パネルチェンジ", "CB_PsnelKind", "Top", 'G')]
    [InlineData(E_PanelKind.HL_KikiSousa, typeof(InputCommandHLKikiSousa), "外部ファイル実行", "ED_RunFile", "run.exe", 'R')]
    [InlineData(E_PanelKind.HL_KikiSousa, typeof(InputCommandHLKikiSousa), "外部ファイル実行", "ED_RunFile", "", '@')]
    [InlineData(E_PanelKind.HL_Web, typeof(InputCommandHLWeb), "短文", "ED_Tanbun", "hi", 'B')]
    [InlineData(E_PanelKind.HL_Main, typeof(InputCommand), null, null, null, '@')]
    public void ChoiceOnTheKindsPanelIsAppliedToTheSelectedButton(E_PanelKind pk, Type panelType, string main, string field, string value, char command)
    {
        using (MainForm f = Open(pk))
        {
            InputCommand panel = f.CommandPanel;
            Assert.Equal(panelType, panel.GetType());
            Assert.False(panel.Enabled);
            f.CommandView.Checked = true;
            f.SelectButton(2, false);
            Assert.True(panel.Enabled);
            if (main != null)
            {
                Find<ComboBox>(panel, "CB_MainCommand").Text = main;
                Find<Control>(panel, field).Text = value;
            }
            f.ApplyCommand();
            CCommand cm = MainForm.ButtonPanelList[2].ButtonInfo.Command;
            Assert.Equal(command, cm.Command);
            Assert.Equal(cm.GetDisplayCommand(), CommandLabel(2));
            Assert.Equal(value != "", f.Changed);
        }
    }

    /// <summary>On an internet panel a change to a user panel or to the previous one shows its kind and key, after a Top change was shown, and stays as it was on apply.</summary>
    [Theory]
    [InlineData('W', "ユーザーパネル", "W")]
    [InlineData('*', "直前のパネル", "")]
    public void InternetPanelShowsAndKeepsAChangeToAUserOrThePreviousPanel(char sub, string kind, string key)
    {
        using (MainForm f = Open(E_PanelKind.HL_Web))
        {
            CCommand top = MainForm.ButtonPanelList[0].ButtonInfo.Command, cm = MainForm.ButtonPanelList[1].ButtonInfo.Command;
            top.Command = 'P';
            top.SubCommand = 'T';
            cm.Command = 'G';
            cm.SubCommand = sub;
            f.SelectButton(0, false);
            f.SelectButton(1, false);
            Assert.Equal(kind, Find<ComboBox>(f.CommandPanel, "CB_PsnelKind").Text);
            Assert.Equal(key, Find<TextBox>(f.CommandPanel, "ED_PanelKey").Text);
            f.ApplyCommand();
            Assert.Equal("G" + sub, "" + cm.Command + cm.SubCommand);
        }
    }

    /// <summary>The panel's "表示" button posts 1731 to the window, which then shows the new text.</summary>
    [Fact]
    public void Message1731FromThePanelRedrawsTheButton()
    {
        using (MainForm f = Open(E_PanelKind.AI_Key))
        {
            f.Show();
            f.SelectButton(1, false);
            Find<ComboBox>(f.CommandPanel, "CB_MainCommand").Text = "１文字";
            Find<TextBox>(f.CommandPanel, "ED_Moji").Text = "A";
            Find<Button>(f.CommandPanel, "BT_CharToDisp").PerformClick();
            Label moji = Find<Label>(MainForm.ButtonPanelList[1], "Moji1");
            Assert.Equal("A", MainForm.PanelInfo.ButtonInfo1[1].DisplayString1);
            Assert.NotEqual("A", moji.Text);
            Application.DoEvents();
            Assert.Equal("A", moji.Text);
            Assert.True(f.Changed);
        }
    }
}
