using System;
using System.Reflection;
using System.Windows.Forms;

namespace PanelMaker
{
    /// <summary>
    /// Managed forms of the two window calls the program makes: they reach only this program's own
    /// windows.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>The handle of an open form whose title is title, or zero.</summary>
        public static IntPtr FindWindow(string cls, string title)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Text == title)
                {
                    return f.Handle;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>Hands the message to the window procedure of the control with that handle, on its UI thread.</summary>
        public static bool PostMessage(IntPtr hWnd, uint msg, IntPtr w, IntPtr l)
        {
            Control c = Control.FromHandle(hWnd);
            if (c == null)
            {
                return false;
            }
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            c.BeginInvoke(new Action(() => wndProc.Invoke(c, new object[] { Message.Create(hWnd, (int)msg, w, l) })));
            return true;
        }
    }
}
