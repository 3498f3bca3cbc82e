// Stand-in for the USB I/O board library (namespace USB_IO_Family32). It acts as one connected
// board: openDevice succeeds, and each output written by ctlInOut goes to the device log.
using System;
using PanelMakerStubs;

namespace USB_IO_Family32
{
    public class ioCtl
    {
        public struct ST_CTL_OUTPUT
        {
            public byte Port;
            public byte Data;
        }

        public struct ST_CTL_INPUT
        {
        }

        public int openDevice()
        {
            DeviceLog.Write("USB_IO", "open");
            return 0;
        }

        public int ctlInOut(ref ST_CTL_INPUT input, ST_CTL_OUTPUT[] output, int kind)
        {
            foreach (ST_CTL_OUTPUT o in output)
            {
                if (o.Port != 0)
                {
                    DeviceLog.Write("USB_IO", "port " + o.Port + " data " + o.Data + " (" + Convert.ToString(o.Data, 2).PadLeft(8, '0') + ")");
                }
            }
            return 0;
        }
    }
}
