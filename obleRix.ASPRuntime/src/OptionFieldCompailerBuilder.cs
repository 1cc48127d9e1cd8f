/*
 * Factory builder that returns a new OptionFieldCompailer for COptionField models on every call,
 * ignoring any constructor values.
 */
namespace PortalBuilder.ASP
{
    public class OptionFieldCompailerBuilder : ASPXModelCompailerBuider
    {
        protected override string ModelType
        {
            get
            {
                return "COptionField";
            }
        }

        protected override ASPXModelCompailer Build()
        {
            return new OptionFieldCompailer();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
}
