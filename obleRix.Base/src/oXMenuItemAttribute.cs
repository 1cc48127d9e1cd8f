/*
 * Declares an attribute that places a class in a menu at a given path and index; AllowMultiple
 * lets one class appear under several paths.
 */
using System;

namespace PortalBuilder.Base
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class oXMenuItemAttribute : System.Attribute
    {
        string m_Path = string.Empty;
        string m_Label = string.Empty;
        int m_Index = 0;

        public oXMenuItemAttribute(string path, int index)
        {
            m_Path = path;
            m_Index = index;
        }

        public string Path
        {
            get { return m_Path; }
        }

        public string Label
        {
            get { return m_Label; }
        }

        public int Index
        {
            get { return m_Index; }
        }
    }

}
