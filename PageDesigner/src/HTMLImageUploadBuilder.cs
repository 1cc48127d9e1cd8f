/*
 * Builder for the model type named CImageUpload. Build wraps the first constructor value in an
 * HTMLImageUpload. It throws InvalidOperationException for a null or empty array and
 * InvalidCastException when that value is not a CImageUpload.
 */
using System;
using PortalBuilder.Model;

namespace PageDesigner
{	
	public class HTMLImageUploadBuilder: HTMLControlBuilder
	{

        protected override  string ModelType
        {
	        get { return "CImageUpload"; }
        }
		
		protected override HTMLControl Build(object[] constructorValues)
		{
			if (constructorValues == null || constructorValues.Length == 0)
                throw new InvalidOperationException();

            CImageUpload picture = constructorValues[0] as CImageUpload;

            if (picture == null)
                throw new InvalidCastException();

            return new HTMLImageUpload(picture);
		}		
	}	
}
