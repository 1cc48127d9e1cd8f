/*
 * Factory builder for the "DataGroup" designer type. Each Build call returns a new
 * ucDataGroupDesigner.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;

namespace PortalBuilder.DataGroupDesigner
{
    public class DataGroupDesignerBuilder : ModelDesignerBuider
    {
        public override IModelDesigner Build() 
        {
            return new ucDataGroupDesigner();
        }

        /// <summary>
        /// Constructor values are ignored; the designer is built the same way as without them.
        /// </summary>
        public override IModelDesigner Build(object[] constructorValues)
        {
            return Build();
        }

        public override string Type { get { return "DataGroup"; } }
    }
}
