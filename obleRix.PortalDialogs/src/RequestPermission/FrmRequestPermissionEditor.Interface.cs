/*
 * Provides the dialog-host side of the request permission editor and the builder that creates it.
 * Assigning WorkspaceDialog hooks its closing event and sets the title and description. Assigning
 * RequestPermissions2 snapshots the current permission items and places a grid over the live
 * model. When the dialog closes, the handler either restores the snapshot or marks the portal
 * dirty, so RequestPermissions2 must be set before the dialog can close.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using PortalBuilder.PortalServices;
using System.ComponentModel;

namespace PortalBuilder.PortalDialogs.RequestPermission
{
    using static PortalBuilder.IDE.cydeNex;
    public partial class FrmRequestPermissionEditor
    {
        #region Interface

        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // The handler is moved from the old dialog to the new one, so only the current
                // host's closing event reaches this control.
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(WorkspaceDialog_WorkspaceDialogClosing);

                m_WorkspaceDialog = value;

                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(WorkspaceDialog_WorkspaceDialogClosing);

                OnWorkspaceDialogChanged();
            }
        }

        public Size DialogSize
        {
            get
            {
                // A fixed size reported to the host, independent of the size set in the layout
                // code.
                return new Size(387, 273);
            }
        }

        #endregion

        #region IRequestPermissionDialog Members

        public PortalBuilder.Model.IRequestPermissions2 RequestPermissions2
        {
            get
            {
                return m_RequestPermission;
            }
            set
            {
                // The value must not be null, and each of its items must implement ICloneable,
                // because the loop clones them without checks. The clones form the snapshot that
                // Cancel restores, while the grid receives the original model and edits its items
                // in place.
                m_RequestPermission = value;
                // Clone permissionitems
                m_PermissionItems = new List<IRequestPermissionItem>();
                foreach (IRequestPermissionItem PermissionItem in m_RequestPermission.PermissionItems)
                    m_PermissionItems.Add((PermissionItem as ICloneable).Clone() as IRequestPermissionItem);
                // New
                m_PermissionGrid = new RequestPermissionGrid(m_RequestPermission);
                m_PermissionGrid.Dock = System.Windows.Forms.DockStyle.Fill;
                pnlTop.Controls.Add(m_PermissionGrid);
                
          
            }
        }

       #endregion

        #endregion
        
        #region Events


        /// <summary>
        /// On Cancel the model's items are replaced with the snapshot taken at assignment time. The
        /// grid edits RequestPermissions2 directly, so any other button leaves those edits in place
        /// and only marks the portal dirty.
        /// </summary>
        void WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            if (e.Button == WorkspaceDialogButtons.Cancel)
            {
                // Clear followed by AddRange puts the clone objects themselves into the model, so
                // after Cancel it holds different instances from those the dialog opened with.
                m_RequestPermission.PermissionItems.Clear();
                m_RequestPermission.PermissionItems.AddRange(m_PermissionItems);
                
            }
            else
            {
                oXPortalManager.Manager.IsDirty = true;
            }
        }
        #endregion

        #region Private Methods

        private void OnWorkspaceDialogChanged()
        {
            if (m_WorkspaceDialog != null)
            {
                m_WorkspaceDialog.Title = Language.GetString("STR_ROLES");
                m_WorkspaceDialog.Description = Language.GetString("STR_SELECT_ROLES");
            }
        }
        #endregion

    }

    /// <summary>
    /// Both Build overloads create a fresh editor and ignore any constructor values; Type reports
    /// the interface name "IRequestPermissionDialog".
    /// </summary>
    public class DialogRequestPermissionBuilder : IDEDialogBuilder
    {
        #region Constructor
        
        public DialogRequestPermissionBuilder()
        { }

        #endregion

        #region Override

        public override IDialogContent Build()
        {
            return new FrmRequestPermissionEditor();
        }

        public override IDialogContent Build(object[] constructorValues)
        {
            return new FrmRequestPermissionEditor();
        }

        public override string Type
        {
            get
            {
                return typeof(IRequestPermissionDialog).Name;
            }
        }

        #endregion
    }    
}
