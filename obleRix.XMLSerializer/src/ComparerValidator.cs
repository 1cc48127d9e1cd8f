/*
 * Adds the comparison validator's four string fields, ControlID, CompareControlID, CompareValue
 * and Operator, to the XML written by the shared validator serializer. It also supplies a builder
 * that pairs the CCompareValidator class name with this serializer. On write, the
 * OnSerializeValidator hook places the fields after ErrorMessage inside the validator's element.
 * On read, OnDeSerializeValidator looks them up forward in the same order.
 */
using PortalBuilder.Model;
using System.Xml;

namespace PortalBuilder.XMLSerializer
{
    public class ComparerValidatorSerializer : BaseValidatorSerializer
    {
        public ComparerValidatorSerializer()
            : base()
        {
        }
        /// <summary>
        /// Deserialize only fills a model it is given; this returns the empty CCompareValidator for
        /// a caller to fill.
        /// </summary>
        public override IBaseModel CreateInstance()
        {
            return new CCompareValidator();
        }
        /// <summary>
        /// Called by the base after IsValid and ErrorMessage and before the closing tag, so these
        /// elements land inside the validator's element.
        /// </summary>
        protected override void OnSerializeValidator(CPortalXMLWriter writer, IBaseModel model)
        {
            base.OnSerializeValidator(writer, model);
            ICompareValidator validator = model as ICompareValidator;
            //ControlID
            writer.WriteStartElement("ControlID");
            writer.WriteString(validator.ControlID);
            writer.WriteEndElement();
            //CompareControlID
            writer.WriteStartElement("CompareControlID");
            writer.WriteString(validator.CompareControlID);
            writer.WriteEndElement();
            //CompareValue
            writer.WriteStartElement("CompareValue");
            writer.WriteString(validator.CompareValue);
            writer.WriteEndElement();
            //Operator
            writer.WriteStartElement("Operator");
            writer.WriteString(validator.Operator);
            writer.WriteEndElement();
        }
        /// <summary>
        /// The lookups run forward only, so they must follow the write order; an empty element such
        /// as &lt;Operator/&gt; leaves that property as it was.
        /// </summary>
        protected override void OnDeSerializeValidator(XmlReader reader, IBaseModel model)
        {
            base.OnDeSerializeValidator(reader, model);
            ICompareValidator validator = model as ICompareValidator;
            //ControlID
            if (reader.ReadToFollowing("ControlID"))
            {
                if (!reader.IsEmptyElement) validator.ControlID = reader.ReadElementContentAsString();
            }
            //CompareControlID
            if (reader.ReadToFollowing("CompareControlID"))
            {
                if (!reader.IsEmptyElement) validator.CompareControlID = reader.ReadElementContentAsString();
            }
            //CompareValue
            if (reader.ReadToFollowing("CompareValue"))
            {
                if (!reader.IsEmptyElement) validator.CompareValue = reader.ReadElementContentAsString();
            }
            //Operator
            if (reader.ReadToFollowing("Operator"))
            {
                if (!reader.IsEmptyElement) validator.Operator = reader.ReadElementContentAsString();
            }
        }
    }
    public class ComparerValidatorSerializerBuilder : CModelSerializerBuilder
    {
        public ComparerValidatorSerializerBuilder()
            : base()
        {
        }
        protected override string ModelType
        {
            // Type.Name carries no namespace, so the key is just "CCompareValidator".
            get { return typeof(CCompareValidator).Name; }
        }
        protected override CModelSerializer Build()
        {
            return new ComparerValidatorSerializer();
        }

        /// <summary>
        /// constructorValues is ignored; both overloads return a new serializer, which holds no
        /// state.
        /// </summary>
        protected override CModelSerializer Build(object[] constructorValues)
        {
            return new ComparerValidatorSerializer();
        }

    }
}
