using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Compiles a preview page (a list of a data group's rows) into aspmodel:AspPreviewPage, which
    /// carries the data group its row is kept under.
    /// </summary>
    public class AspPreviewPageCompailer : AspPageCompailer
    {
        public override string ASPXTag
        {
            get { return "aspmodel:AspPreviewPage"; }
        }

        public override string ModelType
        {
            get { return "PortalPreviewPage"; }
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            writer.WriteAttribute("DataGroup", (this.m_IBaseModel as PortalPreviewPage).DataGroup);
        }
    }

    public class AspPreviewPageCompailerBuider : ASPXModelCompailerBuider
    {
        protected override string ModelType
        {
            get { return "PortalPreviewPage"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspPreviewPageCompailer();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
}
