/*
 * Builder for the CCompareValidator model type name; Build wraps its first constructor value in an
 * HTMLCompareValidator.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{
	public class HTMLCompareValidatorBuilder : HTMLControlBuilder
	{
		public HTMLCompareValidatorBuilder()
		{
		}
		
		protected override string ModelType {
			get { return typeof(CCompareValidator).Name; }
		}
		
		
		protected override HTMLControl Build (object[] constructorValues)
		{
			// A null or empty array throws InvalidOperationException, and a first value that is
			// not an ICompareValidator throws InvalidCastException.
			if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            ICompareValidator val = constructorValues[0] as ICompareValidator;

            if (val == null)
                throw new InvalidCastException();

            return new HTMLCompareValidator(val);
		}
		
	}
}
