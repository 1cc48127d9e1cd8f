/*
 * Closes oXFactory over serializers and PortalSerializerBuilder subclasses, adding no members.
 */
using PortalBuilder.Base.Factory;

namespace PortalBuilder.Serializer
{
    public sealed class oXPortalSerializerFactory : oXFactory<IPortalSerializer, PortalSerializerBuilder>
    {
    }
}
