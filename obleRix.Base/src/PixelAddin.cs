/*
 * Holds descriptive data for an installable add-in: name, author, version, description, file
 * location, runtime settings and requirements. The string fields start empty rather than null.
 * Runtime and Requires are created once and exposed without setters, so callers change their
 * contents instead of replacing them. Instances sort by Name.
 */
using System;

namespace PortalBuilder.Base
{
    public class PixelAddin : IComparable<PixelAddin>, IComparable
    {
        private string m_Name = "";
        private string m_Author = "";
        private string m_Version = "";
        private string m_Description = "";
        private AddinRunTime m_Runtime = new AddinRunTime();
        private string m_FilePath = "";
        private AddinRequires m_Requires = new AddinRequires();

        public PixelAddin()
        {
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Author
        {
            get { return m_Author; }
            set { m_Author = value; }
        }

        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public AddinRunTime Runtime
        {
            get { return m_Runtime; }
        }
        public string FilePath
        {
            get { return m_FilePath; }
            set { m_FilePath = value; }
        }
        public AddinRequires Requires
        {
            get { return m_Requires; }
        }

        /// <summary>
        /// Orders by Name with string.CompareTo, which compares by the current culture, so a sorted
        /// list of add-ins is alphabetical by name.
        /// </summary>
        public int CompareTo(PixelAddin other)
        {
            return m_Name.CompareTo(other.Name);
        }
        /// <summary>
        /// Non-generic form used by untyped sorting; it forwards to the typed overload.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo(obj as PixelAddin);
        }

    }
}
