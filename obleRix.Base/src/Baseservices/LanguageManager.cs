/*
 * Keeps the list of available languages, read from a Languages.xml index in a language folder. It
 * also reads and writes each language's string file (Name.xml) and image files in the same folder.
 * InitilizeService takes the folder from the config key "LanguagePath" or falls back to a default
 * under the application base directory, then loads the index. LoadLanguages(path) reloads the list
 * and, when a service host is present, makes the ILanguageService load the first listed language,
 * or "Default" if none is listed. The add methods write their changes straight to disk.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Xml;

namespace PortalBuilder.Base.Baseservices
{
    [Serializable()]
    public class LanguageManager: AbstractService, ILanguageManager
    {
        /// <summary>
        /// Holds Language objects in index-file order; the entry at index 0 is the one
        /// LoadLanguages(path) activates.
        /// </summary>
        private ArrayList m_Languages = new ArrayList();
        /// <summary>
        /// Every file path is built by appending a file name to this folder, so it must end with a
        /// backslash, which LoadLanguages ensures.
        /// </summary>
        private string LanguagePath = string.Empty; 
        
        public LanguageManager()
        {
        }

        public override void InitilizeService(ConfigCollection config)
        {
            m_IsInitalized = true;
            base.InitilizeService(config);

            // A missing key casts to null, so the fallback below applies; for example, an app
            // domain named "Portal.exe" gives BaseDirectory + "Language\Portal\".
            if (config != null)
                LanguagePath = (string)config["LanguagePath"];

            if (string.IsNullOrEmpty(LanguagePath))
                LanguagePath = AppDomain.CurrentDomain.BaseDirectory + "Language\\" + Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + "\\";

            LoadLanguages();
            m_IsInitalized = true;
        }

        public void LoadLanguages(string path)
        {
            if (!string.IsNullOrEmpty(path))
                LanguagePath = path;

            // The private LoadLanguages appends to the list, so it is cleared first; without this,
            // each reload would duplicate every language.
            m_Languages.Clear();
            LoadLanguages();
            m_IsInitalized = true;

            if (this is IServiceHostProvider && ((IServiceHostProvider)this).Services != null)
            {
                ILanguageService srvlang = (ILanguageService)((IServiceHostProvider)this).Services.GetService(typeof(ILanguageService));
                // An empty index still switches the service, to the language named "Default".
                if (m_Languages.Count > 0)
                    srvlang.Load((m_Languages[0] as Language).Name);
                else
                    srvlang.Load("Default");
            }

        }
        public ArrayList Languages
        {
            get{return m_Languages ;}
        }


        /// <summary>
        /// Adds the language to the in-memory list and then rewrites the whole index from that
        /// list, so the file mirrors m_Languages, including any duplicates. A non-null image is
        /// copied into a Bitmap and saved as Name.bmp.
        /// </summary>
        public void AddLanguage(Language lang, System.Drawing.Image langImg)
        {

            m_Languages.Add(lang);

            string path = LanguagePath + "Languages.xml";
            // Opening the writer on the path replaces any existing Languages.xml.
            XmlTextWriter xw = new XmlTextWriter(path, Encoding.UTF8);
            xw.Formatting = Formatting.Indented;
            xw.WriteStartDocument();
            xw.WriteStartElement("Languages");

            foreach (Language l in m_Languages)
                l.ToXML(xw);

            xw.WriteEndElement();
            xw.Flush();
            xw.Close();



            if (langImg != null)
            {
                string langImgPath = LanguagePath + lang.Name + ".bmp";
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(langImg);
                bmp.Save(langImgPath);
            }
        }

        /// <summary>
        /// If the language's string file is missing, creates it as an empty "strings" root in the
        /// language's code page. The string is then updated in place or appended, and the file is
        /// saved at once.
        /// </summary>
        public void AddString(Language lang, string stringID, string stringValue)
        {
            string f_path = LanguagePath + lang.Name + ".xml";

            if (!File.Exists(f_path))
            {
                XmlTextWriter xw = new XmlTextWriter(f_path, Encoding.GetEncoding(lang.CodePage));
                xw.Formatting = Formatting.Indented;
                xw.WriteStartDocument();
                xw.WriteStartElement("strings");
                xw.WriteEndElement();
                xw.Flush();
                xw.Close();
            }

            XmlDocument doc = new XmlDocument();
            // Clearing the resolver stops the document from fetching DTDs or external entities
            // while loading.
            doc.XmlResolver = null;
            doc.Load(f_path);
            // An existing string is changed in place; a new ID is appended.
            XmlElement el = FindString(doc, stringID);
            if (el != null)
            {
                el.InnerText = stringValue;
            }
            else
            {
                el = doc.CreateElement("string");
                el.SetAttribute("ID", stringID);
                el.InnerText = stringValue;

                // The new element is attached only to a root element named "strings"; a file with
                // another root gets nothing appended.
                foreach (XmlNode node in doc.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element && node.Name == "strings")
                        node.AppendChild(el);
                }
            }

            doc.Save(f_path);
            doc = null;
        }

        /// <summary>
        /// When append is false, the existing file is replaced by an empty one, so only the given
        /// strings remain. When append is true, they are merged, and matching IDs are overwritten.
        /// </summary>
        public void AddStrings(Language lang, Hashtable langStrings, bool append)
        {
            string f_path = LanguagePath + lang.Name + ".xml";

            if (!File.Exists(f_path) || !append)
            {
                XmlTextWriter xw = new XmlTextWriter(f_path, Encoding.GetEncoding(lang.CodePage));
                xw.Formatting = Formatting.Indented;
                xw.WriteStartDocument();
                xw.WriteStartElement("strings");
                xw.WriteEndElement();
                xw.Flush();
                xw.Close();
            }

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(f_path);

            foreach (string key in langStrings.Keys)
            {
                // A null or empty value falls back to the key itself; for example, key "Save" with
                // a null value is written as "Save".
                string value = key;

                if ((langStrings[key] != null) && !string.IsNullOrEmpty((string)langStrings[key]))
                    value = (string)langStrings[key];

                XmlElement el = FindString(doc, key);

                if (el != null)
                {
                    el.InnerText = value;
                }
                else
                {
                    el = doc.CreateElement("string");
                    el.SetAttribute("ID", key);
                    el.InnerText = value;

                    foreach (XmlNode node in doc.ChildNodes)
                    {
                        if (node.NodeType == XmlNodeType.Element && node.Name == "strings")
                            node.AppendChild(el);
                    }
                }
            }

            doc.Save(f_path);
            doc = null;

        }


        /// <summary>
        /// Looks only at the root's direct children and returns the first element whose ID
        /// attribute matches, or null.
        /// </summary>
        private XmlElement FindString(XmlDocument doc, string stringID)
        {
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                if (node is XmlElement && ((XmlElement)node).GetAttribute("ID") == stringID)
                    return (XmlElement)node;
            return null;
        }

        /// <summary>
        /// Tries the extensions in the order jpg, gif, png, bmp and returns the first file that
        /// exists, or an empty string. An image saved by AddLanguage as .bmp is therefore shadowed
        /// by any jpg, gif or png of the same name.
        /// </summary>
        public string GetLangugeImage(Language lang)
        {
            string ret = string.Empty;

            string path = LanguagePath + lang.Name + ".jpg";
            if (File.Exists(path))
                return path;

            path = LanguagePath + lang.Name + ".gif";
            if (File.Exists(path))
                return path;

            path = LanguagePath + lang.Name + ".png";
            if (File.Exists(path))
                return path;

            path = LanguagePath + lang.Name + ".bmp";
            if (File.Exists(path))
                return path;

            return string.Empty;
        }

        /// <summary>
        /// Reads the file as a stream. Each "string" element's ID is remembered, and the next text
        /// node is stored under it. When an ID repeats, the first value is kept. A null language or
        /// a missing file gives an empty table.
        /// </summary>
        public Hashtable GetLangStrings(Language lang)
        {
            if (lang == null)
                return new Hashtable();

            Hashtable langStrings = new Hashtable();

            string path = LanguagePath + lang.Name + ".xml";

            if (!File.Exists(path))
                return langStrings;

            XmlTextReader reader = new XmlTextReader(path);
            reader.XmlResolver = null;
            string currentNode = string.Empty;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "string")
                    {
                        currentNode = reader["ID"];
                    }
                }
                else if (reader.NodeType == XmlNodeType.Text)
                {
                    string nodeValue = reader.Value;
                    if (!langStrings.ContainsKey(currentNode))
                        langStrings.Add(currentNode, nodeValue);
                    // Resetting the ID means a later text node is not stored under the previous
                    // string's ID.
                    currentNode = string.Empty;
                }
            }

            reader.Close();
            reader = null;

            return langStrings;
        }

        /// <summary>
        /// Matches Name exactly, which is case-sensitive, and returns null when no language
        /// matches.
        /// </summary>
        public Language GetLanguage(string langName)
        {

            foreach (Language lang in m_Languages)
                if (lang.Name == langName)
                    return lang;
            return null;
        }

        private void LoadLanguages()
        {
            // This and later code build paths by plain concatenation, so the trailing backslash
            // is required.
            if (!LanguagePath.EndsWith("\\"))
                LanguagePath += "\\";

            // Without an index file, the list is left as it is, which is empty after a Clear.
            string path = LanguagePath + "Languages.xml";

            if (!File.Exists(path))
                return;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(path);

            foreach (XmlNode node in doc.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name == "Languages")
                {
                    // Each child of the "Languages" root becomes one Language, in file order.
                    foreach (XmlNode chil in node.ChildNodes)
                        m_Languages.Add(Language.FromXMLElemant(chil as XmlElement));
                }
            }
            doc = null;
        }
    }
}
