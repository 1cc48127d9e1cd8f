using System;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;

[assembly: PortalBuilder.DataViewGroupDesigner.Addin]

namespace PortalBuilder.DataViewGroupDesigner
{
    /// <summary>
    /// Registers the data view designer with the model-designer factory, as the data group
    /// designer's add-in does for data groups.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public override void BildItems()
        {
            base.BildItems();
            oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.AddBuilder(new DataViewGroupDesignerBuilder());
        }
    }

    public class DataViewGroupDesignerBuilder : ModelDesignerBuider
    {
        public override IModelDesigner Build()
        {
            return new ucDataViewGroupDesigner();
        }

        public override IModelDesigner Build(object[] constructorValues)
        {
            return Build();
        }

        /// <summary>
        /// The type key of a data view group model.
        /// </summary>
        public override string Type { get { return "DataViewGroup"; } }
    }
}
