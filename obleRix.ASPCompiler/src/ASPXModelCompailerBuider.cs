using System;

namespace PortalBuilder.ASP
{
    using PortalBuilder.Base.Factory;

    /// <summary>
    /// Used to create new instances of the <see cref="ASPXModelCompailer"/> class.
    /// </summary>
    public abstract class ASPXModelCompailerBuider : IBaseBuilder<ASPXModelCompailer>, IDisposable
    {
        /// <summary> 
        /// Gets the type of ASPXModelCompailer that will be built.
        /// </summary>
        /// <value>
        /// <para> This value is defined in the implementing class.</para>
        /// </value>
        protected abstract string ModelType { get; }

        /// <summary>
        /// Provides the mechanism for building the object.
        /// </summary>
        /// <returns> <see cref="ASPXModelCompailer"/> </returns>
        protected abstract ASPXModelCompailer Build();

        /// <summary>
        /// Provides the mechanism for building the object.
        /// </summary>
        /// <param name="constructorValues">Object paramters.</param>
        /// <returns> <see cref="ASPXModelCompailer"/> </returns>
        protected abstract ASPXModelCompailer Build(object[] constructorValues);

        #region IBaseBuilder<ASPXModelCompailer> Members

        /// <summary>
        /// Provides the mechanism for building an ASPXModelCompailer object.
        /// </summary>
        /// <returns> <see cref="ASPXModelCompailer"/> </returns>
        ASPXModelCompailer IBaseBuilder<ASPXModelCompailer>.Build()
        {
            // The explicit interface members forward to the protected abstract members. Callers
            // outside the hierarchy must therefore go through IBaseBuilder, while subclasses
            // supply the real behaviour.
            return this.Build();
        }

        /// <summary>
        /// Provides the mechanism for building an ASPXModelCompailer.
        /// </summary>
        /// <param name="constructorValues">Object paramters.</param>
        /// <returns> <see cref="ASPXModelCompailer"/> </returns>
        ASPXModelCompailer IBaseBuilder<ASPXModelCompailer>.Build(object[] constructorValues)
        {
            return this.Build(constructorValues);
        }

        /// <summary>
        /// Provides the type of the ASPXModelCompailer that will be built.
        /// </summary>
        string IBaseBuilder<ASPXModelCompailer>.Type
        {
            get
            {
                // IBaseBuilder.Type always reports the subclass's ModelType.
                return this.ModelType;
            }
        }

        #endregion

        /// <summary>
        /// Destructor for the Builder.
        /// </summary>
        ~ASPXModelCompailerBuider()
        {
            // The finalizer calls the virtual Dispose, so an override also runs on the finalizer
            // thread whenever the builder is collected without being disposed. The base Dispose
            // does not suppress finalization, so an explicitly disposed builder gets Dispose run a
            // second time. Overrides must therefore tolerate repeated calls and must not touch
            // other managed objects that may already be finalized.
            Dispose();
        }

        /// <summary>
        /// Standard Dispose method for the builder to clean up any used memory.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
