/*
 * Base class that adapts serializer builders to the generic IBaseBuilder contract. Subclasses
 * implement the protected Build overloads and SerializerType, and the explicit interface members
 * forward to them.
 */
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;
using System;

namespace PortalBuilder.Serializer
{
    public abstract class PortalSerializerBuilder : IBaseBuilder<IPortalSerializer>
    {
        protected abstract IPortalSerializer Build();
        protected abstract IPortalSerializer Build(Object[] constructorValues);
        protected abstract String SerializerType { get; }

        IPortalSerializer IBaseBuilder<IPortalSerializer>.Build()
        {
            return Build();
        }

        IPortalSerializer IBaseBuilder<IPortalSerializer>.Build(Object[] constructorValues)
        {
            return Build(constructorValues);
        }

        /// <summary>
        /// The builder's Type is the serializer type string that the subclass supplies.
        /// </summary>
        String IBaseBuilder<IPortalSerializer>.Type
        {
            get { return SerializerType; }
        }
    }
}
