/*
 * Static registry holding the current workspace and the list of available layouts. Layouts are
 * added as WorkspaceLayoutAttribute entries and created by name. Nothing stops two entries from
 * having the same name.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.IDE
{
    public sealed class oXWorkSpace
    {
        static IWorkspace m_WorkSapce = null;
        static List<WorkspaceLayoutAttribute> m_Layouts = new List<WorkspaceLayoutAttribute>();
        private oXWorkSpace()
        {
        }

        public static void SetWorkSpace(IWorkspace workSpace)
        {
            m_WorkSapce = workSpace;
        }

        public static IWorkspace  WorkSpace
        {
            get { return m_WorkSapce; }
        }

        public static List<WorkspaceLayoutAttribute> Layouts
        {
            get { return m_Layouts; }
        }

        public static void AddLayout(WorkspaceLayoutAttribute layoutAttribute)
        {
            m_Layouts.Add(layoutAttribute);
        }

        /// <summary>
        /// Looks up by the attribute's LayoutName only, so if another entry with that name was
        /// added earlier, its LayoutType is the one created.
        /// </summary>
        public static IWorkspaceLayout Create(WorkspaceLayoutAttribute layoutAttribute)
        {

            return Create(layoutAttribute.LayoutName);
        }

        public static IWorkspaceLayout Create(string layoutName)
        {

            // Entries are searched in the order added and the first name match wins; an unknown
            // name returns null.
            foreach (WorkspaceLayoutAttribute item in Layouts)
            {
                if (item.LayoutName == layoutName)
                {
                    // Needs a public parameterless constructor on LayoutType, and throws
                    // InvalidCastException if the created object does not implement
                    // IWorkspaceLayout.
                    IWorkspaceLayout layout = (IWorkspaceLayout)Activator.CreateInstance(item.LayoutType);
                    return layout;
                }
            }

            return null;
        }
    }
}
