using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace PanelMaker
{
    /// <summary>
    /// Under Mono the Windows Forms clipboard hands back no image (it neither asks for nor keeps
    /// "image/png"), so a copied image is read from the X11 CLIPBOARD through GTK, which Mono's
    /// Windows Forms brings along. Elsewhere this gives null and the Windows Forms clipboard is used.
    /// </summary>
    static class X11Clipboard
    {
        const string Gtk = "libgtk-x11-2.0.so.0", Gdk = "libgdk-x11-2.0.so.0";
        [DllImport(Gtk)] static extern bool gtk_init_check(IntPtr argc, IntPtr argv);
        [DllImport(Gdk)] static extern IntPtr gdk_atom_intern(string name, bool onlyIfExists);
        [DllImport(Gtk)] static extern IntPtr gtk_clipboard_get(IntPtr selection);
        [DllImport(Gtk)] static extern IntPtr gtk_clipboard_wait_for_contents(IntPtr clipboard, IntPtr target);
        [DllImport(Gtk)] static extern IntPtr gtk_selection_data_get_data(IntPtr data);
        [DllImport(Gtk)] static extern int gtk_selection_data_get_length(IntPtr data);
        [DllImport(Gtk)] static extern void gtk_selection_data_free(IntPtr data);

        /// <summary>The PNG image on the clipboard, or null.</summary>
        public static Image GetPng()
        {
            if (Type.GetType("Mono.Runtime") == null || !gtk_init_check(IntPtr.Zero, IntPtr.Zero))
            {
                return null;
            }
            IntPtr cb = gtk_clipboard_get(gdk_atom_intern("CLIPBOARD", false));
            IntPtr sd = gtk_clipboard_wait_for_contents(cb, gdk_atom_intern("image/png", false));
            if (sd == IntPtr.Zero)
            {
                return null;
            }
            try
            {
                int n = gtk_selection_data_get_length(sd);
                if (n <= 0)
                {
                    return null;
                }
                byte[] b = new byte[n];
                Marshal.Copy(gtk_selection_data_get_data(sd), b, 0, n);
                using (Bitmap bmp = new Bitmap(new MemoryStream(b)))
                {
                    return new Bitmap(bmp);
                }
            }
            finally
            {
                gtk_selection_data_free(sd);
            }
        }
    }
}
