/*
 * Builder the designer factory uses to create ucLanguageDesigner instances, identified by the type
 * name LanguageDesigner.
 */
using System;
using PortalBuilder.IDE;

namespace PortalBuilder.LanguageDesigner
{
    public class LanguageDesignerBuilder : ModelDesignerBuider
    {
        public LanguageDesignerBuilder() : base()
        {
        }

        public override IModelDesigner Build()
        {
            return new ucLanguageDesigner();
        }

        public override IModelDesigner Build(object[] constructorValues)
        {
            // Constructor arguments are ignored, so every call yields a new ucLanguageDesigner
            // made without arguments.
            return Build();
        }

        public override string Type
        {
            get
            {
                return "LanguageDesigner";
            }
        }
    }
}
