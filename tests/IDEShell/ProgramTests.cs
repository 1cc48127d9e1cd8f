/*
 * Runs the built program as its own mono process, finds its main window on the desktop, closes it,
 * and expects the process to exit after writing Workspacelayout.config. The layout file is deleted
 * beforehand, so a file found afterwards can only come from this run. The finally block kills a
 * process that is still running, so a failed assertion leaves no program behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace PortalBuilder.Tests.IDEShell
{
    public class ProgramTests
    {
        [Fact]
        public void ClosingTheMainWindowEndsTheProgramAndSavesTheLayout()
        {
            // The bin folder is two levels above the test's base directory.
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"));
            string layout = Path.Combine(bin, "Workspacelayout.config");
            File.Delete(layout);
            ProcessStartInfo info = new ProcessStartInfo("mono", "PortalBuilder.exe") { WorkingDirectory = bin, UseShellExecute = false };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process program = Process.Start(info))
            {
                try
                {
                    // The main window has the program's title, as the splash before it has; it is the large one.
                    long window = 0;
                    // Polls every 500 ms for at most 120 tries, about a minute, and stops once an
                    // id has been parsed.
                    for (int i = 0; i < 120 && window == 0; i++)
                    {
                        Thread.Sleep(500);
                        // A window whose reported geometry starts with the digit 1 is taken as the
                        // main one; if several match, the last id wins.
                        foreach (string id in UI.Xdotool("search --name \"^Portal Builder$\"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                            if (UI.Xdotool("getwindowgeometry " + id).Contains("Geometry: 1"))
                                window = long.Parse(id);
                    }
                    Assert.NotEqual(0, window);
                    Thread.Sleep(2000);

                    UI.Close(window);

                    Assert.True(program.WaitForExit(30000));
                    Assert.True(File.Exists(layout));
                }
                finally
                {
                    if (!program.HasExited)
                        program.Kill();
                }
            }
        }
    }
}
