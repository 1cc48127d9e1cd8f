/*
 * Fixes the generic factory to model serializers and their builders.
 */
using PortalBuilder.Base.Factory;

namespace PortalBuilder.XMLSerializer
{
    public sealed class oXModelXmlSerializerFactory:oXFactory<CModelSerializer, CModelSerializerBuilder>
    {
    }
}
