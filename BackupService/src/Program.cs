using System;

namespace PortalBuilder.Backup.Engine
{
    /// <summary>
    /// Runs the scheduled backup of the portal whose site is the Web folder beside this program's
    /// folder, until Enter is pressed or the input ends.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            CBackupEngine engine = new CBackupEngine();
            engine.Start();
            Console.WriteLine("Backup engine started; press Enter to stop.");
            Console.ReadLine();
            engine.Stop();
        }
    }
}
