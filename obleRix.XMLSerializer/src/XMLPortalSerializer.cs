/*
 * Saves and loads a whole portal as an XML file. The repository service, fetched from the portal
 * service registry, supplies the file path for the descriptor's portal. The portal is then written
 * or read by CPortalSerializer through the portal XML writer or reader. Saving is bracketed by
 * StartSerialization and EndSerialization, and EndSerialization is told whether the write
 * succeeded; loading has no such bracket.
 */
using System;
using System.Text;
using PortalBuilder.Model;
using PortalBuilder.Serializer;
using PortalBuilder.PortalServices;
using PortalBuilder.Base;

namespace PortalBuilder.XMLSerializer
{
    public class XMLPortalSerializer : IPortalSerializer
    {
        public XMLPortalSerializer()
        {
        }

        /// <summary>
        /// SetPortalDescriptor is given true here and false in Deserialize. EndSerialization runs
        /// in finally, so it is called after both outcomes, with success set to false when an
        /// exception was logged and rethrown.
        /// </summary>
        public void Serialize(PortalDescriptor Descriptor, string DescriptorFile)
        {
            String aFileName;
            IPortalRepositoryService aRepository;

            aRepository = (IPortalRepositoryService)oXPortalServices.Services.GetService(typeof(IPortalRepositoryService));

            aRepository.StartSerialization(DescriptorFile);

            aRepository.SetPortalDescriptor(Descriptor, DescriptorFile, true);
            bool success = true;
            try
            {
                aFileName = aRepository.GetPortalRepository(Descriptor.Portal);

                SerializePortal(Descriptor.Portal, aFileName);
            }
            catch (Exception e)
            {
                success = false;
                oXLog.Log.Error("XMLSerializer:" + e.ToString());
                throw e;
            }
            finally
            {
                aRepository.EndSerialization(DescriptorFile, success);

            }
        }

        public void Deserialize(PortalDescriptor Descriptor, string DescriptorFile)
        {
            try 
            {
                IPortalRepositoryService aRepository;

                aRepository = (IPortalRepositoryService)oXPortalServices.Services.GetService(typeof(IPortalRepositoryService));

                aRepository.SetPortalDescriptor(Descriptor, DescriptorFile, false);

                String aFileName;

                aFileName = aRepository.GetPortalRepository(Descriptor.Portal);

                DeserializePortal(Descriptor.Portal, aFileName);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
            }
        }

        /// <summary>
        /// This is the same "XML" name that XMLSerializerBuilder reports to the portal serializer
        /// factory.
        /// </summary>
        public string SerializerType
        {
            get
            {
                return "XML";
            }
        }

        private void SerializePortal(CPortal Portal, String FileName)
        {
            CPortalSerializer aSerializer;
            CPortalXMLWriter aWriter;

            aSerializer = new CPortalSerializer();

            // The output uses Encoding.Default, the platform's default encoding, and indented
            // formatting.
            aWriter = new CPortalXMLWriter(FileName, Encoding.Default);

            aWriter.Formatting = System.Xml.Formatting.Indented;

            // The document start, the portal tree and the document end must be written in this
            // order. Flush and Close then push the output to the file.
            aSerializer.WriteStartDocument(aWriter, false);

            aSerializer.Serialize(aWriter,Portal);

            aSerializer.WriteEndDocument(aWriter);

            aWriter.Flush();

            aWriter.Close();

            aWriter = null;
            
        }

        private void DeserializePortal(CPortal Portal, String FileName)
        {
            CPortalSerializer aSerializer;
            System.IO.Stream aStream;
            CPortalXMLReader aReader;

            aSerializer = new CPortalSerializer();

            // FileMode.Open requires the file to exist already; it is opened read-only, and the
            // stream is handed to the reader.
            aStream = new System.IO.FileStream(FileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);

            aReader = new CPortalXMLReader(aStream);

            aSerializer.Deserialize(aReader, Portal);

            aReader.Close();

            aReader = null;
 
        }

    }
}
