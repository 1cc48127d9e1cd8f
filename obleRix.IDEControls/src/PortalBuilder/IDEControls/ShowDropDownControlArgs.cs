/*
 * Raised by TextBoxDropDown when its "..." button is clicked. A handler that shows its own editor
 * through Host sets Handled, and the box then skips its default drop-down.
 */
using System;

namespace PortalBuilder.IDEControls
{
    public delegate void ShowDropDownControlDelegate(object sender, ShowDropDownControlArgs e);

    public class ShowDropDownControlArgs : EventArgs
    {
        private IDropDownControlHost m_Host = null;
        private bool m_Handled = false;

        public ShowDropDownControlArgs(IDropDownControlHost host)
        {
            m_Host = host;
        }

        /// <summary>
        /// The host that raised the event.
        /// </summary>
        public IDropDownControlHost Host
        {
            get { return m_Host; }
        }

        /// <summary>
        /// Set by a handler that has shown the drop-down itself.
        /// </summary>
        public bool Handled
        {
            get { return m_Handled; }
            set { m_Handled = value; }
        }
    }
}
