/*
 * Builds a roles-by-permissions checkbox grid over one IRequestPermissions2 target. The grid
 * constructor loads permissions from the "tblPermission" data group and roles from "tblRole", then
 * adds one name column, one PermissionColumn per shown permission, and one RoleDataGridViewRow per
 * role. Columns are added before rows, so every row gets a cell for each column. The cells keep no
 * values of their own: each PermissionColumnCell reads its permission and target from its owning
 * PermissionColumn and its role from its owning row. Reading or setting a cell looks up or changes
 * the role lists in the target's PermissionItems, which every column of the grid shares.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;
using System.Drawing.Design;
using System.Collections.Generic;

namespace PortalBuilder.PortalDialogs.RequestPermission
{
    using static PortalBuilder.IDE.cydeNex;
    /// <summary>
    /// Role-by-permission checkbox grid. Every checkbox change is written straight into the
    /// IRequestPermissions2 passed to the constructor.
    /// </summary>
    public class RequestPermissionGrid : DataGridView
    {
        #region Variables

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Only applies the designer settings and adds no columns or rows; the other constructor
        /// chains here first.
        /// </summary>
        public RequestPermissionGrid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Because InitializeComponent runs first through this(), AllowUserToAddRows is already
        /// false when BildGrid adds rows, so no placeholder row is present.
        /// </summary>
        public RequestPermissionGrid(IRequestPermissions2 requestPermission)
            : this ()
        {
            BildGrid(requestPermission);
        }

        #endregion

        #region Destructor

        ~RequestPermissionGrid()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Permission 1000 always gets a column. Every other permission gets one only when the
        /// target is an IDataGroup, so a plain request shows a single permission column.
        /// </summary>
        private void BildGrid(IRequestPermissions2 requestPermission)
        {
            Columns.Add(new RoleNameColumn());
            List<IPermission> Perms = FillPermissions();
            // Example: three loaded permissions, one of them Access, give an IDataGroup target
            // four columns (the name column plus three) and any other target two. Each Access row
            // in the table adds its own column, and column order follows the order of the table
            // rows.
            foreach (IPermission Perm in Perms)
                if (requestPermission is IDataGroup && Perm.PermissionID != (int)PortalPermissionsEnum.Access)
                    Columns.Add(new PermissionColumn(Perm, requestPermission));
                else if (Perm.PermissionID == (int)PortalPermissionsEnum.Access)
                    Columns.Add(new PermissionColumn(Perm, requestPermission));
                            
            // Roles are read only after the columns exist; a failed role lookup throws out of the
            // constructor with the columns already added.
            List<IRole> roles = FillRoles();
            // i counts only RoleDataGridViewRow rows. With roles A, B and C, rows 0, 1 and 2 get
            // A, B and C.
            int i = 0;

            foreach (IRole role in roles)
            {
                RoleDataGridViewRow RFDGVRow = new RoleDataGridViewRow(role);
                Rows.Add(RFDGVRow);
            }

            // Rows are paired with roles by position, so this relies on AllowUserToAddRows being
            // false and on every row being a RoleDataGridViewRow.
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
        /// Loads every "tblPermission" row. Name and Description are cast to string, so a DBNull
        /// value throws, while ID goes through Convert.ToInt32 and accepts any numeric type.
        /// </summary>
        private List<IPermission> FillPermissions()
        {
            IPortalModelManagerService PortalModel = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            IDataGroup DG = null;
            ServiceReturn<IDataGroup> ret = PortalModel.GetDataGroup("tblPermission");
            List<IPermission> perms = new List<IPermission>();
            // A failed lookup rethrows the service's exception rather than returning a partial or
            // empty list, so grid construction stops there.
            if (ret.Sucess)
            {
                DG = ret.Object;

                foreach (IDGRow row in DG.Rows)
                {
                    IDGRowItem Name = row.Item("Name");
                    IDGRowItem Description = row.Item("Description");
                    IDGRowItem ID = row.Item("ID");
                    IPermission Perm = new Permission();
                    Perm.Description = (string)Description.Value;
                    Perm.Name = (string)Name.Value;
                    Perm.PermissionID = Convert.ToInt32(ID.Value);
                    perms.Add(Perm);
                }
            }
            else
            {
                throw ret.Exception;
            }
            return perms;
        }

        /// <summary>
        /// Name and Description go through ToString, so any non-null value is accepted. ID is cast
        /// straight to int, so it has to be stored as a boxed int, and Enabled goes through
        /// Convert.ToBoolean.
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
                throw ret.Exception;
            }

            return roles;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Cancels data errors so that no exception or dialog comes from this grid.
        /// </summary>
        protected override void OnDataError(bool displayErrorDialogIfNoHandler,
            DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;
            e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer Generated Code

        /// <summary>
        /// These settings are in place before BildGrid runs. Cell and row error icons are hidden,
        /// in line with OnDataError cancelling data errors.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // RequestPermissionGrid
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.RowHeadersVisible = false;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ShowCellErrors = false;
            this.ShowEditingIcon = false;
            this.ShowRowErrors = false;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }

    /// <summary>
    /// Read-only text column whose cells draw each role's name from the owning row instead of from
    /// a stored value.
    /// </summary>
    public class RoleNameColumn : DataGridViewColumn
    {
        public RoleNameColumn()
            : base(new RoleNameCell())
        {
            this.ReadOnly = true; 
            HeaderText = Language.GetString("STR_ROLES");
        }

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
                    // A negative index marks a shared row, which has no single role.
                    if (this.OwningRow.Index < 0)
                        return null;
                    else
                        return (this.OwningRow as RoleDataGridViewRow).Role;
                }
            }

            /// <summary>
            /// The value argument is ignored; the name is read from the role each time the cell is
            /// formatted.
            /// </summary>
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

    /// <summary>
    /// Column bound to a single permission and to the target whose items its cells read and change.
    /// </summary>
    public class PermissionColumn : DataGridViewColumn
    {
        #region Variables

        /// <summary>
        /// Both fields are set only by the two-argument constructor. All columns of one grid hold
        /// the same target, so their cells edit one shared PermissionItems list.
        /// </summary>
        private IPermission m_Permission = null;
        private IRequestPermissions2 m_RequestPermission = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves permission and target null; PermissionItem then returns null and SetValue skips
        /// the model update.
        /// </summary>
        public PermissionColumn()
            : base(new PermissionColumnCell())
        {
        }

        public PermissionColumn(IPermission permission, IRequestPermissions2 reguestPermission)
            : base(new PermissionColumnCell())
        {
            m_Permission = permission;
            HeaderText = m_Permission.Name;
            m_RequestPermission = reguestPermission;
            Width = 50;
        }

        #endregion

        #region Destructor

        ~PermissionColumn()
        {
            m_Permission = null;
            m_RequestPermission = null;
        }

        #endregion

        #region Properties

        public IPermission Permission
        {
            get
            {
                return m_Permission;
            }
        }

        public IRequestPermissions2 RequestPermission
        {
            get
            {
                return m_RequestPermission;
            }
        }
        #endregion
    }

    /// <summary>
    /// Checkbox cell with no state of its own: the permission and target come from the owning
    /// PermissionColumn and the role from the owning RoleDataGridViewRow, read again on every
    /// access.
    /// </summary>
    public class PermissionColumnCell : DataGridViewCheckBoxCell
    {
        public PermissionColumnCell()
            : base()
        {
        }

        #region Properties

        public IPermission Permission
        {
            get
            {
                return ((OwningColumn as PermissionColumn).Permission);
            }
        }

        public IRequestPermissions2 RequestPermission
        {
            get
            {
                return ((OwningColumn as PermissionColumn).RequestPermission);
            }
        }

        public IRole Role
        {
            get
            {
                if (OwningRow.Index < 0)
                    return null;
                else
                    return (OwningRow as RoleDataGridViewRow).Role;
            }
        }

        /// <summary>
        /// Looks up the target's first item whose PermissionID matches this column; null if there
        /// is none.
        /// </summary>
        public IRequestPermissionItem PermissionItem
        {
            get
            {
                // The item list is scanned on every access, so an item added by SetValue is found
                // on the next read. Example: with items for IDs 1000 and 2, the column for
                // permission 2 returns the second item.
                if (RequestPermission != null && Permission != null)
                {
                    foreach (IRequestPermissionItem requestPermission in this.RequestPermission.PermissionItems)
                        if (requestPermission.PermissionID == Permission.PermissionID)
                            return requestPermission;
                }
                return null;
            }
        }

        #endregion

        #region Protected Methodes

        /// <summary>
        /// The value is cast to bool without a check, so a null value throws. Checking adds the
        /// role ID to the matching item, creating that item if it is missing; Roles.Add is called
        /// even when the ID is already present. Unchecking removes the ID but keeps the item, even
        /// when it is left empty.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            bool val = (bool)value;
            if (RequestPermission != null && Role != null && Permission != null)
            {
                if (val)
                {
                    if (PermissionItem != null)
                    {
                        PermissionItem.Roles.Add(Role.ID);

                    }
                    else
                    {
                        // The new item goes into the target's own list, so later GetValue calls
                        // for any role in this column find it through PermissionItem.
                        IRequestPermissionItem PermissionItem = new CRequestPermissionItem();
                        PermissionItem.PermissionID = Permission.PermissionID;
                        PermissionItem.Roles.Add(Role.ID);
                        RequestPermission.PermissionItems.Add(PermissionItem);

                    }
                }
                else
                {
                    if (PermissionItem != null)
                    {
                        if (PermissionItem.Roles.Contains(Role.ID))
                            PermissionItem.Roles.Remove(Role.ID);
                    }
                }
            }

            // The base value is stored as well; GetValue falls back to it only while the column's
            // permission has no item.
            return base.SetValue(rowIndex, value);
        }

        /// <summary>
        /// Checked when the column's item lists this role. With no item for the permission, the
        /// cell's own stored value is shown instead.
        /// </summary>
        protected override object GetValue(int rowIndex)
        {
            // Example: an item for this column's permission holding roles {1, 3} shows role 3's
            // row checked and role 2's row unchecked.
            if (PermissionItem != null)
            {
                if (PermissionItem.Roles.Contains(Role.ID))
                    return true;
                else
                    return false;
            }
            else
                return base.GetValue(rowIndex);
        }

        #endregion
    }

    /// <summary>
    /// Row that carries the role it stands for, so cells in any column reach it through OwningRow.
    /// </summary>
    public class RoleDataGridViewRow : DataGridViewRow
    {
        #region Variables

        private IRole m_Role = null;

        #endregion

        #region Constructors

        public RoleDataGridViewRow()
        {
        }

        /// <summary>
        /// BildGrid sets Role again by position after the rows are added.
        /// </summary>
        public RoleDataGridViewRow(IRole role)
        {
            m_Role = role;
        }

        #endregion

        #region Destructor

        ~RoleDataGridViewRow()
        {
            m_Role = null;
        }

        #endregion

        #region Properties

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

        #endregion

    }
}
