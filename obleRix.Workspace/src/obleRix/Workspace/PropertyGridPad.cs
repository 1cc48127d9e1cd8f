/*
 * Dockable pad that shows one object in a property grid, with a drop-down above it listing every
 * object the current IPropertyGridObject source returns. Selection runs through the source. The
 * source's SelectedGridObjectChanged sets the grid and the list, and picking a list item writes
 * back to the source's SelectedObject. The grid follows that pick only when the source reports the
 * new selection. Edits made in the grid go first to the source's PropertyGridValueChanged delegate
 * and then to this pad's own subscribers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    /// <summary>
    /// The property grid pad: the objects of the active window in a list above the grid, the one
    /// chosen in the grid. A value changed in the grid is reported to the window that owns it.
    /// </summary>
    public class PropertyGridPad : UserControl, IPropertyGridPad
    {
        private ComboBox m_Objects;
        private PropertyGrid m_Grid;
        /// <summary>
        /// The current source. With null, the list is empty and the grid shows nothing.
        /// </summary>
        private IPropertyGridObject m_PropertyGridObject = null;
        private bool m_IsInitialize = false;
        private Bitmap m_Icon = null;

        public event EventHandler TitleChanged;
        public event EventHandler IconChanged;
        public event PropertyGridValueEventHandler PropertyGridValueChanged;

        public PropertyGridPad()
        {
            m_Grid = new PropertyGrid();
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.PropertyValueChanged += new PropertyValueChangedEventHandler(Grid_PropertyValueChanged);
            m_Objects = new ComboBox();
            m_Objects.Dock = DockStyle.Top;
            m_Objects.DropDownStyle = ComboBoxStyle.DropDownList;
            m_Objects.SelectedIndexChanged += new EventHandler(Objects_SelectedIndexChanged);
            // The grid is added before the list, so the Top-docked list takes its edge first and
            // the grid fills the space below it.
            Controls.Add(m_Grid);
            Controls.Add(m_Objects);
            Text = cydeNex.Language.GetString("STR_Properties");
            Dock = DockStyle.Fill;
        }

        public string PadName
        {
            get { return "PropertyGridPad"; }
        }

        public string Title
        {
            get { return Text; }
            set
            {
                Text = value;
                if (TitleChanged != null)
                    TitleChanged(this, EventArgs.Empty);
            }
        }

        public Bitmap Icon
        {
            get { return m_Icon; }
            set
            {
                m_Icon = value;
                if (IconChanged != null)
                    IconChanged(this, EventArgs.Empty);
            }
        }

        public Control Control
        {
            get { return this; }
        }

        public bool IsInitialize
        {
            get { return m_IsInitialize; }
        }

        public void Initialize()
        {
            // The constructor builds the whole pad, so this only records that the call was made.
            m_IsInitialize = true;
        }

        public void RedrawContent()
        {
            m_Grid.Refresh();
        }

        public object SelectedObject
        {
            get { return m_Grid.SelectedObject; }
            set
            {
                m_Grid.SelectedObject = value;
                // The list follows only when the object is one of its items. For null or an
                // unknown object, the grid changes but the list keeps its old selection.
                if (value != null && m_Objects.Items.Contains(value))
                    m_Objects.SelectedItem = value;
            }
        }

        /// <summary>
        /// The window whose objects the pad lists; its selection follows the window's.
        /// </summary>
        public IPropertyGridObject PropertyGridObject
        {
            get { return m_PropertyGridObject; }
            set
            {
                // A new delegate for the same method and instance compares equal, so this removes
                // the handler added below. Selection changes from the old source then stop
                // reaching this pad.
                if (m_PropertyGridObject != null)
                    m_PropertyGridObject.SelectedGridObjectChanged -= new EventHandler(GridObject_SelectedGridObjectChanged);
                m_PropertyGridObject = value;
                m_Objects.Items.Clear();
                if (m_PropertyGridObject == null)
                {
                    SelectedObject = null;
                    return;
                }
                IEnumerable objects = m_PropertyGridObject.GetObjects();
                if (objects != null)
                    foreach (object item in objects)
                        m_Objects.Items.Add(item);
                m_PropertyGridObject.SelectedGridObjectChanged += new EventHandler(GridObject_SelectedGridObjectChanged);
                SelectedObject = m_PropertyGridObject.SelectedObject;
            }
        }

        private void GridObject_SelectedGridObjectChanged(object sender, EventArgs e)
        {
            SelectedObject = m_PropertyGridObject.SelectedObject;
        }

        private void Objects_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This comparison breaks the loop. When the SelectedObject setter moves the list to
            // the grid's object, the raised index change is not echoed back to the source.
            if (m_PropertyGridObject != null && m_Objects.SelectedItem != m_Grid.SelectedObject)
                m_PropertyGridObject.SelectedObject = m_Objects.SelectedItem;
        }

        private void Grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The args are built once from the selected object, the old value, the new value and
            // the property descriptor, so both receivers below get the same instance.
            PropertyGridValueChangedArgs args = new PropertyGridValueChangedArgs(m_Grid.SelectedObject, e.OldValue,
                e.ChangedItem.Value, e.ChangedItem.PropertyDescriptor);
            if (m_PropertyGridObject != null && m_PropertyGridObject.PropertyGridValueChanged != null)
                m_PropertyGridObject.PropertyGridValueChanged(this, args);
            if (PropertyGridValueChanged != null)
                PropertyGridValueChanged(this, args);
        }
    }
}
