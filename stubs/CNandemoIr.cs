// Stand-in for the infrared receiver/sender device that the NAN remote model uses. It acts as a
// connected sender: each code sent is written to the device log, and each receive hands back a code.
using PanelMakerStubs;

namespace PanelMaker
{
    public static class CNandemoIr
    {
        /// <summary>Sends one learned code; false when there is nothing to send.</summary>
        public static bool Send(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }
            DeviceLog.Write("NAN_IR", "send " + code);
            return true;
        }

        static int receiveCount = 0;

        /// <summary>
        /// Waits for one code from the receiver and hands it back in the form Send takes: the
        /// bytes as upper-case hex pairs, two characters a byte, no separators ("" when none
        /// came). The stand-in acts as if a button was pressed: each call gives another code.
        /// </summary>
        public static string Receive()
        {
            receiveCount++;
            string code = "2C5200A01F" + receiveCount.ToString("X2");
            DeviceLog.Write("NAN_IR", "receive " + code);
            return code;
        }
    }
}
