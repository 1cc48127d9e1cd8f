/*
 * Runs the property-grid editors of page designer controls without a property grid, so each editor
 * opens its list or dialog and the test picks a value in it. GridEntry stands in for the grid's
 * context and editor service, and hands whatever the editor shows to a callback. Edit returns the
 * edited value, and Offered returns the items a list shows. The tests cover the column, runtime
 * value, process, criteria and image pickers on a new portal.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PageDesigner;
using PortalBuilder.Base;
using PortalBuilder.Editors.DGFilter;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalManager;
using Xunit;
using static PortalBuilder.Tests.DataModel.DataModelDesignerTests;

namespace PortalBuilder.Tests.Pages
{
    public class EditorsTests
    {
        // Plays the property grid for one property: the editor named by its attribute string is
        // loaded and run, and what it shows is handed to pick.
        class GridEntry : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            readonly object m_Instance;
            readonly PropertyDescriptor m_Property;
            readonly Action<Control> m_Pick;
            public GridEntry(object instance, string property, Action<Control> pick)
            {
                m_Instance = instance;
                m_Property = TypeDescriptor.GetProperties(instance)[property];
                m_Pick = pick;
            }
            public object Edit()
            {
                UITypeEditor editor = (UITypeEditor)m_Property.GetEditor(typeof(UITypeEditor));
                // EditValue gets this object as both context and service provider, with the
                // current property value as the starting value.
                return editor.EditValue(this, this, m_Property.GetValue(m_Instance));
            }
            public IContainer Container => null;
            public object Instance => m_Instance;
            public PropertyDescriptor PropertyDescriptor => m_Property;
            public bool OnComponentChanging() => true;
            public void OnComponentChanged() { }
            /// <summary>
            /// Only the editor service is offered; a request for any other service gets null.
            /// </summary>
            public object GetService(Type serviceType) => serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            public void CloseDropDown() { }
            /// <summary>
            /// The control is handed to pick synchronously, so a drop-down editor continues only
            /// after pick has run.
            /// </summary>
            public void DropDownControl(Control control) => m_Pick(control);
            public DialogResult ShowDialog(Form dialog)
            {
                // The dialog is shown non-modally so its controls are created and its Load has run
                // before pick works on them. It is then hidden. The result is always OK, so the
                // editor applies whatever pick left in the dialog.
                dialog.Show();
                m_Pick(dialog);
                dialog.Hide();
                return DialogResult.OK;
            }
        }

        internal static object Edit(object instance, string property, Action<Control> pick) => new GridEntry(instance, property, pick).Edit();

        internal static string[] Offered(object instance, string property)
        {
            string[] items = null;
            Edit(instance, property, control =>
            {
                ListBox list = (ListBox)control;
                // A ListBox with no BindingContext does not bind its DataSource, so one is given
                // before the items are read through GetItemText.
                list.BindingContext = new BindingContext();
                items = list.Items.Cast<object>().Select(list.GetItemText).ToArray();
            });
            // Stays null if the editor never hands over a control.
            return items;
        }

        [Fact]
        public void ColumnRuntimeValueProcessAndCriteriaEditorsEditTheirControl()
        {
            IPortalManager manager = NewPortal();
            manager.AddDataGroup(Group("Orders", new DGColumn("Title", "String"), new DGColumn("Paid", "Boolean"), new DGColumn("Amount", "Int32")));

            // Column pickers offer the data group's columns that fit the control.
            HTMLCheckBox checkBox = new HTMLCheckBox(new CCheckBox { DataGroup = "Orders" });
            HTMLEditField editField = new HTMLEditField(new CEditField { DataGroup = "Orders" });
            // A check box is offered only the Boolean column. An edit field is offered the String
            // and Int32 columns, in the group's column order.
            Assert.Equal(new[] { "Paid" }, Offered(checkBox, "DataColumn"));
            Assert.Equal(new[] { "Title", "Amount" }, Offered(editField, "DataColumn"));

            // The runtime value picker returns the picked value.
            object runtimeValue = Edit(editField, "RuntimeValue", list => ((ListBox)list).SelectedIndex = 0);
            Assert.Equal(RuntimeDatabindValues.DefaultValues()[0], runtimeValue);

            // The process picker writes process, node and transition as they are checked.
            PortalProcess process = new PortalProcess { ProcessName = "Ordering" };
            ProcessNode node = new ProcessNode { Name = "Enter" };
            node.TransitionCollection.Add(new NodeTransition { Name = "Send" });
            process.Nodes.Add(node);
            ((PortalProcessCollection)manager.Portal.ProcessModel.ProcessCollection).Add(process);
            HTMLButton button = new HTMLButton(new CButton());
            Edit(button, "Process", form =>
            {
                foreach (string list in new[] { "listProcesses", "listNodes", "listTransitions" })
                    Field<ListView>(form, list).Items[0].Checked = true;
            });
            Assert.Equal(new[] { "Ordering", "Enter", "Send" }, new[] { button.Process, button.Node, button.Transition });
            // Opened again and closed without a change, the editor keeps all three.
            Edit(button, "Process", form => { });
            Assert.Equal(new[] { "Ordering", "Enter", "Send" }, new[] { button.Process, button.Node, button.Transition });

            // The criteria rows build the grid's select filter over its data group's columns.
            HTMLGridView grid = new HTMLGridView(new PortalGridView { DataGroup = "Orders" });
            Assert.Contains("Orders", Offered(grid, "DataGroup"));
            DBCriteria criteria = (DBCriteria)Edit(grid, "SelectFilter", dialog =>
            {
                ucDBCriteriaItem row = All<ucDBCriteriaItem>(dialog).Single();
                Field<ComboBox>(row, "cmbColumnName").SelectedItem = "Amount";
                Field<ComboBox>(row, "cmbValueOperator").SelectedItem = "=";
                Control value = Field<Control>(row, "txtValue");
                value.Text = "5";
                // OnValidating is called through reflection, as leaving the text box would call
                // it, so the typed value reaches the criteria row.
                PageDesignerTests.Invoke(value, "OnValidating", new CancelEventArgs());
            });
            // Column Amount, operator "=" and value 5 give the criteria string "Amount=5".
            Assert.Equal("Amount=5", criteria.GetCriteriaString().Trim());
        }

        [Fact]
        public void ImagePickerListsThePortalsPageImagesAndSetsTheChosenName()
        {
            IPortalManager manager = NewPortal();
            string folder = manager.PortalDirectory + "Images\\Pages\\";
            System.IO.Directory.CreateDirectory(folder);
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(4, 4))
            using (System.IO.Stream file = System.IO.File.Create(folder + "logo.png"))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            // A text file beside the image checks that files which are not images are left out of
            // the list.
            System.IO.File.WriteAllText(folder + "notes.txt", "not an image");

            HTMLImage image = new HTMLImage(new CImage());
            Edit(image, "ImagePath", form =>
            {
                ListBox images = All<ListBox>(form).Single();
                Assert.Equal(1, images.Items.Count);
                images.SelectedIndex = 0;
            });
            // Only the file name is stored, not the folder.
            Assert.Equal("logo.png", image.ImagePath);
        }
    }
}
