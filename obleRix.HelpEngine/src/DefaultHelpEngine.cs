/*
 * Opens compiled help topics for a sender and help code by looking them up in an XML entry file
 * under the application's Help folder. Show(sender, code) builds a key, and FindEntry rereads the
 * XML and yields each entry that matches it. Show(entry) then takes the chm path from the entry or
 * from the shared HelpEngineConfig default, builds an mk:@MSITStore link and starts hh.exe with
 * it. Initialize must run first to point the entry file at the Help folder; until then the
 * relative name resolves against the current directory. A per-instance lock serializes lookups.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace PortalBuilder.HelpEngine
{
    internal class DefaultHelpEngine : IHelpEngine
    {
        private bool m_IsInitialize = false;
        private object lockObject = new object();
        /// <summary>
        /// This name stays relative until Initialize replaces it with the absolute path in the Help
        /// folder.
        /// </summary>
        private string m_HelpEntryFile = "HelpEntries.xml";

        public DefaultHelpEngine() { }
        ~DefaultHelpEngine() { }

        /// <summary>
        /// The key is the sender and the help code joined by a dot: sender "Editor.Form1" with code
        /// "12" gives "Editor.Form1.12". Lookups compare these strings exactly, including case.
        /// </summary>
        private string GetEntryKey(IHelpEntry entry)
        {
            return string.Format("{0}.{1}", entry.Sender, entry.HelpCode);
        }
        /// <summary>
        /// An entry's own ChmFile takes precedence over the configured default. Either one is
        /// treated as a file name relative to the Help folder under the application base directory.
        /// </summary>
        private string GetChmFile(IHelpEntry helpEntry)
        {
            string strFile = HelpEngineConfig.Config.DefaultChmFile;
            if (!string.IsNullOrEmpty(helpEntry.ChmFile))
            {
                strFile = helpEntry.ChmFile;
            }
            return AppDomain.CurrentDomain.BaseDirectory + "Help\\" + strFile;
        }
        private string GetChmLink(IHelpEntry helpEntry, string chnFile)
        {
            if (!string.IsNullOrEmpty(helpEntry.Hint))
                return string.Format("mk:@MSITStore:{0}::/{1}", chnFile,helpEntry.Hint);
            else
                return string.Format("mk:@MSITStore:{0}", chnFile);
        }

        /// <summary>
        /// As an iterator, this reads the file only when enumeration starts, and the lock stays
        /// held until enumeration ends. The whole XML is therefore reread on every lookup. The
        /// reader is closed when enumeration ends, is disposed, or throws.
        /// </summary>
        private IEnumerable<IHelpEntry> FindEntry(string entryKey)
        {
            lock (this.lockObject)
            {
                if (File.Exists(m_HelpEntryFile))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    XmlTextReader xmlR = new XmlTextReader(m_HelpEntryFile);
                    try
                    {
                    // A null resolver stops the reader from fetching external DTDs or entities.
                    xmlR.XmlResolver = null;
                    xmlDoc.Load(xmlR);
                    foreach (XmlNode node in xmlDoc.ChildNodes)
                    {
                        if (node.Name != "HelpEntries") continue;
                        // Each child of the HelpEntries root is read as one entry. Its child
                        // elements fill the entry's fields, and unknown element names are ignored.
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            HelpEntry helpEntry = new HelpEntry();
                            foreach (XmlNode element in childNode.ChildNodes)
                            {
                                // Empty elements have no first child, so the matching field keeps
                                // its default.
                                if (element.FirstChild == null) continue;
                                switch (element.Name)
                                {
                                    case "Sender":
                                        helpEntry.Sender = element.FirstChild.InnerText.Trim();
                                        break;
                                    case "HelpCode":
                                        helpEntry.HelpCode = element.FirstChild.InnerText.Trim();
                                        break;
                                    case "ChmFile":
                                        helpEntry.ChmFile = element.FirstChild.InnerText.Trim();
                                        break;
                                    case "OpenInIDE":
                                        // bool.Parse accepts only true or false after trimming;
                                        // any other text throws out of the enumeration and out of
                                        // Show.
                                        helpEntry.OpenInIDE = bool.Parse(element.FirstChild.InnerText.Trim().ToLower());
                                        break;
                                    case "Hint":
                                        helpEntry.Hint = element.FirstChild.InnerText.Trim();
                                        break;
                                    default:
                                        break;
                                }
                            }
                            if (entryKey == GetEntryKey(helpEntry))
                                yield return helpEntry;
                        }
                    }
                    }
                    finally
                    {
                        xmlR.Close();
                    }
                }
            }
        }

        #region IHelpEngine 成员

        /// <summary>
        /// If the resolved chm file does not exist, this returns without doing anything. Otherwise
        /// it starts the help viewer without waiting for it and logs the link.
        /// </summary>
        public void Show(IHelpEntry helpEntry)
        {
            string strChmFile = GetChmFile(helpEntry);
            if (!File.Exists(strChmFile)) return;
            using (Process process = new Process())
            {
            process.StartInfo.FileName = "hh.exe";
            process.StartInfo.Arguments = GetChmLink(helpEntry, GetChmFile(helpEntry));
            process.Start();
            IDE.oXIDEOutput.WriteLine(string.Format("HelpLink->{0}", process.StartInfo.Arguments));
            }
        }

        public void Show(object sender, string helpCode)
        {
            // The sender part of the key is the sender's runtime type name as Type.ToString gives
            // it, so a null sender throws here.
            string strSender = sender.GetType().ToString();
            IDE.oXIDEOutput.WriteLine(string.Format("HelpEngine->Sender:{0};HelpCode:{1}", strSender, helpCode));
            HelpEntry tmpEntry = new HelpEntry(strSender, helpCode);
            bool bFinded = false;
            // Every matching entry is opened, so duplicate entries in the XML each launch their
            // own viewer.
            foreach (HelpEntry helpEntry in FindEntry(this.GetEntryKey(tmpEntry)))
            {
                Show(helpEntry);
                bFinded = true;
            }
            // With no match, this falls back to an entry built from empty strings, which opens the
            // default chm file when that entry carries no ChmFile.
            if (!bFinded) Show(new HelpEntry("", ""));
        }

        /// <summary>
        /// This does the same lookup as the object overload, but the caller supplies the sender
        /// string directly.
        /// </summary>
        public void Show(string sender, string helpCode)
        {
            HelpEntry tmpEntry = new HelpEntry(sender, helpCode);
            bool bFinded = false;
            IDE.oXIDEOutput.WriteLine(string.Format("HelpEngine->Sender:{0};HelpCode:{1}", sender, helpCode));
            foreach (HelpEntry helpEntry in FindEntry(this.GetEntryKey(tmpEntry)))
            {
                Show(helpEntry);
                bFinded = true;
            }
            if (!bFinded) Show(new HelpEntry("", ""));
        }

        public bool IsInitialize
        {
            get { return m_IsInitialize; }
        }

        /// <summary>
        /// Only the first call sets the entry file path; later calls return immediately.
        /// </summary>
        public void Initialize()
        {
            if (this.IsInitialize) return;
            m_HelpEntryFile = AppDomain.CurrentDomain.BaseDirectory + "Help\\HelpEntries.xml";
            m_IsInitialize = true;
        }

        /// <summary>
        /// This returns only the configured file name, not a full path.
        /// </summary>
        public string ChmFilePath
        {
            get
            {
                return HelpEngineConfig.Config.DefaultChmFile;
            }
        }

        /// <summary>
        /// This engine has no conversion file and always reports an empty path.
        /// </summary>
        public string HelpConvPath
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }

}
