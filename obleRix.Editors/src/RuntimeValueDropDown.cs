/*
 * A list box shown as drop-down content that offers runtime data-binding values: the default
 * values, plus one "{Name.field}" entry per alias or column when the host's context instance is an
 * IDataViewGroup or IDataGroup. Assigning DropDownHost rebuilds the list from that host's Context,
 * so the context entries appear only after a host is set. Double-clicking or pressing Return with
 * an item selected asks the host to close the drop-down, and Value reads or writes the current
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using PortalBuilder.Model;
using PortalBuilder.IDEControls;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;

namespace PortalBuilder.PropertyEditors.Bind
{
    public partial class RuntimeValueDropDown : ListBox, IDropDownControl
    {
        #region Private members
        /// <summary>
        /// Assigned through DropDownHost; its Context feeds FillRuntimeValues and its CloseDropDown
        /// ends a selection.
        /// </summary>
        IDropDownControlHost m_DropDownHost = null;
        #endregion

        #region Constructor / Destructor

        public RuntimeValueDropDown()
        {
            InitializeComponent();

            // Only the default values are added here; the context entries need a host, which
            // FillRuntimeValues adds later.
            this.Items.AddRange(RuntimeDatabindValues.DefaultValues());
            this.MultiColumn = false;
            this.Dock = DockStyle.Fill;
            this.Size = new System.Drawing.Size(300, 300);
        }


        /// <summary>
        /// Destructor
        /// </summary>
        ~RuntimeValueDropDown()
        {

        }
        #endregion


        #region IDropDownControl Members

        public object Value
        {
            get
            {
                return SelectedItem;
            }
            set
            {
                SelectedItem = value;
            }
        }


        public IDropDownControlHost DropDownHost
        {
            get
            {
                return m_DropDownHost;
            }
            set
            {
                m_DropDownHost = value;
                // Assigning a host rebuilds the list at once, replacing whatever items were there
                // before.
                FillRuntimeValues();
            }
        }

        public bool AllowDropDownClose
        {
            get
            {
                // Always reports true; the setter discards the value it is given.
                return true;
            }
            set
            {
             
            }
        }

        public bool AllowDropDownCloseFocusChange
        {
            get
            {
                //For List Control it should be true;
                return true; 
            }
        }


        #endregion

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);

            // Closes only when an item is selected, so a double-click that selects nothing leaves
            // the drop-down open.
            if (SelectedItem != null)
                m_DropDownHost.CloseDropDown();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Only Return with a selection closes the drop-down; other keys keep the list box's
            // normal handling from the base call.
            if (e.KeyCode == Keys.Return)
            {
                if (SelectedItem != null)
                    m_DropDownHost.CloseDropDown();
            }
        }

        /// <summary>
        /// Fill the values.
        /// </summary>
        public void FillRuntimeValues()
        {
            // Clearing first keeps repeated host assignments from duplicating entries.
            Items.Clear();

            Items.AddRange(RuntimeDatabindValues.DefaultValues());

            if (DropDownHost.Context != null)
            {

                object instance = DropDownHost.Context.Instance;
                // IDataViewGroup is tested first, so an instance that implements both interfaces
                // gets alias entries and no column entries.
                if (instance is IDataViewGroup)
                {
                    IDataViewGroup dvGourp = instance as IDataViewGroup;

                    foreach (KeyValuePair<string, string> pair in dvGourp.Aliases)
                    {
                        // Uses the alias value, not its key; a group named Orders with alias value
                        // Total gives "{Orders.Total}".
                        this.Items.Add("{" + dvGourp.Name + "." + pair.Value + "}");
                    }
                }
                else if (instance is IDataGroup)
                {
                    IDataGroup dataGroup = instance as IDataGroup;

                    foreach (IDGColumn col in dataGroup.DGColumns)
                    {
                        // A column Id in a data group named Customers gives "{Customers.Id}".
                        this.Items.Add("{" + dataGroup.Name + "." + col.Name + "}");
                    }
                    
                }
            }
        }
    }
}
