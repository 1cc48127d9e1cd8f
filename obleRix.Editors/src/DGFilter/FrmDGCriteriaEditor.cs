/*
 * Dialog that edits a select criteria over a data group's columns with ucDBCriteria. The rows
 * write into the DBCriteria they were given, so the caller hands in a clone and keeps it on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.Editors.DGFilter
{
    public class FrmDGCriteriaEditor : UserControl, IDialogContent
    {
        private IWorkspaceDialog m_WorkspaceDialog = null;
        private ucDBCriteria m_Criteria = null;

        public FrmDGCriteriaEditor(DBCriteria dbCriteria, IDataGroup dataGroup)
        {
            m_Criteria = new ucDBCriteria(dbCriteria, dataGroup);
            m_Criteria.Dock = DockStyle.Fill;
            Controls.Add(m_Criteria);
        }

        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get { return m_WorkspaceDialog; }
            set
            {
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null)
                    m_WorkspaceDialog.Title = cydeNex.Language.GetString("STR_SELECT_CRITERIA");
            }
        }

        public Size DialogSize
        {
            get { return new Size(640, 320); }
        }

        #endregion
    }
}
