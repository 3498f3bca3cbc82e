// Stand-in for the switch-mouse device library (namespace NHeartyMouse). It reports no relay on
// the mouse device, so relays go through the USB I/O stand-in; a call is written to the device log.
using PanelMakerStubs;

namespace NHeartyMouse
{
    public static class HeartyMouse
    {
        public static bool UseRelay { get; private set; }

        public static void Init()
        {
            UseRelay = false;
            DeviceLog.Write("SwitchMouse", "Init");
        }

        public static void RelayOnOff(byte no, bool on)
        {
            DeviceLog.Write("SwitchMouse", "Relay " + no + (on ? " on" : " off"));
        }
    }
}
