/*
 * Adds the mandatory-field validator's single ControlID string to the XML written by the shared
 * validator serializer. It also supplies a builder that pairs the CMandatoryFileldValidator class
 * name with this serializer. ControlID is written after ErrorMessage through the
 * OnSerializeValidator hook and looked up forward from there on read.
 */
using System.Xml;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class MandatoryFieldValidatorSerializer : BaseValidatorSerializer
    {
        public MandatoryFieldValidatorSerializer()
            : base()
        {
        }
        public override IBaseModel CreateInstance()
        {
            return new CMandatoryFileldValidator();
        }
        /// <summary>
        /// Runs inside the validator's element, after the fields the base writes.
        /// </summary>
        protected override void OnSerializeValidator(CPortalXMLWriter writer, IBaseModel model)
        {
            base.OnSerializeValidator(writer, model);
            IMandatoryFileldValidator validator = model as IMandatoryFileldValidator;
            //ControlID
            writer.WriteStartElement("ControlID");
            writer.WriteString(validator.ControlID);
            writer.WriteEndElement();
        }
        /// <summary>
        /// An empty &lt;ControlID/&gt; leaves ControlID at its current value.
        /// </summary>
        protected override void OnDeSerializeValidator(XmlReader reader, IBaseModel model)
        {
            base.OnDeSerializeValidator(reader, model);
            IMandatoryFileldValidator validator = model as IMandatoryFileldValidator;
            //ControlID
            if (reader.ReadToFollowing("ControlID"))
            {
                if (!reader.IsEmptyElement) validator.ControlID = reader.ReadElementContentAsString();
            }
        }
    }
    public class MandatoryFieldValidatorSerializerBuilder : CModelSerializerBuilder
    {
        public MandatoryFieldValidatorSerializerBuilder()
            : base()
        {
        }
        protected override string ModelType
        {
            // The key is the class name without namespace; both Build overloads ignore
            // constructorValues.
            get { return typeof(CMandatoryFileldValidator).Name; }
        }
        protected override CModelSerializer Build()
        {
            return new MandatoryFieldValidatorSerializer();
        }

        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new MandatoryFieldValidatorSerializer();
        }

    }
}
