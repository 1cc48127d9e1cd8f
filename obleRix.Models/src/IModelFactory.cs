/*
 * Three related contracts for making models: builders tagged with a ModelType, compilers that turn
 * a model into a string for a stated language, and a factory over those builders. The factory
 * takes models from an assembly through AddModels. It then creates controls by type name, columns,
 * or a model by generic type. It also lists model names by control kind or by the interface they
 * implement.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.Model
{
    public interface IModelBuilder : IBaseBuilder<IBaseModel>
    {
        string ModelType
        {
            get;
            set;
        }   
    }

    public interface IModelCompiler
    {
        string Compile(IBaseModel iBaseModel);

        string Language { get; }
        string Type
        {
            get;
        }
    }

    public interface IModelFactory : IBaseFactory<IBaseModel, IModelBuilder>
    {

        void AddModels(System.Reflection.Assembly asm);

        IPortalControl CreateControl(string type);

        IDGColumn CreateColumn();

        IEnumerable<string> StaticControls();
        IEnumerable<string> ViewControls();
        IEnumerable<string> EditControls();

        IEnumerable<string> GetModelsByInterface(Type type);
        TModel CreateModel<TModel>();
    }
}
