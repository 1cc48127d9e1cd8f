/*
 * Assembly-level marker attribute; BildItems is an empty virtual hook for subclasses to override.
 */
using System;
using System.Reflection;

namespace PortalBuilder.Base
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class AddinAttribute : Attribute
    {
        public AddinAttribute() : base()
        {

        }
        public virtual void BildItems() 
        { 
        
        }
    }
}
