/*
 * Exercises PanelMaker's remote-control and relay paths from test code. Commands are built, pushed
 * through the input panels and setting controls, and read back. Transmissions are observed through
 * a device log file whose path is set in an environment variable. Learned codes come from the
 * program's own learning dialogs and then travel through sending, project save and load, table
 * export and import, and deletion. The collection attribute puts these tests with others that
 * touch shared statics such as CPanelFileInfo.PanelKind, so xUnit never runs them in parallel with
 * each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using PanelMaker;
using Xunit;

[Collection("Statics")]
public class RemoteTests : TempFolders
{
    /// <summary>
    /// Invokes a private instance method by name, so click handlers can run without the form being
    /// shown. Only non-public instance methods are found; an unknown name makes GetMethod return
    /// null and the call then throws.
    /// </summary>
    static object Call(object o, string name, params object[] args)
    {
        return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }

    /// <summary>
    /// Each call makes a new log path in a fresh temporary folder and points PANELMAKER_DEVICE_LOG
    /// at it, so a test reads only lines written during its own run. The variable stays set after
    /// the test ends.
    /// </summary>
    string NewLog()
    {
        string log = Path.Combine(NewFolder(), "devices.log");
        Environment.SetEnvironmentVariable("PANELMAKER_DEVICE_LOG", log);
        return log;
    }

    [Fact]
    public void RelayCommandGoesThroughTheDevicePanelAndTheTryButtonSwitchesTheRelay()
    {
        // PanelKind is static and must be set before the panel is constructed, since it is shared
        // by every test in the collection.
        CPanelFileInfo.PanelKind = E_PanelKind.HL_KikiSousa;
        using (InputCommandHLKikiSousa panel = new InputCommandHLKikiSousa())
        using (ButtonPanel bp = new ButtonPanel(0))
        {
            bp.ButtonInfo1 = new CButtonInfo();
            bp.ButtonInfo2 = new CButtonInfo();
            ButtonPanel.SetButtonInfoNumber(1);
            CCommand relay = bp.ButtonInfo1.Command;
            relay.Command = 'X';
            relay.SubCommand = '4';
            relay.Option = '3'; // off then on
            relay.Group = 'A';
            // Round trip: the panel takes the command from the button panel, then writes it into a
            // new HL command. Same and the display text show what SetParamaterToData rebuilt.
            panel.SetParamater(bp);
            CCommand back = new CCommandHLKikiSousa();
            Assert.True(panel.SetParamaterToData(back));
            Assert.True(relay.Same(back));
            Assert.Equal("リレー4", back.GetDisplayCommand());
        }
        using (SetRelayControl rc = new SetRelayControl())
        {
            string log = NewLog();
            CCommand on = new CCommandHLMain();
            on.Command = 'X';
            on.SubCommand = '2';
            on.Option = '0';
            rc.SetCommand(on);
            // The handler gets rc as sender; the last line of the device log then belongs to this
            // transmission.
            Call(rc, "BT_Try_Click", rc, EventArgs.Empty);
            string line = File.ReadAllLines(log).Last();
            // Reads the number after "data " up to the next space. For example, "... data 132 ..."
            // gives 132.
            int data = int.Parse(line.Substring(line.IndexOf("data ") + 5).Split(' ')[0]);
            // The mask checks only that bits 128 and 4 are both set and ignores the others. For
            // example, 132 passes, while 128 alone gives 128 and fails.
            Assert.Equal(128 + 4, data & (128 + 4));
        }
    }

    // Learns a code through the program's own learning dialog, driven without showing it.
    static string Learn(string remocon)
    {
        // BTO codes come from a start and end receive pair; any other remote name uses a single
        // Receive call. Both paths assert that the dialog ended with OK before its data is
        // returned.
        if (remocon == "BTO")
        {
            using (ReceiveFromBTOForm f = new ReceiveFromBTOForm())
            {
                Assert.True(f.StartReceive());
                Assert.True(f.EndReceive());
                Assert.Equal(DialogResult.OK, f.DialogResult);
                return f.ReceiveData;
            }
        }
        using (RecieveFromNandemoForm f = new RecieveFromNandemoForm())
        {
            Assert.True(f.Receive());
            Assert.Equal(DialogResult.OK, f.DialogResult);
            return f.RetData;
        }
    }

    [Theory]
    [InlineData("BTO", "ＢＴＯリモコンデータ", "USB_IR send 38000Hz 4 00 AC 00 56")]
    [InlineData("NAN", "なんでもＩＲリモコンデータ", "NAN_IR send 2C5200A01F")]
    public void LearnedCodesAreSentKeptThroughExportAndDeleted(string remocon, string section, string sent)
    {
        CPanelFileInfo.PanelKind = E_PanelKind.AI_Key;
        CPanelFileInfo.RemoconName = remocon;
        string log = NewLog();
        // Two learns in a row must give different codes, so the delete step later can tell which
        // line went.
        string code1 = Learn(remocon);
        string code2 = Learn(remocon);
        Assert.NotEqual(code1, code2);
        // Sending must succeed, and the log must hold the exact transmission text given for this
        // remote type.
        Assert.True(CData.SendRemocon(code1, SetRemoconControl.PortNum));
        Assert.Contains(sent, File.ReadAllText(log));

        CCommand cm = new CCommandAiKeyboard();
        cm.Command = '0';
        cm.SubCommand = '0';
        // The list is a title line starting with '#', then one line per code as name, tab, code.
        // The second code has an empty name.
        cm.StringList.AddRange(new[] { "#TV", "電源\t" + code1, "\t" + code2 });
        using (SetRemoconControl rc = new SetRemoconControl())
        {
            rc.SetCommand(cm);
            CCommand got = rc.GetCommand();
            Assert.Equal(cm.StringList, got.StringList);

            // save and reopen of the project
            string dir = NewFolder();
            // CPanelKind data is static and may already be loaded by an earlier test, so Init runs
            // only when it is empty.
            if (CPanelKind.KindData.Count == 0)
            {
                CPanelKind.Init();
            }
            CPanelFileInfo pi = new CPanelFileInfo();
            pi.Init(E_PanelKind.AI_Key, 60, 60, 1, 1);
            // The project's first button gets a copy of the remote command; after save and load
            // its lines must match exactly.
            pi.ButtonInfo1[0].Command.Set(cm);
            Assert.True(pi.Save(Path.Combine(dir, "p.pnprj")));
            CPanelFileInfo reopened = new CPanelFileInfo();
            Assert.True(reopened.Load(Path.Combine(dir, "p.pnprj")));
            Assert.Equal(cm.StringList, reopened.ButtonInfo1[0].Command.StringList);

            // export and import of the table section
            CCommand exp = new CCommandAiKeyboard();
            exp.Set(cm);
            // The command is rendered as CRLF-separated lines, which become the body of the
            // section named by the test data, the form the import reads.
            string lines = exp.SetOptionValue("リモコン", 0);
            var tail = new Dictionary<string, List<string>> {
                { section, lines.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList() } };
            CCommand imp = new CCommandAiKeyboard();
            // Import picks the entry by main and sub command '0' and rebuilds StringList from the
            // section lines; equality shows no line was lost or reordered.
            imp.SetDataBySansyouTableInfo(new CSansyouTableButtonCommandInfo { MainCommand = '0', SubCommand = '0' }, tail);
            Assert.Equal(cm.StringList, imp.StringList);
            Assert.Equal("ReTV", imp.GetDisplayCommand());

            // deletion through the item's own event
            Control items = rc.Controls["PN_Items"];
            // The first item control is the code1 line, as the assertion after the deletion shows.
            RemoconDataItemControl first = (RemoconDataItemControl)items.Controls[0];
            // The delete event is raised by reading its private delegate field and invoking it
            // with the item, so the handler the setting control registered runs without a click.
            var ev = (MulticastDelegate)typeof(RemoconDataItemControl)
                .GetField("OnRemoconIremDeleteClick", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(first);
            ev.DynamicInvoke(first);
            // Only the code1 line is removed; the title line and the code2 line stay, in order.
            Assert.Equal(new[] { "#TV", "\t" + code2 }, rc.GetCommand().StringList);
        }
    }

    /// <summary>
    /// A remote-send main command on a button with no codes must be refused with exactly one
    /// message box.
    /// </summary>
    [Fact]
    public void RemoteCommandWithNoCodesIsRefused()
    {
        CPanelFileInfo.PanelKind = E_PanelKind.AI_Key;
        CPanelFileInfo.PanelKindCode = "AI_Main";
        CPanelFileInfo.RemoconName = "BTO";
        CCommand.LoadCommandTable();
        CData.LoadKeyData();
        using (InputCommandAiMain panel = new InputCommandAiMain())
        {
            ButtonPanel.SetButtonInfoNumber(1);
            panel.SetParamater(new ButtonPanel(0) { ButtonInfo1 = new CButtonInfo() });
            ((ComboBox)panel.Controls.Find("CB_MainCommand", true)[0]).Text = "リモコン送信";
            bool ok = true;
            // ok starts true, so the false result proves SetParamaterToData itself returned false.
            Assert.Equal(1, ExportTests.MessageBoxesOf(() => ok = panel.SetParamaterToData(new CButtonInfo().Command)));
            Assert.False(ok);
        }
    }

    // A stored slot comes back whole, its memo too, after the data is written and read as XML.
    [Fact]
    public void IrDataSlotComesBackWithItsMemoAfterAnXmlSaveAndLoad()
    {
        IrData d = new IrData(32, 4800);
        // Slot 3 is stored with memo "TV", frequency 38000 and four values; set and get both
        // return 0 here.
        Assert.Equal(0, d.ir_data_set(3, "TV", 38000, 2, new uint[] { 1, 2, 3, 4 }));
        XmlSerializer xs = new XmlSerializer(typeof(IrData));
        StringWriter sw = new StringWriter();
        xs.Serialize(sw, d);
        IrData back = (IrData)xs.Deserialize(new StringReader(sw.ToString()));
        string memo = "";
        int freq = 0, size = 0;
        uint[] data = new uint[4800];
        Assert.Equal(0, back.ir_data_get(3, ref memo, ref freq, ref size, ref data, 4800));
        Assert.Equal("TV", memo);
        Assert.Equal(38000, freq);
        // The buffer is 4800 long; the zero at the fifth place shows nothing beyond the four
        // stored values comes back.
        Assert.Equal(new uint[] { 1, 2, 3, 4, 0 }, data.Take(5));
    }

    [Fact]
    public void TyoLearningShowsThatNothingCameUnderMono()
    {
        using (RecieveFormTyoudai f = new RecieveFormTyoudai())
        {
            // Receive fails, leaves RetData empty, does not end with OK, and puts its failure text
            // at the end of LB_Message.
            Assert.False(f.Receive());
            Assert.Equal("", f.RetData);
            Assert.NotEqual(DialogResult.OK, f.DialogResult);
            Assert.EndsWith("受信できませんでした。", f.Controls["LB_Message"].Text);
        }
    }
}
