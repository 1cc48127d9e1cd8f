/*
 * Declares a factory contract that holds builders of TObj and finds them by a type string. It
 * creates TObj objects with or without constructor arguments.
 */
using System.Collections.Generic;
using System.Collections;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.Base.Factory
{
    public interface IBaseFactory<TObj, TBuilder>  where TBuilder: IBaseBuilder<TObj>
    {
        #region methods
        void AddBuilder(TBuilder builder);

        /// <summary>
        /// The bool parameter, named repalce, decides whether an existing builder is replaced.
        /// </summary>
        void AddBuilder(TBuilder builder, bool repalce);

        TBuilder GetBuilder(string type);
        
        TObj Create(string type);

        TObj Create(string type, object[] constructorValues);

        ICollection<TBuilder> GetAllBulders();

        ICollection<string> GetAllBulderTypes();

        #endregion methods

    }
}
