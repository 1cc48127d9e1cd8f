namespace PortalBuilder.ASP
{
    /// <summary>
    /// Writes the attributes of a control that edits a column: its binding, font and border.
    /// </summary>
    public abstract class EditControlCompailer : DataBindControlCompailer
    {
        public EditControlCompailer()
        {
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            PortalBuilder.Model.IPortalControl control = m_IBaseModel as PortalBuilder.Model.IPortalControl;
            WriteFontAttributes(writer, control);
            WriteBoredrAttributes(writer, control);
        }
    }
}
