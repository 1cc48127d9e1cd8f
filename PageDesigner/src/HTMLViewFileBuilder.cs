/*
 * Builder for the CViewFile model type name. Build accepts any IViewFile as the first constructor
 * value and wraps it in an HTMLViewFile. It throws for a null or empty array or a value of another
 * type.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{	
	public class HTMLViewFileBuilder: HTMLControlBuilder
	{

        protected override  string ModelType
        {
	        get { return typeof(CViewFile).Name; }
        }
		
		protected override HTMLControl Build(object[] constructorValues)
		{
			if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            IViewFile file = constructorValues[0] as IViewFile;

            if (file == null)
                throw new InvalidCastException();

            return new HTMLViewFile(file);
		}		
	}	
}
