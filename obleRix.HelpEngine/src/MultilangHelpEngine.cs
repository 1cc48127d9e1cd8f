/*
 * Follows the same lookup and launch flow as the default engine, but Initialize picks the entry
 * file, chm file and conversion file for the current UI language. For each one it reads a
 * language-specific name from HelpEngineConfig under a key built from the language name. It uses
 * that name only if the file exists under the Help folder, and otherwise falls back to the
 * configured default. The chosen absolute paths are stored in instance fields that GetChmFile,
 * FindEntry and the two path properties read, so Initialize must run before Show. A per-instance
 * lock guards each lookup while it rereads the chosen XML file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Diagnostics;
using PortalBuilder.IDE;

namespace PortalBuilder.HelpEngine
{
    public class MultilangHelpEngine : IHelpEngine
    {
        private bool m_IsInitialize = false;
        private object lockObject = new object();
        /// <summary>
        /// This relative name is a placeholder until Initialize sets the chosen absolute path.
        /// </summary>
        private string m_HelpEntryFile = "HelpEntries.xml";
        /// <summary>
        /// Both of these paths are empty before Initialize and absolute after it.
        /// </summary>
        private string m_ChmFile = "";
        private string m_HelpConvPath = "";

        public MultilangHelpEngine() { }
        ~MultilangHelpEngine() { }

        private string GetEntryKey(IHelpEntry entry)
        {
            return string.Format("{0}.{1}", entry.Sender, entry.HelpCode);
        }
        /// <summary>
        /// An entry's own ChmFile is joined to the Help folder. The fallback m_ChmFile is already
        /// absolute from Initialize and is returned unchanged. Before Initialize it is empty, so
        /// Show finds no file and does nothing.
        /// </summary>
        private string GetChmFile(IHelpEntry helpEntry)
        {
            string strFile = this.m_ChmFile;
            if (!string.IsNullOrEmpty(helpEntry.ChmFile))
            {
                strFile = helpEntry.ChmFile;
                return AppDomain.CurrentDomain.BaseDirectory + "Help\\" + strFile;
            }
            else
                return strFile;
        }
        /// <summary>
        /// The link format matches the default engine: the file path, followed by "::/" and the
        /// hint when a hint is set.
        /// </summary>
        private string GetChmLink(IHelpEntry helpEntry, string chnFile)
        {
            if (!string.IsNullOrEmpty(helpEntry.Hint))
                return string.Format("mk:@MSITStore:{0}::/{1}", chnFile, helpEntry.Hint);
            else
                return string.Format("mk:@MSITStore:{0}", chnFile);
        }

        /// <summary>
        /// This iterates over the entry file chosen by Initialize. Nothing is read until
        /// enumeration starts, the lock is held until it ends, and the reader is closed when
        /// enumeration ends, is abandoned or fails.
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
                    // A null resolver prevents loading external DTDs or entities.
                    xmlR.XmlResolver = null;
                    xmlDoc.Load(xmlR);
                    foreach (XmlNode node in xmlDoc.ChildNodes)
                    {
                        if (node.Name != "HelpEntries") continue;
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            HelpEntry helpEntry = new HelpEntry();
                            foreach (XmlNode element in childNode.ChildNodes)
                            {
                                // Empty elements are skipped, so the field keeps its default.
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
                                        // Text other than true or false throws FormatException,
                                        // which ends the lookup.
                                        helpEntry.OpenInIDE = bool.Parse(element.FirstChild.InnerText.Trim().ToLower());
                                        break;
                                    case "Hint":
                                        helpEntry.Hint = element.FirstChild.InnerText.Trim();
                                        break;
                                    default:
                                        break;
                                }
                            }
                            // Only entries whose sender and help code form exactly the requested
                            // key are yielded.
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
        /// If the resolved chm file is missing, this returns without error. Otherwise it starts
        /// hh.exe with the link, does not wait for it, and logs the link.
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
            // The runtime type name as Type.ToString gives it becomes the sender, so help entries
            // must name the type in that same form. A null sender throws here.
            string strSender = sender.GetType().ToString();
            IDE.oXIDEOutput.WriteLine(string.Format("HelpEngine->Sender:{0};HelpCode:{1}", strSender, helpCode));
            HelpEntry tmpEntry = new HelpEntry(strSender, helpCode);
            bool bFinded = false;
            // All matches are shown, with one viewer per match.
            foreach (HelpEntry helpEntry in FindEntry(this.GetEntryKey(tmpEntry)))
            {
                Show(helpEntry);
                bFinded = true;
            }
            // Without a match, an entry of empty strings falls through GetChmFile to the
            // language-selected default chm file, provided that entry has no ChmFile.
            if (!bFinded) Show(new HelpEntry("", ""));
        }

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

        public string ChmFilePath
        {
            get
            {
                return this.m_ChmFile;
            }
        }

        public string HelpConvPath
        {
            get
            {
                return this.m_HelpConvPath;
            }
        }

        /// <summary>
        /// This runs only once; later calls return immediately. Each path starts as the config's
        /// default name joined to the Help folder.
        /// </summary>
        public void Initialize()
        {
            if (IsInitialize) return;

            string strEntriesFile = AppDomain.CurrentDomain.BaseDirectory + "Help\\" + HelpEngineConfig.Config.DefaultHelpEntries;
            string strChmFile = AppDomain.CurrentDomain.BaseDirectory + "Help\\" + HelpEngineConfig.Config.DefaultChmFile;
            string strHelpConv = AppDomain.CurrentDomain.BaseDirectory + "Help\\" + HelpEngineConfig.Config.DefaultHelpConv;
            // These stay empty unless a language-specific setting is found. File.Exists on an
            // empty string is false, so in that case the default wins.
            string strLangEntriesFile = string.Empty;
            string strLangChmFile = string.Empty;
            string strLangHelpConv = string.Empty;
            // For language name "de", the keys looked up are "de_HelpEntries", "de_ChmFile" and
            // "de_HelpConv". A null value is taken to mean there is no such setting.
            if (cydeNex.Language != null && cydeNex.Language.Language != null)
            {
                string strLangKey_Entries = cydeNex.Language.Language.Name + "_HelpEntries";
                string strLangKey_ChmFile = cydeNex.Language.Language.Name + "_ChmFile";
                string strLangKey_HelpConv = cydeNex.Language.Language.Name + "_HelpConv";

                if (HelpEngineConfig.Config[strLangKey_Entries] != null)
                    strLangEntriesFile = AppDomain.CurrentDomain.BaseDirectory + "Help\\" + HelpEngineConfig.Config[strLangKey_Entries].ToString();

                if (HelpEngineConfig.Config[strLangKey_ChmFile] != null)
                    strLangChmFile = AppDomain.CurrentDomain.BaseDirectory + "Help\\" + HelpEngineConfig.Config[strLangKey_ChmFile].ToString();

                if (HelpEngineConfig.Config[strLangKey_HelpConv] != null)
                    strLangHelpConv = AppDomain.CurrentDomain.BaseDirectory + "Help\\" + HelpEngineConfig.Config[strLangKey_HelpConv].ToString();
            }
            // A language-specific entry file is used only if it exists on disk. The default is
            // taken without checking, and if it is missing FindEntry yields nothing.
            if (File.Exists(strLangEntriesFile))
                this.m_HelpEntryFile = strLangEntriesFile;
            else this.m_HelpEntryFile = strEntriesFile;

            // The chm file follows the same rule; a default that is missing makes Show return
            // without opening anything.
            if (File.Exists(strLangChmFile))
                m_ChmFile = strLangChmFile;
            else m_ChmFile = strChmFile;

            // The conversion file follows the same rule and is exposed only through HelpConvPath.
            if (File.Exists(strLangHelpConv))
                m_HelpConvPath = strLangHelpConv;
            else m_HelpConvPath = strHelpConv;

            // This flag is set last, so IsInitialize becomes true only after all three paths are
            // assigned.
            m_IsInitialize = true;
        }
        #endregion
    }
}
