/*
 * Contract for writing a PortalDescriptor to a file and reading one back, identified by a type
 * string.
 */
using System;
using PortalBuilder.Model;

namespace PortalBuilder.Serializer
{
    public interface IPortalSerializer
    {
        void Serialize(PortalDescriptor Descriptor, String DescriptorFile);
        void Deserialize(PortalDescriptor Descriptor, String DescriptorFile);

        String SerializerType { get;}
    }
}
