
/*
 * Maps the CFileUpload model type to the aspmodel:AspFileUploadControl tag. The builder names the
 * model type for factory lookup, and Build with constructor values calls the parameterless Build,
 * so both overloads return a new FileUplaodCompailer.
 */
namespace PortalBuilder.ASP
{
    public class FileUplaodCompailer : EditControlCompailer
    {
        public override string ASPXTag
        {
            get { return "aspmodel:AspFileUploadControl"; }
        }

        public override string ModelType
        {
            get { return "CFileUpload"; }
        }
    }

    public class FileUplaodCompailerBuilder : ASPXModelCompailerBuider
    {
        protected override string ModelType
        {
            get { return "CFileUpload"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new FileUplaodCompailer();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
}
