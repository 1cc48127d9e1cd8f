/*
 * Shows each role from the tblRole data group in a two-column grid and lets the user choose a
 * startup page for it. RoleStartupPageGrid loads the roles through the portal model service when
 * it is constructed and wraps each one in a RoleDataGridViewRow; both cell types read the role
 * from their owning row. The page cell keeps no value of its own: GetValue reads the portal's
 * RoleStartupPage dictionary by role ID, and SetValue looks the page up by name and passes it to
 * the portal manager, so a choice takes effect as soon as the grid commits it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;
using PortalBuilder.Base;

namespace PortalBuilder.PortalDialogs.RoleStartupPage
{
    using static PortalBuilder.IDE.cydeNex;
    public partial class FrmRoleStartupPage : UserControl, IRoleStartupPageDialog
    {
        #region Constructor
        public FrmRoleStartupPage()
        {
            // InitializeComponent is empty, so the grid is built here; because its constructor
            // queries the portal model, a failed tblRole lookup throws out of this constructor.
            InitializeComponent();
            m_Grid = new RoleStartupPageGrid();
            this.Controls.Add(m_Grid);
        }

        #endregion

        #region Destructor

        ~FrmRoleStartupPage()
        {
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void OnWorkspaceDialogChanged()
        {
            // Runs every time WorkspaceDialog is assigned; a null host is skipped.
            if (WorkspaceDialog != null)
            {
                WorkspaceDialog.Title = Language.GetString("STR_STARTUP_PAGE");
                WorkspaceDialog.Description = Language.GetString("STR_SELECT_STARTUP_PAGE_FOR_ROLE");
            }
        }

        #endregion

        #region Controls

        /// <summary>
        /// Users cannot add or delete rows or reorder columns, so the rows always match the loaded
        /// roles one to one.
        /// </summary>
        public class RoleStartupPageGrid : DataGridView
        {
            public RoleStartupPageGrid()
            {
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                AllowUserToOrderColumns = false;
                RowHeadersVisible = false;
                
                this.Dock = DockStyle.Fill;
                
                BildGrid();
            }

            private void BildGrid()
            {
                // The role name column comes first and the page column second.
                Columns.Add(new RoleNameColumn());
                Columns.Add(new RoleStartupPageColumn());
                 

                List<IRole> roles = FillRoles();
                int i = 0;

                foreach (IRole role in roles)
                {
                    RoleDataGridViewRow newDGVRow = new RoleDataGridViewRow(role);
                    Rows.Add(newDGVRow);
                }

                // Second pass pairs rows and roles by position: the k-th RoleDataGridViewRow in
                // Rows gets roles[k]; it relies on the rows still being in insertion order, which
                // holds here because nothing has sorted the grid yet.
                foreach (DataGridViewRow row in Rows)
                {                    
                    if (row is RoleDataGridViewRow)
                    {
                        (row as RoleDataGridViewRow).Role = roles[i];
                        i++;
                    }
                }
            }

            /// <summary>
            /// Reads the Name, Description, Enabled and ID columns of every tblRole row into new
            /// Role objects; an empty table gives an empty list and a grid with no rows. ID is
            /// unboxed with a direct cast, so the stored value must be an int.
            /// </summary>
            private List<IRole> FillRoles()
            {
                List<IRole> roles = new List<IRole>();

                IPortalModelManagerService PortalModel = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
                IDataGroup DG = null;
                ServiceReturn<IDataGroup> ret = PortalModel.GetDataGroup("tblRole");
                if (ret.Sucess)
                {
                    DG = ret.Object;
                    foreach (IDGRow row in DG.Rows)
                    {
                        IDGRowItem name = row.Item("Name");
                        IDGRowItem description = row.Item("Description");
                        IDGRowItem enabled = row.Item("Enabled");
                        IDGRowItem id = row.Item("ID");

                        IRole role = new Role();
                        role.Active = Convert.ToBoolean(enabled.Value);
                        role.Description = description.Value.ToString();
                        role.ID = (int)id.Value;
                        role.Name = name.Value.ToString();
                       
                        roles.Add(role);
                    }
                }
                else
                {
                    // A failed lookup rethrows the service's exception instead of returning a
                    // partial list.
                    throw ret.Exception;
                }

                return roles;
            }

            /// <summary>
            /// Swallows every grid data error: nothing is thrown, and because the base method is
            /// not called, no default error dialog appears.
            /// </summary>
            protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
            {
                e.ThrowException = false;
            }

        }

        /// <summary>
        /// Column whose template cell is the page combo box, with a localized header and a width of
        /// 150.
        /// </summary>
        public class RoleStartupPageColumn : DataGridViewColumn
        {

            public RoleStartupPageColumn()
                : base(new RoleStartupPageColumnCell())
            {
                HeaderText = Language.GetString("STR_Page");
                Width = 150;
            }

        }

        /// <summary>
        /// Combo box cell whose list always comes from the portal's Pages, displayed by PageName,
        /// whatever DataSource or DisplayMember is set to.
        /// </summary>
        public class RoleStartupPageColumnCell : DataGridViewComboBoxCell
        {
            public RoleStartupPageColumnCell()
                : base()
            {
               
            }

            public IRole Role
            {
                get
                {
                    // A shared row reports Index -1, so the role is only available once the grid
                    // has unshared the row.
                    if (this.OwningRow.Index < 0)
                        return null;
                    else
                        return (this.OwningRow as RoleDataGridViewRow).Role;
                }
            }

            public Dictionary<int,PortalPage> RoleStartupPage
            {
                get
                {
                    return oXPortalManager.Manager.Portal.PageControlModel.RoleStartupPage;
                }
            }

            public override object DataSource
            {
                get
                {
                    return oXPortalManager.Manager.Portal.PageControlModel.Pages;
                }
                set
                {
                    base.DataSource = value;
                }
            }

            public override string DisplayMember
            {
                get
                {
                    return "PageName";
                }
                set
                {
                    base.DisplayMember = value;
                }
            }

            public override DataGridViewComboBoxCell.ObjectCollection Items
            {
                get
                {
                    return base.Items;
                }
            }

            /// <summary>
            /// For a row with a role, the value comes from the portal dictionary: with role ID 3
            /// mapped to a page, the cell shows that page; with no entry it returns null and the
            /// cell is empty.
            /// </summary>
            protected override object GetValue(int rowIndex)
            {
                if (Role != null)
                {
                    if (RoleStartupPage.ContainsKey(Role.ID))
                        return RoleStartupPage[Role.ID];
                    else
                        return null;
                }
                else
                    return base.GetValue(rowIndex);
            }
          
            /// <summary>
            /// The value is turned into a string and matched against PageName, taking the first
            /// page that matches; a null value or a name that matches nothing sends a null page. It
            /// always returns true and never writes to the grid's own storage.
            /// </summary>
            protected override bool SetValue(int rowIndex, object value)
            {
                PortalPage page = null;
                if (value != null)
                {
                    string PageName = value.ToString();
                    
                    foreach (IPortalPage p in oXPortalManager.Manager.Portal.PageControlModel.Pages)
                    {
                        if (p.PageName == PageName)
                        {
                            page = (PortalPage)p;
                            break;
                        }
                    }
                }

                oXPortalManager.Manager.SetRoleStartupPage(page, Role.ID);

                
                return true;
            }

            public override Type ValueType
            {
                get
                {
                    return typeof(PortalPage);
                }
            }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                PortalPage page = null;

                // Only the dictionary entry for the row's role is used; the value argument is
                // ignored unless no page is found.
                RoleStartupPage.TryGetValue(Role.ID, out page);

                if (page != null)
                    return page.PageName;
                else
                    return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }

            protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
            {
                base.OnKeyDown(e, rowIndex);

                // Delete sends a null value through SetValue, so the manager receives a null page
                // for this role.
                if (e.KeyCode == Keys.Delete)
                {
                    SetValue(rowIndex, null);
                }
            }
        }

        /// <summary>
        /// Row that carries the role both cells read through OwningRow; rows created with the
        /// parameterless constructor have no role until Role is set.
        /// </summary>
        public class RoleDataGridViewRow : DataGridViewRow
        {
            private IRole m_Role = null;

            public RoleDataGridViewRow()
            { }

            public RoleDataGridViewRow(IRole role)
            {
                m_Role = role;
            }

            ~RoleDataGridViewRow()
            {
                m_Role = null;
            }

            public IRole Role
            {
                get
                {
                    return m_Role;
                }

                set
                {
                    m_Role = value;
                }
            }
        }

        public class RoleNameColumn : DataGridViewColumn
        {
            public RoleNameColumn()
                : base(new RoleNameCell())
            {
                this.ReadOnly = true; 
                HeaderText = Language.GetString("STR_Role");
                Width = 150;
            }

            /// <summary>
            /// Read-only text cell that shows the role's name; when no role can be reached, it
            /// shows the fixed placeholder string instead.
            /// </summary>
            public class RoleNameCell : DataGridViewTextBoxCell
            {
                public RoleNameCell()
                    : base()
                {

                }

                public IRole Role
                {
                    get
                    {
                        if (this.OwningRow.Index < 0)
                            return null;
                        else
                            return (this.OwningRow as RoleDataGridViewRow).Role;
                    }
                }

                protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                {
                    if (Role != null)
                        return Role.Name;
                    else
                        return "NESTO";
                }

                public override Type FormattedValueType
                {
                    get
                    {
                        return typeof(string);
                    }
                }


            }

        }

        #endregion
    }
}
