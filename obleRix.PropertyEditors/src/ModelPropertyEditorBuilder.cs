/*
 * Creates property editors for one model type each: Type reports the model class's name and Build
 * creates the editor class by reflection. The two subclasses pair buttons and edit fields with the
 * shared ModelPropertyEditor.
 */
using System;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.PropertyEditors
{
    public class GenericModelPropertyEditorBuilder<TModel, TModelPropertyEdiotr > : ModelPropertyEditorBuider
        where TModelPropertyEdiotr  : IModelPropertyEditor
    {
        public GenericModelPropertyEditorBuilder()
        {
        }

        public override IModelPropertyEditor Build()
        {

            // This overload always throws, so callers must pass constructor values to the other
            // one.
            throw new InvalidOperationException();
        }
        public override IModelPropertyEditor Build(object[] constructorValues)
        {
            IBaseModel model = constructorValues[0] as IBaseModel;
            IModelDesigner designer = constructorValues[1] as IModelDesigner;

            // Activator picks the editor constructor that matches the array's argument types, such
            // as a model and a designer.
            return Activator.CreateInstance(typeof(TModelPropertyEdiotr), constructorValues) as IModelPropertyEditor;
        }

        public override string Type
        {
            // The simple class name, for example "CButton" for the button builder.
            get { return typeof(TModel).Name; }
        }
    }

    public class ButtonPropertyEditorBuilder :
        GenericModelPropertyEditorBuilder<CButton, ModelPropertyEditor>
    {
        public ButtonPropertyEditorBuilder()
        {
        }
    }


    public class EditFiledPropertyEditorBuilder :
        GenericModelPropertyEditorBuilder<CEditField, ModelPropertyEditor>
    {
        public EditFiledPropertyEditorBuilder()
        {
        }
    }


}
