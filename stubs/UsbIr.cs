// Stand-in for the USB infrared sender library (namespace USB_IR_Library). It acts as a connected
// sender: open gives a handle, and each code sent is written to the device log as hex bytes.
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

        public static int closeUSBIR(SafeFileHandle handle)
        {
            return 0;
        }
    }
}
