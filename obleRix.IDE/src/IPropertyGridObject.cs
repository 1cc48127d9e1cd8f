/*
 * Source of objects for a property grid: GetObjects lists them, SelectedObject pairs with
 * SelectedGridObjectChanged, and PropertyGridValueChanged hands out a handler delegate rather than
 * declaring an event.
 */
using System.Collections;
using PortalBuilder.Base;

namespace PortalBuilder.IDE
{

    public delegate void PropertyGridValueEventHandler(object sender, PropertyGridValueChangedArgs e);

    public interface IPropertyGridObject
    {
        IEnumerable GetObjects();   
        object SelectedObject { get; set; }
        event System.EventHandler SelectedGridObjectChanged;

        PropertyGridValueEventHandler PropertyGridValueChanged{get;}
    }
    
}
