using System.Drawing;

namespace PortalBuilder.PortalInstaler.Properties
{
    /// <summary>
    /// The images of the installer's pages. Their art is missing: each is a blank placeholder.
    /// </summary>
    internal class Resource
    {
        private static Bitmap Blank()
        {
            return new Bitmap(40, 40);
        }

        internal static Bitmap IIS_config { get { return Blank(); } }
        internal static Bitmap e_mail { get { return Blank(); } }
        internal static Bitmap ActiveDirectory1 { get { return Blank(); } }
        internal static Bitmap finish_icon_transparent { get { return Blank(); } }
    }
}
