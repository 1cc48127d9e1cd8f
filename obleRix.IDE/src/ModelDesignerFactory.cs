/*
 * Factory type for model designers produced by ModelDesignerBuider subclasses. Each builder
 * creates an IModelDesigner, with or without constructor values, and reports a Type string.
 */
using System;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.IDE
{
    public sealed  class oXModelDesignerFactory : oXFactory<IModelDesigner, ModelDesignerBuider>
    {
        public oXModelDesignerFactory()
        {
        }
    }
    public abstract class ModelDesignerBuider : IBaseBuilder<IModelDesigner>
    {
        

        public abstract IModelDesigner Build();
        public abstract IModelDesigner Build(object[] constructorValues);
        public abstract string Type
        {
            get;
        }

    }
}
