/*
 * Gives serializer factories a common shape. The explicit IBaseBuilder<CModelSerializer> members
 * forward both Build calls and the Type key to protected abstract members. A derived builder
 * therefore supplies only the construction logic and the model type name, while callers reach it
 * only through the interface.
 */
using System;
using PortalBuilder.Model;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.XMLSerializer
{
    /// <summary>
    /// Abstract base class responsible for build the correct serializer for the model
    /// </summary>
    public abstract class CModelSerializerBuilder : IDisposable, IBaseBuilder<CModelSerializer>
    {
        #region Destructors
        public CModelSerializerBuilder()
        {
        }

        ~CModelSerializerBuilder()
        {
            // The finalizer calls Dispose, which holds no work, so finalizing releases nothing.
            Dispose();
        }
        #endregion

        #region Methods
        public void Dispose()
        {
        }

        CModelSerializer IBaseBuilder<CModelSerializer>.Build()
        {
            return Build();
        }

        CModelSerializer IBaseBuilder<CModelSerializer>.Build(object[] constructorValues)
        {
            return Build(constructorValues);
        }

        protected abstract CModelSerializer Build();
        protected abstract CModelSerializer Build(object[] constructorValues);
        #endregion

        #region Properties
        /// <summary>
        /// The Type that callers see is exactly the string the subclass returns from ModelType.
        /// </summary>
        string IBaseBuilder<CModelSerializer>.Type { get { return ModelType; } }
        protected abstract string ModelType { get; }
        #endregion
    }
}
