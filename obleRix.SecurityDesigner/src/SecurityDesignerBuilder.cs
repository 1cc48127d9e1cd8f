/*
 * Builder the designer factory uses to create oXSecurityIDE instances, identified by the type
 * name SecurityDesigner, the key the D,S shortcut asks for.
 */
using System;
using PortalBuilder.IDE;

namespace PortalBuilder.SecurityDesigner
{
    public class SecurityDesignerBuilder : ModelDesignerBuider
    {
        public SecurityDesignerBuilder() : base()
        {
        }

        public override IModelDesigner Build()
        {
            return new oXSecurityIDE();
        }

        public override IModelDesigner Build(object[] constructorValues)
        {
            // Constructor arguments are ignored, so every call yields a new oXSecurityIDE
            // made without arguments.
            return Build();
        }

        public override string Type
        {
            get
            {
                return "SecurityDesigner";
            }
        }
    }
}
