using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PortalBuilder.Tests
{
    /// <summary>
    /// Runs a message loop on a form of its own and presses keys on it through the X server
    /// (xdotool), so the keys travel the same way a user's do; finds and closes windows of other
    /// programs as a window manager does.
    /// </summary>
    static class UI
    {
        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")]
        static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")]
        static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, IntPtr evt);
        [DllImport("libX11.so.6")]
        static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")]
        static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Runs an action that shows a modal form of type T; the form is looked at while it is
        /// open and then closed, unless the look gave it its answer. Returns whether it was shown.
        /// </summary>
        public static bool Modal<T>(Action show, Action<T> look) where T : Form
        {
            bool shown = false;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // The last modal form opened is the one on top.
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                {
                    Form form = Application.OpenForms[i];
                    if (form is T && form.Visible && form.Modal)
                    {
                        shown = true;
                        // The look may open forms of its own; the timer waits meanwhile.
                        timer.Stop();
                        look((T)form);
                        if (form.DialogResult == DialogResult.None)
                            form.Close();
                        return;
                    }
                }
            };
            timer.Start();
            show();
            timer.Dispose();
            return shown;
        }

        public static string Xdotool(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("xdotool", arguments) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>
        /// Asks a window to close, with the WM_DELETE_WINDOW message a window manager sends.
        /// </summary>
        public static void Close(long window)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            // XClientMessageEvent on 64 bits: type, serial, send_event, display, window,
            // message_type, format, data.l[5], inside the 192 bytes of an XEvent.
            IntPtr evt = Marshal.AllocHGlobal(192);
            for (int i = 0; i < 192; i += 8)
                Marshal.WriteInt64(evt, i, 0);
            Marshal.WriteInt32(evt, 0, 33);
            Marshal.WriteInt64(evt, 32, window);
            Marshal.WriteIntPtr(evt, 40, XInternAtom(display, "WM_PROTOCOLS", false));
            Marshal.WriteInt32(evt, 48, 32);
            Marshal.WriteIntPtr(evt, 56, XInternAtom(display, "WM_DELETE_WINDOW", false));
            XSendEvent(display, new IntPtr(window), false, IntPtr.Zero, evt);
            XFlush(display);
            Marshal.FreeHGlobal(evt);
            XCloseDisplay(display);
        }

        /// <summary>
        /// Drags with the mouse's left button through the X server, as a user does, from one
        /// screen point to another; the messages of the test's windows go on meanwhile.
        /// </summary>
        public static void Drag(System.Drawing.Point from, System.Drawing.Point to)
        {
            // A short move first, inside the item pressed, starts the drag.
            string moves = string.Format("mousemove {0} {1} mousedown 1 sleep 0.3 mousemove {2} {1} sleep 0.3 mousemove {3} {4} sleep 0.3 mousemove {5} {4} sleep 0.3 mouseup 1 sleep 0.3",
                from.X, from.Y, from.X + 8, to.X, to.Y, to.X + 1);
            Run(moves);
        }

        /// <summary>
        /// Runs xdotool with the mouse's and keyboard's steps, such as "mousemove 10 10 click 1
        /// type abc key Return", while the messages of the test's windows go on.
        /// </summary>
        public static void Run(string steps)
        {
            using (Process process = Process.Start(new ProcessStartInfo("xdotool", steps) { UseShellExecute = false }))
            {
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!process.HasExited && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Edits a grid's cell as a user's click into it does: the grid begins the edit, which
        /// sets up the cell's editing control, the text goes into that control and the edit ends.
        /// </summary>
        public static void EditCell(DataGridViewCell cell, string text, Action<Control> look = null)
        {
            DataGridView grid = cell.DataGridView;
            grid.CurrentCell = cell;
            if (!grid.IsCurrentCellInEditMode)
                grid.BeginEdit(true);
            if (look != null)
                look(grid.EditingControl);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        /// <summary>
        /// Presses keys on the form: keys is what follows in an xdotool command line, such as
        /// "key ctrl+F6" or "keydown ctrl sleep 0.3 key s sleep 0.3 keyup ctrl".
        /// </summary>
        public static void PressKeys(string keys, Func<bool> done)
        {
            using (Form form = new Form())
            {
                form.Text = "PB-TEST-" + Guid.NewGuid().ToString("N");
                Timer timer = new Timer();
                timer.Interval = 100;
                DateTime end = DateTime.Now.AddSeconds(10);
                Process pressing = null;
                timer.Tick += delegate
                {
                    if (pressing == null)
                        pressing = Process.Start(new ProcessStartInfo("xdotool", "search --sync --name " + form.Text + " windowfocus --sync " + keys) { UseShellExecute = false });
                    // The form stays until xdotool has ended: closed under it, between a key's
                    // press and its release, it would leave the key held down.
                    else if ((done() && pressing.HasExited) || DateTime.Now > end)
                        form.Close();
                };
                form.Shown += delegate { timer.Start(); };
                Application.Run(form);
                timer.Dispose();
            }
        }
    }
}
