/*
 * Builder for the CMandatoryFileldValidator model type name. Build wraps the first constructor
 * value in an HTMLMandatoryValidator. A null or empty array, or a value that is not an
 * IMandatoryFileldValidator, throws.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{
	public class HTMLMandatoryValidatorBuilder : HTMLControlBuilder
	{
		public HTMLMandatoryValidatorBuilder()
		{
		}
		protected override string ModelType {
			get { return typeof(CMandatoryFileldValidator).Name; }
		}
		
		
		protected override HTMLControl Build (object[] constructorValues)
		{
			if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            IMandatoryFileldValidator val = constructorValues[0] as IMandatoryFileldValidator;

            if (val == null)
                throw new InvalidCastException();

            return new HTMLMandatoryValidator(val);
		}
		
	}
}
