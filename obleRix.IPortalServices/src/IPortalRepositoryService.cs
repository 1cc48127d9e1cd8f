/*
 * Contract for keeping portal descriptors and turning models into stored setting text under one
 * repository folder. A descriptor write is meant to be bracketed. StartSerialization locks the
 * descriptor file, and EndSerialization releases the lock and records whether the write succeeded.
 * A caller that starts must therefore always end, passing false on failure, or the file stays
 * locked. SetPortalDescriptor's Serialize flag chooses between writing to the file at once and
 * keeping the descriptor only in memory. CopyPortal copies the in-memory formatted settings to
 * another folder.
 */
using System;
using System.Linq;
using PortalBuilder.Model;

namespace PortalBuilder.PortalServices
{
    /// <summary>
    /// PortalRepositoryService used to store formated data in the XML.
    /// </summary>
    public interface IPortalRepositoryService
    {
        /// <summary>
        /// Sets the descriptor.
        /// </summary>
        /// <param name="Descriptor">the portal descriptor.</param>
        /// <param name="DescriptorFile">the file used to seriliaze.</param>
        /// <param name="Serialize">will Serialize to file immediately</param>
        void SetPortalDescriptor(PortalDescriptor Descriptor,String DescriptorFile, bool Serialize);

        /// <summary>
        /// Gets the portal repository from the formated data.
        /// </summary>
        /// <param name="Model">the model</param>
        /// <returns></returns>
        String GetPortalRepository(IBaseModel Model);

        /// <summary>
        /// Gets the portal repository path. which is the folder incloud setting data
        /// </summary>
        String PortalRepositoryPath
        {
            // The path has only a getter, so callers cannot move the repository folder through
            // this contract.
            get;

        }
        /// <summary>
        /// copy the portal setting to destnation path. this will get the formated setting in the memory and copy to the destantion folder.
        /// </summary>
        /// <param name="destDirectory">the destnation directory.</param>
        void CopyPortal(string destDirectory);

        /// <summary>
        /// Starts the serialization.
        /// start a lock to lock the DescriptorFile
        /// </summary>
        /// <param name="DescriptorFile">The descriptor file.</param>
        void StartSerialization(String DescriptorFile);

        /// <summary>
        /// Ends the serialization.
        /// release the lock and record the write result.
        /// </summary>
        /// <param name="DescriptorFile">The descriptor file.</param>
        /// <param name="Success">if set to <c>true</c> [success].</param>
        void EndSerialization(String DescriptorFile, Boolean Success);
        
    }
}
