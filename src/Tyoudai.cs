/*
 * Talks to a serial remote-control unit at 115200 baud, 8N1, through one shared static SerialPort.
 * The port name is found by probing ports with a three-byte command and keeping the first that
 * answers. Send and ReceiveRemocon each open the port, attach their own DataReceived handler,
 * write a command and poll RcvCount and RcvOK until the handler has seen the expected replies or
 * time runs out, then detach and close. Handlers run on the port's event thread and share state
 * with the waiting code only through static fields, so the port serves one operation at a time.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace PanelMaker
{
    class Tyoudai
    {
        /// <summary>
        /// Empty until a port answers the probe; while it is empty, every read of PortName probes
        /// all ports again.
        /// </summary>
        static string mPortName = "";
        /// <summary>
        /// Counts DataReceived events since the current command was written, not bytes; the waits
        /// use it to tell the first reply from the second.
        /// </summary>
        static int RcvCount = 0;
        static bool OkTyoudai;
        static void SetPortName()
        {
            string[] ports = SerialPort.GetPortNames();
            // Probes from the last listed port down; the first that answers wins, and if none does
            // mPortName stays empty.
            for (int i = ports.Length - 1; i >= 0; i--)
            {
                string ss = ports[i];
                if (CheckPort(ss))
                {
                    mPortName = ss;
                    return;
                }
            }
        }
        protected static string PortName
        {
            get
            {
                if (mPortName == "")
                {
                    SetPortName();
                }
                return mPortName;
            }
        }
        /// <summary>
        /// Returns false without probing when the shared port is already open or cannot be opened.
        /// The handler is attached before the probe is written so an early reply is not missed, and
        /// the loop spins up to 500 ms for the handler to set OkTyoudai.
        /// </summary>
        static bool CheckPort(string com)
        {
            if (serialPort1.IsOpen)
            {
                return false;
            }
            serialPort1.PortName = com;
            serialPort1.BaudRate = 115200;
            serialPort1.Parity = Parity.None;
            serialPort1.DataBits = 8;
            serialPort1.StopBits = StopBits.One;
            try
            {
                serialPort1.Open();
            }
            catch (Exception)
            {
                return false;
            }
            serialPort1.DataReceived += checkPort_DataReceived;
            byte[] buf = { 0x64, 0xD2, 0x7D };
            serialPort1.Write(buf, 0, 3);
            RcvCount = 0;
            int stTime = Environment.TickCount;
            bool answered = false;
            OkTyoudai = false;
            // Subtracting tick counts stays correct across the int wrap of Environment.TickCount,
            // since C# integer arithmetic is unchecked by default.
            while (Environment.TickCount - stTime <= 500)
            {
                if (OkTyoudai == true)
                {
                    answered = true;
                    break;
                }
            }
            serialPort1.Close();
            serialPort1.DataReceived -= checkPort_DataReceived;
            return answered;
        }
        static private void checkPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] sbuff = new byte[2];
            // Takes two bytes per event; the unit answers the probe with 96 D2.
            serialPort1.Read(sbuff, 0, 2);
            if (sbuff[0] == 0x96 && sbuff[1] == 0xD2)
            {
                OkTyoudai = true;
            }
            RcvCount += 1;
        }
        static private SerialPort serialPort1 = new SerialPort();
        /// <summary>
        /// cm holds uppercase hex pairs and port goes out as one byte. Returns true only when the
        /// header and the data are both acknowledged; an empty PortName returns false before the
        /// port is touched.
        /// </summary>
        public static bool Send(string cm, int port)
        {
            bool rt = false;
            if (PortName == "")
            {
                return false;
            }
            int s = cm.Length / 2;
            // Set while the port is closed, as SerialPort only accepts a buffer size then.
            serialPort1.ReadBufferSize = 20000;
            serialPort1.PortName = PortName;
            serialPort1.BaudRate = 115200;
            serialPort1.Parity = Parity.None;
            serialPort1.DataBits = 8;
            serialPort1.StopBits = StopBits.One;
    	serialPort1.Open();
            serialPort1.DataReceived += serialPort1_DataReceived;
            byte[] buf = { 0x64, 0xD2, 0x9C };
            serialPort1.Write(buf, 0, buf.GetLength(0));
            // Byte count goes low byte first: a 300-byte code sends 2C then 01.
            buf[0] = (byte)(s % 256);
            buf[1] = (byte)(s / 256);
            serialPort1.Write(buf, 0, 2);
            buf[0] = (byte)port;
            buf[1] = 0;
            serialPort1.Write(buf, 0, 2);
            bool er = true;
            RcvCount = 0;
            {
                int stTime = Environment.TickCount;
                RcvOK = false;
                do
                {
                    // First reply must arrive within 1000 ms; if none does, er stays true and
                    // nothing more is sent.
                    if (RcvCount == 1)
                    {
                        er = false;
                        if (RcvOK)
                        {
                            break;
                        }
                        er = true;
                        break;
                    }
                }
                while (Environment.TickCount - stTime <= 1000);
            }
            if (er == false)
            {
                byte[] bf = new byte[cm.Length / 2];
                int i;
                // Each pair is decoded through this table, so "1F" gives 1 * 16 + 15 = 31; an odd
                // final character is dropped, since s = cm.Length / 2.
                string bf16 = "0123456789ABCDEF";
                for (i = 0; i < s; i++)
                {
                    int u, l;
                    char cc = cm[i * 2];
                    char dd = cm[i * 2 + 1];
                    u = bf16.IndexOf(cc);
                    l = bf16.IndexOf(dd);
                    bf[i] = (byte)(u * 16 + l);
                }
                serialPort1.Write(bf, 0, s);
                {
                    int stTime = Environment.TickCount;
                    RcvOK = false;
                    // Failed until the second reply comes within 1000 ms.
                    er = true;
                    do
                    {
                        if (RcvCount == 2)
                        {
                            er = false;
                            if (RcvOK)
                            {
                                break;
                            }
                            er = true;
                            break;
                        }
                    }
                    while (Environment.TickCount - stTime <= 1000);
                }
            }
            serialPort1.DataReceived -= serialPort1_DataReceived;
            serialPort1.Close();
            if (er)
            {
                rt = false;
            }
            else
            {
                rt = true;
            }
            return rt;
        }
        static bool RcvOK;
        /// <summary>
        /// The first event checks for the header acknowledgement AA BF, any later event for the
        /// data acknowledgement 96 AB. RcvOK is only ever set here, so Send clears it before each
        /// wait.
        /// </summary>
        static private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (RcvCount == 0)
            {
                byte[] sbuff0 = new byte[2];
                serialPort1.Read(sbuff0, 0, 2);
                if (sbuff0[0] == 0xAA && sbuff0[1] == 0xBF)
                {
                    RcvOK = true;
                }
            }
            else
            {
                byte[] sbuff0 = new byte[2];
                serialPort1.Read(sbuff0, 0, 2);
                if (sbuff0[0] == 0x96 && sbuff0[1] == 0xAB)
                {
                    RcvOK = true;
                }
            }
            RcvCount += 1;
        }
        /// <summary>
        /// Learned code as uppercase hex, or empty when nothing was learned.
        /// </summary>
        static string RcvData;
        static bool StopFlag;
        /// <summary>
        /// Writes mes directly and pumps messages, so it belongs on the thread that owns mes. Sends
        /// the learn command, waits up to 1000 ms for A0 C9, then waits with no time limit for the
        /// second event or for StopRecieve. RcvData is returned whether or not learning succeeded,
        /// so a failed run gives an empty string.
        /// </summary>
        public static string ReceiveRemocon(Label mes)
        {
            mes.Text = "長大リモコンチェック中";
            // With no unit found, the message stays up for one second before returning empty.
            if (PortName == "")
            {
                mes.Text = "長大リモコン未接続";
                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);
                return "";
            }
            RcvData = "";
            serialPort1.ReadBufferSize = 20000;
            serialPort1.PortName = PortName;
            serialPort1.BaudRate = 115200;
            serialPort1.Parity = Parity.None;
            serialPort1.DataBits = 8;
            serialPort1.StopBits = StopBits.One;
            serialPort1.Open();
            serialPort1.DataReceived += EvReceived;
            byte[] buf = { 0x64, 0xD2, 0x8A };
            serialPort1.Write(buf, 0, 3);
            bool er = false;
            RcvCount = 0;
            {
                int stTime = Environment.TickCount;
                RcvOK = false;
                er = true;
                do
                {
                    if (RcvCount == 1)
                    {
                        er = false;
                        if (RcvOK)
                        {
                            break;
                        }
                        er = true;
                        break;
                    }
                }
                while (Environment.TickCount - stTime <= 1000);
            }
            StopFlag = false;
            if (!er)
            {
                mes.Text = "リモコン学習待機中";
                RcvOK = false;
                do
                {
                    // Lets the form handle input, which is how StopRecieve can run and set
                    // StopFlag while this loop waits.
                    Application.DoEvents();
                    if (StopFlag == true)
                    {
                        er = true;
                        break;
                    }
                } while (RcvCount != 2);
                if (er || !RcvOK)
                {
                    er = true;
                }
                else
                {
                    Console.Beep();
                    mes.Text = "学習完了";
                }
            }
            serialPort1.DataReceived -= EvReceived;
            serialPort1.Close();

            return RcvData;
        }
        public static void StopRecieve()
        {
            StopFlag = true;
        }
        /// <summary>
        /// Event 0 must be A0 C9. Event 1 is either A0 C8 followed by the 1000-byte code, or A0 FA,
        /// which leaves RcvOK false so the run counts as failed. Later events only add to RcvCount.
        /// </summary>
        static private void EvReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (RcvCount == 0)
            {
                byte[] sbuff0 = new byte[2];
                serialPort1.Read(sbuff0, 0, 2);
                if (sbuff0[0] == 0xA0 && sbuff0[1] == 0xC9)
                {
                    RcvOK = true;
                }
            }
            else
            {
                if (RcvCount == 1)
                {
                    byte[] sbuff = new byte[2];
                    serialPort1.Read(sbuff, 0, 2);
                    if (sbuff[0] == 0xA0 && sbuff[1] == 0xC8)
                    {
                        // Reads the 1000 bytes after the marker; Read returns what has come so
                        // far, so it is called until all of them are in.
                        sbuff = new byte[1000];
                        int got = 0;
                        while (got < 1000)
                        {
                            got += serialPort1.Read(sbuff, got, 1000 - got);
                        }
                        // BitConverter gives "1A-2B..."; dropping the dashes leaves 2000 uppercase
                        // hex characters, the pair format Send decodes.
                        RcvData = System.BitConverter.ToString(sbuff).Replace("-", string.Empty);
                        RcvOK = true;
                    }
                    else if (sbuff[0] == 0xA0 && sbuff[1] == 0xFA)
                    {
                        RcvOK = false;
                    }
                }
            }
            RcvCount += 1;
        }
        #region ContructorDestructor
        #endregion
        #region Function

        #endregion
        #region Methods

        #endregion
        #region Event

        #endregion
    }
}
