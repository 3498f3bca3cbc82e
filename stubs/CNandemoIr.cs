// Stand-in for the infrared receiver/sender device that the NAN remote model uses. It acts as a
// connected sender: each code sent is written to the device log.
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
    }
}
