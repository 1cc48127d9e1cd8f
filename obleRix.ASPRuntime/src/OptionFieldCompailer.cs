/*
 * Writes the ASPX markup for a COptionField model as an AspOptionField tag. WriteAttributes adds
 * the binding attributes after the base ones. WriteEndTag closes the start tag, writes the static
 * items inside an ItemCollection element and then writes the end tag.
 */
namespace PortalBuilder.ASP
{
    using PortalBuilder.Base;
    using PortalBuilder.DatabaseProvider;
    using PortalBuilder.Model;
    using PortalBuilder.Proxy;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    public class OptionFieldCompailer : EditControlCompailer
    {
        public OptionFieldCompailer():base()
        { }

        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspOptionField ";
            }
        }

        public override string ModelType
        {
            get
            {
                return "COptionField";
            }
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            
            IOptionField option = m_IBaseModel as IOptionField;

            writer.WriteAttribute("SourceDataGroup", option.SourceDataGroup);
            // bool.ToString writes True or False.
            writer.WriteAttribute("IsBind", option.IsBind.ToString());
            writer.WriteAttribute("SourceTextColumn", option.SourceTextColumn);
            writer.WriteAttribute("SourceValueColumn", option.SourceValueColumn);
        }

        /// <summary>
        /// WriteAttributes leaves the start tag open and it is closed here, so this must run after
        /// all attributes are written.
        /// </summary>
        public override void WriteEndTag(ASPXWriter writer)
        {
            writer.Write('>');
            writer.WriteLine();
            WriteItemCollection(writer);
            writer.WriteEndTag(ASPXTag);
        }

        protected void WriteItemCollection(ASPXWriter writer)
        {

            COptionField option = m_IBaseModel as COptionField;
            // With no items, the ItemCollection element is left out.
            if (option.ItemCollection.Count > 0)
            {
                writer.WriteBeginTag("ItemCollection");
                writer.Write('>');
                writer.WriteLine();

                foreach (ListItem item in option.ItemCollection)
                {
                    // Each item becomes an asp:ListItem element with its Value in an attribute and
                    // its Text as the element content, one per line.
                    string ListItem = string.Format("<asp:ListItem Value=\"{0}\" >{1}</asp:ListItem>", System.Web.HttpUtility.HtmlAttributeEncode(item.Value), System.Web.HttpUtility.HtmlEncode(item.Text));
                    writer.Write(ListItem);
                    writer.WriteLine();
                }

                writer.WriteEndTag("ItemCollection");
                writer.WriteLine();
            }
        }
    }
}
