/*
 * Two property-grid drop-down editors let the user pick a column name from the data group bound to
 * the edited control, one offering only Boolean columns and the other only String, Int32, Float
 * and DateTime columns. EditValue reads the control's DataGroup name, fetches that group from the
 * portal model manager service, binds the filtered columns to a ListBox and shows it as a
 * drop-down. Picking an item closes the drop-down through the selection handler, which relies on
 * the editor service stored by EditValue.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using PortalBuilder.Model;

namespace PortalBuilder.Editors
{
    //Summary
    //  Show a dropdown list showing property names (icontrol)
    public class BoolDataGridColumnPropertyNameEditor : UITypeEditor
    {
        /// <summary>
        /// Kept as a field so listBox_SelectedValueChanged can close the drop-down; if a later call
        /// gets a null provider, the service stored by an earlier call is used.
        /// </summary>
        private System.Windows.Forms.Design.IWindowsFormsEditorService editorService = null;
        private System.Windows.Forms.ListBox listBox = null;
        private System.ComponentModel.ITypeDescriptorContext mContex = null;
        private IDataGroupCollection dataGroups = null;

        /// <summary>
        /// Returns value unchanged when there is no editor service, the instance is not an
        /// IDataBindControl, its DataGroup is null or empty, the group is not found, or nothing is
        /// selected.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            mContex = context;

            if (provider != null)
            {
                editorService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            }
            if (editorService != null)
            {
                listBox = new System.Windows.Forms.ListBox();
                PortalServices.IPortalModelManagerService pmodelmgr = (PortalServices.IPortalModelManagerService)PortalServices.oXPortalServices.Services.GetService(typeof(PortalServices.IPortalModelManagerService));
                string dgname = "";
                // The data group name comes from the control whose property is being edited.
                IDataBindControl dCtrl = context.Instance as IDataBindControl;
                if (dCtrl != null) dgname = dCtrl.DataGroup;
                if (dgname != null && dgname != string.Empty)
                {
                    Base.ServiceReturn<IDataGroup> sreturn = null;
                    sreturn = pmodelmgr.GetDataGroup(dgname);
                    IDataGroup dGroup = sreturn.Object;
                    if (dGroup != null)
                    {
                        // The columns are shown and valued by their Name property.
                        listBox.DisplayMember = "Name";
                        listBox.ValueMember = "Name";

                        List<IDGColumn> dgColumns = new List<IDGColumn>();

                        foreach (IDGColumn col in dGroup.DGColumns)
                        {
                            // The DataType text must match exactly, so only columns typed
                            // "Boolean" are offered.
                            if (col.DataType == "Boolean")
                            {
                                dgColumns.Add(col);
                            }
                        }

                        listBox.DataSource = dgColumns;
                        // The handler is attached only after DataSource is set, so a selection
                        // change raised by the binding itself does not close the drop-down.
                        listBox.SelectedValueChanged += new EventHandler(listBox_SelectedValueChanged);
                        // DropDownControl blocks until the drop-down closes, by a pick or by the
                        // user dismissing it.
                        editorService.DropDownControl(listBox);

                        // The result is the ToString() text of the selected IDGColumn, not
                        // SelectedValue.
                        if (listBox.SelectedItem != null) value = listBox.SelectedItem.ToString();
                    }

                }
                // A new ListBox is made per edit and disposed here, whether or not it was shown.
                listBox.Dispose();
            }
            return value;
        }

        /// <summary>
        /// Any selection change ends the edit at once, so one click picks the value.
        /// </summary>
        void listBox_SelectedValueChanged(object sender, EventArgs e)
        {
            editorService.CloseDropDown();
        }
        /// <summary>
        /// Makes the property grid show a drop-down arrow rather than a modal dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
    //Summary
    //  Show a dropdown list showing property names (icontrol)
    public class TextualDataGridColumnPropertyNameEditor : UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService editorService = null;
        private System.Windows.Forms.ListBox listBox = null;
        private System.ComponentModel.ITypeDescriptorContext mContex = null;
        private IDataGroupCollection dataGroups = null;

        /// <summary>
        /// Same flow as the Boolean editor; only the column filter differs.
        /// </summary>
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            mContex = context;

            if (provider != null)
            {
                editorService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            }
            if (editorService != null)
            {
                listBox = new System.Windows.Forms.ListBox();
                PortalServices.IPortalModelManagerService pmodelmgr = (PortalServices.IPortalModelManagerService)PortalServices.oXPortalServices.Services.GetService(typeof(PortalServices.IPortalModelManagerService));
                string dgname = "";
                IDataBindControl dCtrl = context.Instance as IDataBindControl;
                if (dCtrl != null) dgname = dCtrl.DataGroup;
                if (dgname != null && dgname != string.Empty)
                {
                    Base.ServiceReturn<IDataGroup> sreturn = null;
                    sreturn = pmodelmgr.GetDataGroup(dgname);
                    IDataGroup dGroup = sreturn.Object;
                    if (dGroup != null)
                    {
                        listBox.DisplayMember = "Name";
                        listBox.ValueMember = "Name";

                        List<IDGColumn> dgColumns = new List<IDGColumn>();

                        foreach (IDGColumn col in dGroup.DGColumns)
                        {
                            // A column is offered only when its DataType text is exactly one of
                            // these four names; any other type, such as "Boolean", is left out.
                            if (col.DataType == "String" || col.DataType == "Int32" || col.DataType== "Float" || col.DataType == "DateTime" )
                            {
                                dgColumns.Add(col);
                            }
                        }

                        listBox.DataSource = dgColumns;
                        listBox.SelectedValueChanged += new EventHandler(listBox_SelectedValueChanged);
                        editorService.DropDownControl(listBox);

                        if (listBox.SelectedItem != null) value = listBox.SelectedItem.ToString();
                    }

                }
                listBox.Dispose();
            }
            return value;
        }

        /// <summary>
        /// Closes the drop-down on any selection change, which lets EditValue read the choice.
        /// </summary>
        void listBox_SelectedValueChanged(object sender, EventArgs e)
        {
            editorService.CloseDropDown();
        }
        /// <summary>
        /// Requests drop-down style, matching the DropDownControl call in EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
}
