/*
 * Switches relay outputs 0 to 6 and sends infrared code bytes. The constructor picks the relay
 * path once. When HeartyMouse.UseRelay is set, mDevice stays null and each switch goes to
 * HeartyMouse.RelayOnOff; otherwise an ioCtl device is opened and cleared. mRelayControl turns
 * each requested operation into SwitchOnOff calls, and SwitchOnOff records the wanted state in
 * RelayStatus before writing, so the ioCtl path can rebuild the whole output byte from that array.
 * SendBTO stands apart, opening and closing the infrared device on each call.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using NHeartyMouse;
using USB_IO_Family32;
using USB_IR_Library;

namespace PanelMaker
{
    internal class CRelayControl
    {
        #region Enum
        public enum E_Relay
        {
            RELAY_ON, RELAY_OFF, RELAY_ONOFF, RELAY_OFFON, RELAY_USE_CHECK, RELAY_TOGGLE,
        }
        #endregion
        #region Function
        /// <summary>
        /// Null when HeartyMouse drives the relays or when openDevice fails; in both cases nothing
        /// is written through ioCtl.
        /// </summary>
        private ioCtl mDevice = null;
        #endregion
        #region Structure
        #endregion
        #region Constructor,Destructor


        /// <summary>
        /// Constructor
        /// </summary>
        public CRelayControl()
        {
            RelayStatus = new bool[8];
            HeartyMouse.Init();
            if (HeartyMouse.UseRelay)
            {
                this.mDevice = null;
            }
            else
            {
                mDevice = new ioCtl();
                int result = mDevice.openDevice();
                if (result < 0)
                {
                    mDevice = null;
                }
                else
                {
                    ioCtl.ST_CTL_OUTPUT[] lst_output = new ioCtl.ST_CTL_OUTPUT[2];
                    ioCtl.ST_CTL_INPUT lst_input = new ioCtl.ST_CTL_INPUT();
                    lst_output[0].Port = 1;
                    lst_output[0].Data = 0;    // port setting
                    // Writes 0 to port 1 so every output starts off, matching the all-false
                    // RelayStatus.
                    mDevice.ctlInOut(ref lst_input, lst_output, 0);

                }
            }
            for (int i = 0; i < 8; i++)
            {
                RelayStatus[i] = false;
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Last requested state per relay number; only entries 0 to 6 are ever set, since
        /// SwitchOnOff rejects higher numbers.
        /// </summary>
        bool[] RelayStatus;
        /// <summary>
        /// Each comma-separated token loses its first two characters and the rest is read as hex,
        /// so "0x1A,0xFF" gives the bytes 1A and FF. Returns false only when openUSBIR gives null;
        /// more than 11000 tokens overrun buf and throw.
        /// </summary>
        public bool SendBTO(string sdt)
        {
            SafeFileHandle handle = USBIR.openUSBIR(System.IntPtr.Zero);
            if (handle is null)
            {
                return false;
            }
            byte[] buf = new byte[11000];
            int cnt = 0;
            string[] vr = sdt.Split(',');
            foreach (var vv in vr)
            {
                buf[cnt] = Convert.ToByte(vv.Substring(2), 16);
                cnt++;
            }
            byte[] sd = new byte[cnt];
            for (int i = 0; i < cnt; i++)
            {
                sd[i] = buf[i];
            }
            // Sends at a 38000 carrier with cnt / 4 as the count argument, so 8 bytes pass 2.
            USBIR.writeUSBIRData(handle, 38000, sd, (uint)(cnt / 4));
            USBIR.closeUSBIR(handle);
            return true;
        }
        /// <summary>
        /// Appends a line headed by the short date to btoErrorLog.txt in the install folder,
        /// written in code page 932.
        /// </summary>
        void WriteLog(string s)
        {
            System.IO.FileStream fs = System.IO.File.Open(CData.InstallFolder + "\\btoErrorLog.txt", System.IO.FileMode.Append);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, Encoding.GetEncoding(932));
            sw.WriteLine(DateTime.Now.ToShortDateString() + " " + s);
            sw.Close();
            fs.Close();
            fs.Dispose();
        }
        /// <summary>
        /// Relay Switch
        /// </summary>
        /// <param name="num">Port no</param>
        /// <param name="kind">ON,OFF,ONOFF,OFFON,USECHECK</param>
        public bool mRelayControl(int num, E_Relay kind)
        {
            // num is cast to byte for SwitchOnOff, which ignores numbers above 6; RELAY_TOGGLE
            // reads RelayStatus[num] first, so there num must lie in 0 to 7.
            switch (kind)
            {
                case E_Relay.RELAY_ON:
                    SwitchOnOff((byte)num, true);
                    break;
                case E_Relay.RELAY_OFF:
                    SwitchOnOff((byte)num, false);
                    break;
                case E_Relay.RELAY_ONOFF:
                    SwitchOnOff((byte)num, true);
                    // The pulse kinds block the calling thread for the 500 ms between the two
                    // writes.
                    Thread.Sleep(500);
                    SwitchOnOff((byte)num, false);
                    break;
                case E_Relay.RELAY_OFFON:
                    SwitchOnOff((byte)num, false);
                    Thread.Sleep(500);
                    SwitchOnOff((byte)num, true);
                    break;
                case E_Relay.RELAY_TOGGLE:
                    if (RelayStatus[num] == true)
                    {
                        SwitchOnOff((byte)num, false);
                    }
                    else
                    {
                        SwitchOnOff((byte)num, true);
                    }
                    break;
                // Tells only whether the ioCtl device is open, so with HeartyMouse in use it
                // returns false.
                case E_Relay.RELAY_USE_CHECK:
                    if (mDevice != null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
            }
            return true;
        }
        private void SwitchOnOff(byte no, bool on)
        {
            int[] bits = { 1, 2, 4, 8, 16, 32, 64, 128 };
            if ((no < 0) || (no > 6))
            {
                return;
            }
            // Recorded before either write so the loop below includes this relay's new state when
            // it rebuilds the byte.
            RelayStatus[no] = on;
            if (HeartyMouse.UseRelay)
            {
                HeartyMouse.RelayOnOff(no, on);
                return;
            }
            if (mDevice != null)
            {
                ioCtl.ST_CTL_OUTPUT[] lst_output = new ioCtl.ST_CTL_OUTPUT[2];
                ioCtl.ST_CTL_INPUT lst_input = new ioCtl.ST_CTL_INPUT();
                {
                    lst_output[0].Port = 1;
                    lst_output[0].Data = 0;    // port setting
                    if (on)
                    {
                        // Bit 7 is set whenever the call switches something on, and the loop then
                        // adds each recorded relay's bit. Turning relay 2 on while relay 0 is on
                        // gives 128 + 1 + 4 = 133; turning relay 2 off then gives 1.
                        lst_output[0].Data = 128;
                    }
                    for (int i = 0; i < 8; i++)
                    {
                        if (RelayStatus[i])
                        {
                            lst_output[0].Data += (Byte)bits[i];
                        }
                    }
                    mDevice.ctlInOut(ref lst_input, lst_output, 0);
                }
            }
        }
        #endregion
        #region Event
        #endregion
    }
}
