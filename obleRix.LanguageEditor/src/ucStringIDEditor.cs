/*
 * Drop-down list of the portal's string IDs for a TextBoxDropDown; a click picks one and closes
 * the list.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.IDEControls;

namespace PortalBuilder.Editors
{
    /// <summary>
    /// Value and SelectedItem are the same state, so the host reads the picked ID straight from the
    /// list selection.
    /// </summary>
    public class ucStringIDEditor : ListBox, IDropDownControl
    {
        private IDropDownControlHost m_DropDownHost = null;

        /// <summary>
        /// The IDs are read once, here, so IDs added to the portal later appear only in a new
        /// instance.
        /// </summary>
        public ucStringIDEditor()
        {
            BorderStyle = BorderStyle.None;
            Items.AddRange(StringIDTypeConverter.StringIDs().ToArray());
            // Until a host is set, a click only selects and the list stays open.
            Click += delegate { if (m_DropDownHost != null) m_DropDownHost.CloseDropDown(); };
        }

        public IDropDownControlHost DropDownHost
        {
            get { return m_DropDownHost; }
            set { m_DropDownHost = value; }
        }

        public object Value
        {
            get { return SelectedItem; }
            set { SelectedItem = value; }
        }

        public bool AllowDropDownClose
        {
            // Both answers are always true, so the host may close the list whenever it needs to.
            get { return true; }
        }

        public bool AllowDropDownCloseFocusChange
        {
            get { return true; }
        }
    }
}
