/*
 * Keeps configuration pads under backslash-separated paths and answers lookups by exact path, by
 * parent path, and by the next path segment. Add and every lookup first append a trailing
 * backslash when it is missing, so "Env" and "Env\" name the same node. This also stops a prefix
 * test from matching a sibling such as "Environment". Pads are kept in insertion order in one
 * list, which the enumerator walks directly. The comparer orders items by the pad's Index.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PortalBuilder.IDE
{
    public class ConfigPadCollection : IComparer<ConfigPadCollection.ConfigItem>, IEnumerable<IConfigPad>
    {
        public class ConfigItem
        {
            public string Path = "";
            public IConfigPad iConfigPad = null;
        }
        /// <summary>
        /// Walks the owning list itself, not a copy, so adding items while enumerating changes what
        /// is visited. Dispose drops the list reference.
        /// </summary>
        internal class ConfigPadEnumerator : IEnumerator<IConfigPad>
        {
            List<ConfigItem> m_Owner = null;
            int m_Current = -1;
            public ConfigPadEnumerator(List<ConfigItem> owner)
            {
                m_Owner = owner;
            }

            #region IEnumerator<IConfigPad> Members

            public IConfigPad Current
            {
                get { return m_Owner[m_Current].iConfigPad; }
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                m_Owner = null;
            }

            #endregion

            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return m_Owner[m_Current].iConfigPad; }
            }

            public bool MoveNext()
            {
                m_Current++;

                if (m_Current < m_Owner.Count)
                    return true;

                // After the last item the position goes back to -1, so another round of MoveNext
                // calls starts over from the first item.
                m_Current = -1;

                return false;
            }

            public void Reset()
            {
                m_Current = -1;
            }

            #endregion
        }
        List<ConfigItem> m_ConfigPads;
        public ConfigPadCollection()
        {
            m_ConfigPads = new List<ConfigItem>();
        }

        public void Add(string configPath, IConfigPad iConfigPad)
        {
            // A null configPath throws here when EndsWith is called. Duplicate paths are stored as
            // separate items, and FindConfigPadByPath returns the first one added.
            if (!configPath.EndsWith("\\"))
                configPath += "\\";

            ConfigItem item = new ConfigItem();
            item.Path = configPath;
            item.iConfigPad = iConfigPad;
            m_ConfigPads.Add(item);
        }

        /// <summary>
        /// Returns all descendants, not only direct children. For example, parent "Env" becomes
        /// "Env\" and matches "Env\General\" and "Env\General\Fonts\", but not "Env\" itself.
        /// </summary>
        public ConfigPadCollection FindConfigPadsByParentPath(string parentPath)
        {
            if (!parentPath.EndsWith("\\"))
                parentPath += "\\";

            ConfigPadCollection configPads = new ConfigPadCollection();
            foreach (ConfigItem item in m_ConfigPads)
            {
                if (item.Path.StartsWith(parentPath) && item.Path != parentPath)
                    configPads.Add(item.Path, item.iConfigPad);
            }

            return configPads;
        }

        public IConfigPad FindConfigPadByPath(string path)
        {
            if (!path.EndsWith("\\"))
                path += "\\";
            IConfigPad iConfigPad = null;
            foreach (ConfigItem item in m_ConfigPads)
            {
                if (item.Path == path)
                {
                    iConfigPad = item.iConfigPad;
                    break;
                }
            }

            return iConfigPad;
        }

        /// <summary>
        /// Collects, without duplicates, the first path segment of each stored path after the
        /// prefix of path's length. For example, with path "Env", item "Env\General\Fonts\" gives
        /// "General".
        /// </summary>
        public List<string> FindAllSubPaths(string path)
        {
            List<string> al = new List<string>();
            if (!path.EndsWith("\\"))
                path += "\\";
            string tmp = string.Empty;
            foreach (ConfigItem item in m_ConfigPads)
            {
                tmp = item.Path;
                // Drops as many leading characters as the normalised path has; the item's own
                // prefix is not compared with path here.
                tmp = tmp.Substring(path.Length);
                int pos = tmp.IndexOf("\\");
                // A backslash at position 0, or none at all, yields an empty string. An item equal
                // to path ("Env\" gives "") therefore adds "" once to the list.
                if (pos >  0 )
                    tmp = tmp.Substring(0, pos);
                else
                    tmp = string.Empty;
                if (!al.Contains(tmp))
                    al.Add(tmp);

            }

            return al;
        }


        #region IComparer<IConfigPad> Members

        /// <summary>
        /// Orders items by ascending IConfigPad.Index. Both items must have a non-null pad.
        /// </summary>
        public int Compare(ConfigItem x, ConfigItem y)
        {
            return x.iConfigPad.Index.CompareTo(y.iConfigPad.Index);
        }

        #endregion

        #region IEnumerable<IConfigPad> Members

        /// <summary>
        /// True only when no pads have been added.
        /// </summary>
        public bool IsEmpty()
        {
            return !(m_ConfigPads.Count != 0);
        }

        public IEnumerator<IConfigPad> GetEnumerator()
        {
            return new ConfigPadEnumerator(m_ConfigPads);
        }
        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ConfigPadEnumerator(m_ConfigPads);
        }

        #endregion
    }
    
    
}
