/*
 * XmlTextWriter subclass used as the serializers' writer type; each constructor passes its
 * arguments unchanged to the matching XmlTextWriter constructor and adds nothing else.
 */
using System.Text;
using System.IO;
using System.Xml;

namespace PortalBuilder.XMLSerializer
{
    public class CPortalXMLWriter : XmlTextWriter
    {
        public CPortalXMLWriter(string FileName, Encoding encoding) : 
            base(FileName, encoding)
        {            
        }

        public CPortalXMLWriter(TextWriter w) : 
            base(w)
        {
        }

        public CPortalXMLWriter(Stream w, Encoding encoding) :
            base(w, encoding)
        {
        }

    }
}
