/*
 * Each call reads the attributes again, with nothing cached, and all three methods go through the
 * same assembly choice.
 */
using System;
using System.Reflection;

namespace PortalBuilder.Base
{
    /// <summary>
    /// Title, version and copyright of the program that runs, read from its assembly attributes.
    /// </summary>
    public static class AsmInfo
    {
        private static Assembly Program
        {
            // GetEntryAssembly returns null when there is no managed entry point, as under some
            // hosts. The fallback then uses the assembly that holds this class.
            get { return Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly(); }
        }

        public static string GetAssemblyTitel()
        {
            AssemblyTitleAttribute attr = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Program, typeof(AssemblyTitleAttribute));
            // Without a title attribute, the assembly's simple name is returned.
            return attr != null ? attr.Title : Program.GetName().Name;
        }

        public static string GetAssemblyVersion()
        {
            return Program.GetName().Version.ToString();
        }

        public static string GetAssemblyCopyright()
        {
            AssemblyCopyrightAttribute attr = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Program, typeof(AssemblyCopyrightAttribute));
            return attr != null ? attr.Copyright : string.Empty;
        }
    }
}
