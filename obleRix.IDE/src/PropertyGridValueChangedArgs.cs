/*
 * Event data for a property grid edit: the object edited, the value before and after, and the
 * PropertyDescriptor for the property. All four are fixed in the constructor and exposed
 * read-only.
 */
using System;
using System.ComponentModel;

namespace PortalBuilder.IDE
{
   public class PropertyGridValueChangedArgs: EventArgs
    {
       object m_Instance = null;
       object m_OldValue = null;
       object m_NewValue = null;
       PropertyDescriptor m_PropertyDescriptor = null;
       public PropertyGridValueChangedArgs(object instance, object oldValue, object newValue, PropertyDescriptor pds)
       {
           m_Instance = instance;
           m_OldValue = oldValue;
           m_NewValue = newValue;
           m_PropertyDescriptor = pds;
       }

       ~PropertyGridValueChangedArgs()
       {
           m_Instance = null;
           m_OldValue = null;
           m_NewValue = null;
           m_PropertyDescriptor = null;
       }
       public object Instance
       {
           get { return m_Instance; }
       }
       public object OldValue
       {
           get { return m_OldValue; }
       }
       public object NewValue
       {
           get { return m_NewValue; }
       }
       public PropertyDescriptor PropertyDescriptor
       {
           get { return m_PropertyDescriptor; }
       }

       /// <summary>
       /// Read through the descriptor, so an instance built with a null descriptor throws
       /// NullReferenceException here.
       /// </summary>
       public string PropertyName
       {
           get { return m_PropertyDescriptor.Name; }
       }
    }
}
