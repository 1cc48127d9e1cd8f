/*
 * Registers the serializer for CBindEditFiled models. ModelType gives the model class name without
 * namespace, and both Build overloads return a new CBindEditFiledSerializer, ignoring any
 * constructor values.
 */
using PortalBuilder.Model;
using PortalBuilder.Base;


namespace PortalBuilder.XMLSerializer
{
	public class CBindEditFiledSerializerBuilder : CModelSerializerBuilder
	{
		protected override string ModelType
		{
			get { return typeof(CBindEditFiled).Name; }
		}

		protected override CModelSerializer Build()
		{
			return new CBindEditFiledSerializer();
		}

		protected override CModelSerializer Build(object[] constructorValues)
		{
			return new CBindEditFiledSerializer();
		}
	}
}
