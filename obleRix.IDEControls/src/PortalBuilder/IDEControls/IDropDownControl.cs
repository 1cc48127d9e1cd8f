/*
 * A control shown in the drop-down of a TextBoxDropDown. The host hands it the current value
 * before showing it, asks it whether the drop-down may close, and reads Value back on close.
 */
namespace PortalBuilder.IDEControls
{
    public interface IDropDownControl
    {
        /// <summary>
        /// The host showing this control; the control closes the drop-down through it.
        /// </summary>
        IDropDownControlHost DropDownHost { get; set; }

        /// <summary>
        /// The value picked in the control.
        /// </summary>
        object Value { get; set; }

        /// <summary>
        /// Whether the drop-down may close now.
        /// </summary>
        bool AllowDropDownClose { get; }

        /// <summary>
        /// Whether the drop-down may close when the application loses focus.
        /// </summary>
        bool AllowDropDownCloseFocusChange { get; }
    }
}
