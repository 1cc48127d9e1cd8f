using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Base.Factory;

namespace PortalBuilder.DataGroupDesigner
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin()
            : base()
        { }

        public override void BildItems()
        {
            base.BildItems();            
            // Runs after the base items, then registers a designer builder with the model-designer
            // factory so data groups can be opened for editing.
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new DataGroupDesignerBuilderEx() as ModelDesignerBuider);
        }

    }

}
