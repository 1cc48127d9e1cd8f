/*
 * Builder that the add-in registers with the portal serializer factory; each Build call returns a
 * new XMLPortalSerializer and ignores any constructor values.
 */
using PortalBuilder.Serializer;
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
    public class XMLSerializerBuilder : PortalSerializerBuilder
    {
        public XMLSerializerBuilder()
        {
        }


        protected override IPortalSerializer Build()
        {
			return new XMLPortalSerializer();
		}

		protected override IPortalSerializer Build(object[] constructorValues)
		{
			return new XMLPortalSerializer();
		}

		/// <summary>
		/// This is the key the factory knows this builder by; it matches
		/// XMLPortalSerializer.SerializerType.
		/// </summary>
		protected override string SerializerType
		{
			get
			{
				return "XML";
			}
		}
	    
    }

    
}
