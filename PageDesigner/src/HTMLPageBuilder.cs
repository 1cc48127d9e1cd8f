/*
 * Builder for the PortalPage model type name. Build wraps the first constructor value in an
 * HTMLPage. It throws InvalidOperationException for a null or empty array and InvalidCastException
 * when that value is not a PortalPage.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{	
	public class HTMLPageBuilder: HTMLControlBuilder
	{

        public HTMLPageBuilder()
		{
		}

        protected override  string ModelType
        {						
			get { return typeof(PortalPage).Name; }
        }
		
		protected override HTMLControl Build(object[] constructorValues)
		{
			if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            PortalPage page = constructorValues[0] as PortalPage;

            if (page == null)
                throw new InvalidCastException();

            return new HTMLPage(page);
		}		
	}
}
