/*
 * Property grid pad contract: SelectedObject, an IPropertyGridObject source, and a
 * PropertyGridValueChanged event.
 */
using System.Windows.Forms;


namespace PortalBuilder.IDE
{
    public interface IPropertyGridPad: IPadContent
    {
        event PropertyGridValueEventHandler PropertyGridValueChanged;
        object SelectedObject {get;set;}
        IPropertyGridObject PropertyGridObject {get;set;}
    }
}
