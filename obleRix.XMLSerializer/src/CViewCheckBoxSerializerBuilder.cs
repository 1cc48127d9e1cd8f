/*
 * Maps the CViewCheckBox type name to a new CViewCheckBoxSerializer; both Build overloads ignore
 * any constructor values.
 */
using PortalBuilder.Model;

namespace PortalBuilder.XMLSerializer
{
	public class CViewCheckBoxSerializerBuilder : CModelSerializerBuilder
	{
		protected override string ModelType
		{
			get
			{
				return typeof(CViewCheckBox).Name;
			}
		}

		protected override CModelSerializer Build()
		{
			return new CViewCheckBoxSerializer();
		}

		protected override CModelSerializer Build(object[] constructorValues)
		{
			return new CViewCheckBoxSerializer();
		}
	}
}
