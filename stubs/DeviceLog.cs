// Stand-in helper: the log that the device stand-ins in this folder write each call to, in place
// of a real device. The file is PanelMakerDevices.log in the temporary folder, or the path in the
// environment variable PANELMAKER_DEVICE_LOG.
using System;
using System.IO;

namespace PanelMakerStubs
{
    public static class DeviceLog
    {
        public static string FileName
        {
            get
            {
                string f = Environment.GetEnvironmentVariable("PANELMAKER_DEVICE_LOG");
                return string.IsNullOrEmpty(f) ? Path.Combine(Path.GetTempPath(), "PanelMakerDevices.log") : f;
            }
        }

        public static void Write(string device, string text)
        {
            try
            {
                File.AppendAllText(FileName, DateTime.Now.ToString("s") + " " + device + " " + text + Environment.NewLine);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
