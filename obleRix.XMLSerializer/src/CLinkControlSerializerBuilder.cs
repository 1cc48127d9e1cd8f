/*
 * Stores a link control as its base model fields followed by OpenInNewWindow, Target and LinkType,
 * and reads them back in the same order. Serialize and Deserialize both cast the model to
 * ILinkControl and hand the base fields to the base class before handling the link fields.
 * CLinkControlSerializerBuilder registers the serializer under the CLinkControl type name and
 * returns a new one from each Build overload.
 */
using System;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    /// <summary>
    /// Serialises through the ILinkControl interface, so any model implementing it works.
    /// CreateInstance still always produces a CLinkControl.
    /// </summary>
    public class CLinkControlSerializer : CModelSerializer 
    {
        public CLinkControlSerializer() 
        {
        }

        public override void Serialize( CPortalXMLWriter writer, PortalBuilder.Model.IBaseModel model )
        {
            // A model that does not implement ILinkControl throws InvalidCastException here,
            // before anything is written.
            ILinkControl item = (ILinkControl)model;

            WriteStartBase( writer, model );

            base.Serialize(writer, model);

            // Deserialize reads this back with ReadElementContentAsBoolean, which accepts only the
            // XML boolean forms true, false, 1 and 0.
            WriteFullElement( writer, "OpenInNewWindow", item.OpenInNewWindow );
            WriteFullElement( writer, "Target", item.Target );
            // LinkType is stored by enum name. Renaming an enum member breaks Enum.Parse for files
            // already saved.
            WriteFullElement( writer, "LinkType", item.LinkType.ToString() );

            WriteEndBase( writer );
        }

        public override void Deserialize( System.Xml.XmlReader reader, PortalBuilder.Model.IBaseModel model )
        {
            ILinkControl item = (ILinkControl)model;

            base.Deserialize(reader, model);

            // The order OpenInNewWindow, Target, LinkType must match the writer, because
            // ReadToFollowing never goes back.
            if ( reader.ReadToFollowing("OpenInNewWindow") ) 
            {
                // An empty element leaves the current flag unchanged.
                if ( !reader.IsEmptyElement )
                    item.OpenInNewWindow = reader.ReadElementContentAsBoolean();
            }

            if ( reader.ReadToFollowing( "Target" ) )
            {
                if ( !reader.IsEmptyElement )
                    item.Target = reader.ReadElementContentAsString();
            }

            if ( reader.ReadToFollowing( "LinkType" ) )
            {
                // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
                // is not in LinkControlTypeEnum.
                if ( !reader.IsEmptyElement )
                    item.LinkType = (LinkControlTypeEnum)Enum.Parse(typeof(LinkControlTypeEnum), reader.ReadElementContentAsString());
            }
        }

        public override IBaseModel CreateInstance()
        {
            return new CLinkControl();
        }
    }

    public class CLinkControlSerializerBuilder : CModelSerializerBuilder
    {
        protected override string ModelType
        {
            get
            {
                return typeof( CLinkControl ).Name;
            }
        }

        protected override CModelSerializer Build()
        {
            return new CLinkControlSerializer();
        }

        protected override CModelSerializer Build( object[] constructorValues )
        {
            return new CLinkControlSerializer();
        }
    }
}
