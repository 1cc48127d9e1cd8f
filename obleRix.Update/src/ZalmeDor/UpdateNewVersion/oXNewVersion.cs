/*
 * Static entry point that shows the new-version dialog modally for a download address, using the
 * public UpdateURL default when none is given.
 */
namespace ZalmeDor.UpdateNewVersion
{
    public class oXNewVersion
    {
        public static string UpdateURL = @"https://www.vendor.example/Download/oXPortalBuilderSetup.exe";
        public static void Get()
        {
            Get(UpdateURL);
        }
        public static void Get(string updateURL)
        {
            using (frmUpdate frm = new frmUpdate(updateURL))
            {
                frm.ShowDialog();
            }
        }
    }
}
