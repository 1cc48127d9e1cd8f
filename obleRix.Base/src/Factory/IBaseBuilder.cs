/*
 * Declares a builder contract that produces T objects and reports a Type string.
 */
using System;

namespace PortalBuilder.Base.Factory
{
    public interface IBaseBuilder<T>
    {
        #region methods
        T Build();

        T Build(object[] constructorValues);

        string Type { get; }

        #endregion methods
    }
}
