/*
 * Builder for the model type named CEditText. Build requires a non-empty array whose first value
 * is a CEditText and wraps it in an HTMLEditText. Otherwise it throws InvalidOperationException or
 * InvalidCastException.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{	
	public class HTMLEditTextBuilder: HTMLControlBuilder
	{

        protected override  string ModelType
        {
	        get { return "CEditText"; }
        }
		
		protected override HTMLControl Build(object[] constructorValues)
		{
			if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            CEditText text = constructorValues[0] as CEditText;

            if (text == null)
                throw new InvalidCastException();

            return new HTMLEditText(text);
		}		
	}	
}
