/*
 * What shows a drop-down control: TextBoxDropDown, or DefaultDropDownHost inside a type editor.
 * The control reads the edited object through Context and closes itself through CloseDropDown.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace PortalBuilder.IDEControls
{
    public interface IDropDownControlHost
    {
        /// <summary>
        /// The object and property being edited.
        /// </summary>
        ITypeDescriptorContext Context { get; }

        void CloseDropDown();

        DialogResult ShowDialog(Form dialog);
    }
}
