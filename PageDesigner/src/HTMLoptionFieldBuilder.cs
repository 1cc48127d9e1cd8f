/*
 * Builder for the model type named COptionField. Build wraps the first constructor value in an
 * HTMLOptionField. It throws InvalidOperationException for a null or empty array and
 * InvalidCastException when that value is not a COptionField.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{	
	public class HTMLOptionFieldBuilder: HTMLControlBuilder
	{

        protected override  string ModelType
        {
	        get { return "COptionField"; }
        }
		
		protected override HTMLControl Build(object[] constructorValues)
		{
			if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            COptionField field = constructorValues[0] as COptionField;

            if (field == null)
                throw new InvalidCastException();

            return new HTMLOptionField(field);
		}		
	}	
}
