/*
 * Saves and reopens portal definitions. On save, the descriptor's SerializerType picks a
 * serializer from the factory, with "XML" as the fallback. That serializer writes the portal
 * content, then the descriptor itself is written as indented UTF-8 XML to the same path, and
 * PortalSaved subscribers are notified. Loading reverses this: the descriptor is read first
 * because it names the serializer, and the content is restored only when asked. CopyPortalData
 * recursively copies the data folder named after one descriptor file into the folder named after
 * another.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Serialization;
using PortalBuilder.Model;
using PortalBuilder.Serializer;

namespace PortalBuilder.IDE
{
    public class DefaultPortalSaver : IPortalSaver 
    {
        /// <summary>
        /// Backing delegate for PortalSaved. It is null until a handler subscribes, so OnSave
        /// checks it before invoking.
        /// </summary>
        private EventHandler m_PortalSaved = null;

        public DefaultPortalSaver()
        {
        }
        ~DefaultPortalSaver()
        {
        }

        /// <summary>
        /// With loadPortal false, only the descriptor's own fields come back and no serializer is
        /// created. Exceptions from either step reach the caller unchanged.
        /// </summary>
        private PortalDescriptor OnLoad(string descriptorFile, bool loadPortal)
        {
            PortalDescriptor portalDescriptor = null;
            try
            {
                portalDescriptor = LoadPortalDescriptor(descriptorFile);

                if (loadPortal)
                {
                    string serializerType = portalDescriptor.SerializerType;
                    // The same "XML" fallback as OnSave, so a descriptor saved without a type
                    // reopens with the serializer that wrote it.
                    if (string.IsNullOrEmpty(serializerType))
                        serializerType = "XML";
                    IPortalSerializer serializer = Base.Factory.oXFactory<IPortalSerializer, PortalSerializerBuilder>.Factory.Create(serializerType);
                    serializer.Deserialize(portalDescriptor, descriptorFile);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
            return portalDescriptor;
        }

        /// <summary>
        /// Steps run in a fixed order: content serialization, then the descriptor file, then
        /// notification. If any step throws, listeners are not notified. When the method completes,
        /// it always returns true.
        /// </summary>
        private bool OnSave(PortalDescriptor portalDescriptor, string descriptorFile)
        {
            try
            {
                string serializerType = portalDescriptor.SerializerType;
                if (string.IsNullOrEmpty(serializerType))
                    serializerType = "XML";

                IPortalSerializer serializer = Base.Factory.oXFactory<IPortalSerializer, PortalSerializerBuilder>.Factory.Create(serializerType);
                serializer.Serialize(portalDescriptor, descriptorFile);
                SavePortalDescriptor(portalDescriptor, descriptorFile);

                // Handlers run synchronously on the saving thread, only after the descriptor file
                // has been written.
                if (m_PortalSaved != null)
                    m_PortalSaved(this, EventArgs.Empty);
            }
            catch
            {
                throw;
            }
            finally
            {
            }
            return true;
        }
        #region IPortalSaver Interface Implement


        public event EventHandler PortalSaved 
        {
            // Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
            // cannot drop each other's handlers from the delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_PortalSaved += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_PortalSaved -= value; }
        }


        #endregion

        #region Utilities


        private PortalDescriptor LoadPortalDescriptor(string descriptorFile)
        {
            XmlReader ioReader = null;
            PortalDescriptor portalDescriptor = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PortalDescriptor));
                XmlTextReader textReader = new XmlTextReader(descriptorFile);
                // With DTDs prohibited and no resolver, parsing cannot pull in external entities
                // or documents referenced by the descriptor file.
                textReader.DtdProcessing = DtdProcessing.Prohibit;
                textReader.XmlResolver = null;
                ioReader = textReader;
                portalDescriptor = (PortalDescriptor)serializer.Deserialize(ioReader);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closing in finally releases the file handle even when deserialization throws.
                if (ioReader != null)
                    ioReader.Close();
                ioReader = null;
            }
            return portalDescriptor;
        }
        private void SavePortalDescriptor(PortalDescriptor descriptor, string descriptorFile)
        {
            XmlTextWriter ioWriter = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PortalDescriptor));
                // The writer creates the file or overwrites an existing one. Indented formatting
                // keeps the descriptor readable by hand.
                ioWriter = new XmlTextWriter(descriptorFile, Encoding.UTF8);
                ioWriter.Formatting = Formatting.Indented;
                serializer.Serialize(ioWriter, descriptor);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (ioWriter != null)
                    ioWriter.Close();
                ioWriter = null;
            }
        }
        
        private bool OnCopyPortalData(string oldPortalDescriptorFile, string newPortalDescruptorFile)
        {
            try
            {
                // The data folder sits beside the descriptor and takes its file name without
                // extension. For example, C:\P\Home.xml maps to C:\P\Home.
                string oldPortalDataPath = Path.GetDirectoryName(oldPortalDescriptorFile) + @"\" + Path.GetFileNameWithoutExtension(oldPortalDescriptorFile);
                string newPortalDataPath = Path.GetDirectoryName(newPortalDescruptorFile) + @"\" + Path.GetFileNameWithoutExtension(newPortalDescruptorFile);

                CopyWholeDirectory(oldPortalDataPath, newPortalDataPath);
            }
            catch
            {
                throw;
            }
            return true;
        }

        private void CopyWholeDirectory(string sourceDirectory, string destDirectory)
        {
            DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
            DirectoryInfo diTarget = new DirectoryInfo(destDirectory);

            CopyAll(diSource, diTarget);
        }

        private void CopyAll(DirectoryInfo source, DirectoryInfo target)
        {
            // Existing target folders are reused. Same-named files are overwritten because CopyTo
            // passes true, and files present only in the target are left alone.
            if (!Directory.Exists(target.FullName))
            {
                Directory.CreateDirectory(target.FullName);
            }

            // Copy each file into it's new directory.
            foreach (FileInfo fi in source.GetFiles())
            {
                fi.CopyTo(Path.Combine(target.ToString(), fi.Name), true);
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory returns the existing folder if it is already there, so
                // repeated copies merge instead of failing.
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir);
            }
        }

        #endregion

        #region IPortalSaver interface implement

        public bool Save(PortalDescriptor portalDescriptor, string descriptorFile)
        { 
            return OnSave(portalDescriptor, descriptorFile);
        }

        public PortalDescriptor Load(string descriptorFile, bool loadPortal)
        {
            return OnLoad(descriptorFile, loadPortal);
        }

        public string[] SerializerTypes 
        {
            get 
            {
                // Each call builds a new array from the factory's builder names, so callers can
                // change it without affecting later calls.
                List<string> list = new List<string>(Base.Factory.oXFactory<IPortalSerializer, PortalSerializerBuilder>.Factory.GetAllBulderTypes());
                return list.ToArray();
            }
        }

        public bool CopyPortalData(string oldPortalDescriptorFile, string newPortalDescruptorFile)
        {
            return OnCopyPortalData(oldPortalDescriptorFile, newPortalDescruptorFile);
        }
        #endregion

    }
}
