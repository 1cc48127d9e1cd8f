/*
 * Builder that maps the model type name CFileUpload to HTMLFileUpload.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    public class HTMLFileUploadBuilder : HTMLControlBuilder
    {
        protected override String ModelType
        {
            get
            {
                return "CFileUpload";
            }
        }

        protected override HTMLControl Build(params Object[] constructorValues)
        {
            // Only the first argument is used and it must be a CFileUpload: no arguments gives
            // InvalidOperationException, and another type gives InvalidCastException.
            if (constructorValues == null || constructorValues.Length <= 0)
                throw new InvalidOperationException();

            CFileUpload fileUpload = constructorValues[0] as CFileUpload;

            if (fileUpload == null)
                throw new InvalidCastException();

            return new HTMLFileUpload(fileUpload);
        }
    }
}
