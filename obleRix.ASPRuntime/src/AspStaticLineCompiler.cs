/*
 * Compiles CLine models into the aspmodel:AspStaticLine tag, adding border attributes after the
 * base portal-control attributes, and supplies a builder that creates a fresh compiler for the
 * CLine type name whatever constructor values it gets.
 */
using System.Web.UI;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspStaticLineCompiler : PrortalControlCompailer
    {
        #region ASPXModelCompailer Members
        public AspStaticLineCompiler()
            : base()
        {
        }
        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspStaticLine";
            }
        }
        public override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.CLine).Name;
            }
        }
        /// <summary>
        /// Base attributes are written first and border attributes after them; the model goes
        /// through an as-cast to IPortalControl, so a model of another type reaches
        /// WriteBoredrAttributes as null.
        /// </summary>
        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            WriteBoredrAttributes(writer, m_IBaseModel as IPortalControl);

        }
        #endregion
    }
    public class AspStaticLineCompilerBuider : ASPXModelCompailerBuider
    {
        protected override string ModelType
        {
            get
            {
                return typeof(PortalBuilder.Model.CLine).Name;
            }
        }
        protected override ASPXModelCompailer Build()
        {
            return new AspStaticLineCompiler();
        }
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspStaticLineCompiler();
        }
    }
}
