using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace PortalBuilder.Tests
{
    /// <summary>
    /// Runs a message loop on a form of its own and presses keys on it through the X server
    /// (xdotool), so the keys travel the same way a user's do.
    /// </summary>
    static class UI
    {
        public static void PressKeys(string keys, Func<bool> done)
        {
            using (Form form = new Form())
            {
                form.Text = "PB-TEST-" + Guid.NewGuid().ToString("N");
                Timer timer = new Timer();
                timer.Interval = 100;
                DateTime end = DateTime.Now.AddSeconds(10);
                bool pressed = false;
                timer.Tick += delegate
                {
                    if (!pressed)
                    {
                        pressed = true;
                        Process.Start(new ProcessStartInfo("xdotool", "search --sync --name " + form.Text + " windowfocus --sync key " + keys) { UseShellExecute = false });
                    }
                    else if (done() || DateTime.Now > end)
                        form.Close();
                };
                form.Shown += delegate { timer.Start(); };
                Application.Run(form);
                timer.Dispose();
            }
        }
    }
}
