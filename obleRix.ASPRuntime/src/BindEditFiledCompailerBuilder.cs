namespace PortalBuilder.ASP
{
    /// <summary>
    /// CBindEditFiled models, which the page generator puts on insert and select pages, are
    /// compiled by the general edit-field compiler too: they render as AspEditField, whose editor
    /// follows the column's type.
    /// </summary>
    public class BindEditFiledCompailerBuilder : ASPXModelCompailerBuider
    {
        protected override string ModelType
        {
            get { return typeof(PortalBuilder.Model.CBindEditFiled).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new EditFieldCompailer();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }
    }
}
