/*
 * Assembly-level add-in that, when BildItems runs, points the property-editor factory at
 * FrmPropertyEditorHost, then registers builders with the shared IModelPropertyEditor factory, and
 * finally loads this assembly's menu commands. Each builder is a GenericModelPropertyEditorBuilder
 * whose first type argument is a model control and whose second is always ModelPropertyEditor, so
 * all of these control types get the same editor class.
 */
using System;

using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDEServices;
using PortalBuilder.PropertyEditors.LinkControl;

[assembly: PortalBuilder.PropertyEditors.Addin]

namespace PortalBuilder.PropertyEditors
{
    /// <summary>
    /// PortalBuilder Addin, assigned to the assembly that contains the Window form or controls.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        #region Constructor / Destructor



        /// <summary>
        /// Holds no state; AttributeUsage limits it to assemblies, and the assembly attribute above
        /// applies it to this one.
        /// </summary>
        public Addin()
        {
        }

        #endregion

        /// <summary>
        /// Runs the base items first, then this add-in's own registrations in the order written.
        /// </summary>
        public override void BildItems()
        {
            base.BildItems();

            // Replace the Factory default PropertyEditor Builder's Host Type with Window form wich 
            // contains the the other control's that for editing the  PortalBuilderModel properties.
            oXModelPropertyEditroFactory.ModelPropertyEditorHostType = typeof(FrmPropertyEditorHost);

         
            #region Register Model Editor Builder.

            // All twenty-one registrations go to the same static oXFactory<IModelPropertyEditor,
            // ModelPropertyEditorBuider>.Factory; supporting one more model control takes one more
            // AddBuilder line with that control as the first type argument.
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CButton, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CEditField, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<COptionField, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CSelectedBox, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CSelectedList, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CCheckBox, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CBindEditFiled, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CEditText, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CViewField, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CViewFile, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CViewImage, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CViewCheckBox, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CViewListBox, ModelPropertyEditor>());

            // These four follow the same pattern; the blank line above only groups them.
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CViewText, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CLabel, ModelPropertyEditor>());
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CImage, ModelPropertyEditor>());
            // Like every builder above, this one pairs its control type with ModelPropertyEditor.
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CLine, ModelPropertyEditor>());

            // Add link model property
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CLinkControl, ModelPropertyEditor>());

            // Add auxiliary editors.
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CFileUpload, ModelPropertyEditor>());
            // Registered right after CFileUpload, under the same auxiliary heading.
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CImageUpload, ModelPropertyEditor>());


            // Add Validators
            oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.AddBuilder(new GenericModelPropertyEditorBuilder<CMandatoryFileldValidator, ModelPropertyEditor>());


            #endregion

            // Add the menu commands of this assembly.
            IMenuService _menuService = (IMenuService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(IMenuService));
       
            // Menu commands are loaded last, after every editor builder is already in the factory.
            _menuService.AddMenuCommand(this.GetType().Assembly);


        }

    }
}
