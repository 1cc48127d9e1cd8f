/*
 * Factory builder that returns a new PortalGridCompailer for PortalGridView models on every call,
 * ignoring any constructor values.
 */
namespace PortalBuilder.ASP
{
    public class PortalGridCompailerBuilder : ASPXModelCompailerBuider
    {
        public PortalGridCompailerBuilder()
        { }


        protected override string ModelType
        {
            get
            {
                return "PortalGridView";
            }
        }

        protected override ASPXModelCompailer Build()
        {
            return new PortalGridCompailer();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
}
