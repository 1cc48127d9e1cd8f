/*
 * Supplies a drop-down property editor: EditValue asks the host for the forms editor service,
 * shows a new RuntimeValueDropDown through it and waits there until the list closes, then returns
 * the selected string as the property's new value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using PortalBuilder.IDEControls;
using PortalBuilder.PropertyEditors.Bind;

namespace PortalBuilder.Editors
{
	public class RuntimeValuePropertyEditor : UITypeEditor
	{
		private RuntimeValueDropDown	lbRuntimeValues;
		/// <summary>
		/// Kept in a field so the double-click handler can close the drop-down that EditValue
		/// opened.
		/// </summary>
		private	IWindowsFormsEditorService editorService = null;
		private	ITypeDescriptorContext		mContex = null;

		public RuntimeValuePropertyEditor () : base()
		{
		}

		~RuntimeValuePropertyEditor()
		{
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider  provider, object value)
		{
			mContex = context;

			// access the editor service
			if(provider != null) 
				editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService; 
			// Without the service (no provider, or one lacking it), the base editor returns the
			// old value unchanged.
			if (editorService != null)
			{
				// create the drag drop control
				this.lbRuntimeValues = new RuntimeValueDropDown();
				DefaultDropDownHost ddh = new DefaultDropDownHost(context, editorService);
				lbRuntimeValues.DropDownHost = ddh;

				// hook into the double click so the dropdown closes
				// when the double click happened.
				lbRuntimeValues.DoubleClick += new EventHandler(lbRuntimeValues_DoubleClick);

				// display the drop down control
				editorService.DropDownControl(this.lbRuntimeValues);
				// Runs only after the list has closed; with no selection the old value is replaced
				// by an empty string, and items must be strings for the cast to succeed.
				string selectedValue = (lbRuntimeValues.SelectedItem !=null? (string)lbRuntimeValues.SelectedItem: string.Empty);

				lbRuntimeValues.DoubleClick -= new EventHandler(lbRuntimeValues_DoubleClick);
				lbRuntimeValues.Dispose();
				lbRuntimeValues = null;
				return selectedValue;
			}
			return base.EditValue (context, provider, value);
		}

		private void lbRuntimeValues_DoubleClick(object sender, EventArgs e)
		{
			// A double-click while nothing is selected leaves the list open.
			if (lbRuntimeValues.SelectedItem != null)
				this.editorService.CloseDropDown();
		}
	

		/// <summary>
		/// The DropDown style makes the property grid show an arrow button that opens EditValue.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override bool IsDropDownResizable
		{
			get
			{ 
				return true;
			}
		}
	}
}
