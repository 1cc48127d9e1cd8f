/*
 * Edits a control's select criteria in FrmDGCriteriaEditor over the columns of the control's data
 * group: DataGroup for SelectFilter, SourceDataGroup for the Source* properties. The dialog works
 * on a clone, which becomes the new value on OK.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using PortalBuilder.Base;
using PortalBuilder.Editors.DGFilter;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.Editors
{
    public class DBCriteriaEditor : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = null;
            if (provider != null)
                editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            IDataGroup dataGroup = DataGridColumnPropertyNameEditor.GetDataGroup(context);
            if (editorService == null || dataGroup == null)
                return value;

            DBCriteria dbCriteria = (value != null ? (value as DBCriteria).Clone() : new DBCriteria()) as DBCriteria;
            using (FrmDGCriteriaEditor dialog = new FrmDGCriteriaEditor(dbCriteria, dataGroup))
            {
                IWorkspaceDialog workspaceDialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
                if (editorService.ShowDialog(workspaceDialog as System.Windows.Forms.Form) == System.Windows.Forms.DialogResult.OK)
                    return dbCriteria;
            }
            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}
