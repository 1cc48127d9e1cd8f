namespace IDEMain.Properties
{
    /// <summary>
    /// The images of the program itself, read from Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("IDEMain.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap PortalBuilderSplashScreen
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("PortalBuilderSplashScreen"); }
        }

        internal static global::System.Drawing.Icon PortalBuilderIcon
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("PortalBuilderIcon"); }
        }
    }
}
