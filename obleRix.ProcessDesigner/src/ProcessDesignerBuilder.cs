/*
 * Creates process designers: each Build call returns a new ucProcessDesigner, and Type reports the
 * string PortalProcess.
 */
using System;
using PortalBuilder.IDE;

namespace PortalBuilder.ProcessDesigner
{
    /// <summary>
    /// Build the Process Designer
    /// </summary>
    public class ProcessDesignerBuilder : ModelDesignerBuider
    {
        public override IModelDesigner Build()
        {
            return new ucProcessDesigner();
        }

        /// <summary>
        /// The supplied constructor values are discarded, so both overloads yield identical
        /// designers.
        /// </summary>
        public override IModelDesigner Build(params object[] constructorValues)
        {
            return Build();
        }

        public override string Type
        {
            get { return "PortalProcess"; }
        }
    }
}
