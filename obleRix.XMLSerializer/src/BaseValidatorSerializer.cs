/*
 * Writes and reads the fields every validator shares, IsValid and ErrorMessage, then calls a hook
 * where subclasses add their own fields. Serialize opens the model's element, lets the parent
 * serializer write its part, writes the two fields and the hook's output, then closes the element.
 * Deserialize reads everything back in that same order.
 */
using System;
using PortalBuilder.Model;
using System.Xml;

namespace PortalBuilder.XMLSerializer
{
    public abstract class BaseValidatorSerializer : CModelSerializer
    {
        public BaseValidatorSerializer()
            : base()
        {
        }
        public override void Serialize(CPortalXMLWriter writer, IBaseModel model)
        {
            IBaseValidator validator = model as IBaseValidator;
            WriteStartBase(writer, model);
            
            base.Serialize(writer, model);

            //Is Valid
            writer.WriteStartElement("IsValid");
            // bool.ToString gives "True", but ReadElementContentAsBoolean accepts only the
            // lowercase xs:boolean forms, so lowercasing keeps the round trip working.
            writer.WriteString(validator.IsValid.ToString().ToLower());
            writer.WriteEndElement();
            //Error Message
            writer.WriteStartElement("ErrorMessage");
            writer.WriteString(validator.ErrorMessage);
            writer.WriteEndElement();

            OnSerializeValidator(writer, model);

            WriteEndBase(writer);
        }

        public override void Deserialize(XmlReader reader, IBaseModel model)
        {
            IBaseValidator validator = model as IBaseValidator;
            base.Deserialize(reader, model);
            //Is Valid
            if (reader.ReadToFollowing("IsValid"))
            {
                // An empty element such as <IsValid/> leaves the property at its current value.
                if (!reader.IsEmptyElement) validator.IsValid = reader.ReadElementContentAsBoolean();
            }
            //Error Message
            if (reader.ReadToFollowing("ErrorMessage"))
            {
                if (!reader.IsEmptyElement) validator.ErrorMessage = reader.ReadElementContentAsString();
            }
            OnDeSerializeValidator(reader, model);
        }

        protected virtual void OnSerializeValidator(CPortalXMLWriter writer, IBaseModel model)
        { 
        }
        protected virtual void OnDeSerializeValidator(XmlReader reader, IBaseModel model) 
        { 
        }
    }
}
