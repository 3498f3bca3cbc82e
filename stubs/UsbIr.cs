// Stand-in for the USB infrared sender library (namespace USB_IR_Library). It acts as a connected
// sender: open gives a handle, and each code sent is written to the device log as hex bytes; its
// recorder hands back a code when the learning dialog reads it.
using System;
using System.Text;
using Microsoft.Win32.SafeHandles;
using PanelMakerStubs;

namespace USB_IR_Library
{
    public static class USBIR
    {
        public static SafeFileHandle openUSBIR(IntPtr hwnd)
        {
            return new SafeFileHandle(new IntPtr(1), false);
        }

        public static int writeUSBIRData(SafeFileHandle handle, uint freq, byte[] data, uint bitLength)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                sb.Append(b.ToString("X2")).Append(' ');
            }
            DeviceLog.Write("USB_IR", "send " + freq + "Hz " + bitLength + " " + sb.ToString().TrimEnd());
            return 0;
        }

        // The recorder: the learning dialog starts it, the user points the remote at the receiver
        // and presses a button, and the dialog stops it and reads what came. The stand-in acts as
        // if a button was pressed each time: every read hands back another short code, in the form
        // writeUSBIRData takes (4 bytes a bit, bitLength = bytes / 4).
        static int recCount = 0;

        public static int recUSBIRData_Start(SafeFileHandle handle, uint freq)
        {
            DeviceLog.Write("USB_IR", "record start " + freq + "Hz");
            return 0;
        }

        public static int recUSBIRData_Stop(SafeFileHandle handle)
        {
            DeviceLog.Write("USB_IR", "record stop");
            return 0;
        }

        public static int readUSBIRData(SafeFileHandle handle, ref uint freq, byte[] data, uint dataLength, ref uint bitLength)
        {
            recCount++;
            byte[] code = { 0x00, 0xAC, 0x00, 0x56, 0x00, 0x16, 0x00, 0x16, 0x00, 0x16, 0x00, 0x41, 0x00, 0x16, 0x00, (byte)recCount };
            Array.Copy(code, data, Math.Min(code.Length, data.Length));
            freq = 38000;
            bitLength = (uint)(Math.Min(code.Length, data.Length) / 4);
            DeviceLog.Write("USB_IR", "read " + bitLength + " " + BitConverter.ToString(code, 0, (int)bitLength * 4).Replace('-', ' '));
            return 0;
        }

        public static int closeUSBIR(SafeFileHandle handle)
        {
            return 0;
        }
    }
}
