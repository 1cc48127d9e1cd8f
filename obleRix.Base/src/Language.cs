/*
 * Describes a language by name, encoding name, code page, display name and Windows LCID, and
 * exposes the number and date formats of the matching CultureInfo. ToXML writes the fields as
 * child elements of a Language element. FromXMLElemant reads that layout back through the
 * five-argument constructor.
 */
using System;
using System.Xml;
using System.Globalization;

namespace PortalBuilder.Base
{
    public class Language : ILanguage
    {
        private string m_Name = "";
        private string m_EncodingName = "";
        private int    m_CodePage = 0;
        private string m_DispalyName = "";
        private int    m_LCID = 0;
        private CultureInfo m_CultureInfo = null;

        /// <summary>
        /// Leaves CultureInfo null, so NumberFormat and DateTimeFormat need an object built with
        /// the five-argument constructor.
        /// </summary>
        public Language(string name, string encodingName, int codePage, string displayName)
        {
            m_Name = name;
            m_EncodingName = encodingName;
            m_CodePage = codePage;
            m_DispalyName = displayName;
        }

        /// <summary>
        /// An LCID of 0 falls back to the current culture at construction time. A nonzero LCID that
        /// the system does not know makes the CultureInfo constructor throw.
        /// </summary>
        public Language(string name, string encodingName, int codePage, string displayName,  int lcid)
            :this(name, encodingName, codePage, displayName)
        {
            m_LCID = lcid;
            if (m_LCID != 0)
                m_CultureInfo = new CultureInfo(m_LCID);
            else
                m_CultureInfo = CultureInfo.CurrentCulture;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string EncodingName
        {
            get { return m_EncodingName; }
        }

        public int CodePage
        {
            get { return m_CodePage; }
        }

        public string DisplayName
        {
            get { return m_DispalyName; }
        }

        public int LICD
        {
            get { return m_LCID; }
        }

        public NumberFormatInfo NumberFormat
        {
            get { return m_CultureInfo.NumberFormat; }
        }

        public DateTimeFormatInfo DateTimeFormat
        {
            get { return m_CultureInfo.DateTimeFormat; }
        }

        public CultureInfo CultureInfo
        {
            get { return m_CultureInfo; }
        }       

        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Code page and LCID are written as decimal text. The reader matches children by element
        /// name, so their order does not matter when reading back.
        /// </summary>
        public void ToXML(XmlWriter xmlWriter)
        {
            /*
                <Language>
                    <Name></Name>
                    <EncodingName></EncodingName>
                    <CodePage></CodePage>
                    <DisplayName></DisplayName>
                    <LCID></LCID>
                </Language>
             */
            xmlWriter.WriteStartElement("Language");

            xmlWriter.WriteStartElement("Name");
            xmlWriter.WriteString(this.Name);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("EncodingName");
            xmlWriter.WriteString(this.EncodingName);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("CodePage");
            xmlWriter.WriteString(this.CodePage.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("DisplayName");
            xmlWriter.WriteString(this.DisplayName);
            xmlWriter.WriteEndElement();

            xmlWriter.WriteStartElement("LCID");
            xmlWriter.WriteString(this.LICD.ToString());
            xmlWriter.WriteEndElement();

            xmlWriter.WriteEndElement();
        }



        /// <summary>
        /// Returns null unless the element is named Language. Unknown children are ignored. A
        /// missing CodePage leaves an empty string, which Int32.Parse rejects, while a missing LCID
        /// stays 0 and selects the current culture.
        /// </summary>
        public static Language FromXMLElemant(XmlElement xmlElemnat)
        {
            Language language = null;
            if (xmlElemnat != null && xmlElemnat.Name == "Language")
            {
                string name         = "";
                string encodingName = "";
                string codePage     = "";
                string displayName  = "";
                int    lcid         = 0;

                // The foreach casts every child node to XmlElement, so a comment or text node
                // directly inside Language raises InvalidCastException.
                foreach (XmlElement childNode in xmlElemnat.ChildNodes)
                {
                    if (childNode != null)
                    {
                        switch (childNode.Name)
                        {
                            case "Name":
                                name = childNode.InnerText;
                                break;
                            case "EncodingName":
                                encodingName = childNode.InnerText;
                                break;
                            case "CodePage":
                                codePage = childNode.InnerText;
                                break;
                            case "DisplayName":
                                displayName = childNode.InnerText;
                                break;
                            case "LCID":
                                lcid = Int32.Parse(childNode.InnerText);
                                break;
                        }
                    }
                }

                language = new Language(name, encodingName, Int32.Parse(codePage), displayName, lcid);
            }

            return language;
        }
    }
}
