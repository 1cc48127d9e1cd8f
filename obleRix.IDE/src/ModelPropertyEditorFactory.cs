/*
 * Builds property editors for models and shows them in a host window whose type is set at runtime.
 * Builder subclasses create IModelPropertyEditor instances and report a Type string. The factory
 * keeps the host type in a static property that must be set before ShowPropertyEditor is called.
 * ShowPropertyEditor creates a new host, asks the shared factory for an editor matching the model,
 * hands the editor to the host, and disposes the host afterwards.
 */
using System;
using PortalBuilder.Base.Factory;
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
    public abstract class ModelPropertyEditorBuider : IBaseBuilder<IModelPropertyEditor>
    {
        public abstract IModelPropertyEditor Build();
        public abstract IModelPropertyEditor Build(object[] constructorValues);
        public abstract string Type
        {
            get;
        }
        
    }
    public sealed class oXModelPropertyEditroFactory :oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider >
    {
        /// <summary>
        /// Static, so one host type applies to every call in the process until it is reassigned.
        /// </summary>
        static Type m_ModelPropertyEditorHostType;
        public oXModelPropertyEditroFactory()
        {
        }
        public static Type ModelPropertyEditorHostType
        {
            get { return m_ModelPropertyEditorHostType; }
            set { m_ModelPropertyEditorHostType = value; }
        }

        public static void ShowPropertyEditor(IBaseModel model, IModelDesigner modelDesigner)
        {
            // Without a host type nothing can be created, so the call throws
            // InvalidOperationException before any other work.
            if (ModelPropertyEditorHostType == null || ModelPropertyEditorHostType == Type.Missing)
                throw new InvalidOperationException("The ModelPropertyEditorHostType is null!");

            // Activator needs a public parameterless constructor on the host type. The cast throws
            // InvalidCastException if the type does not implement IModelPropertyEditorHost.
            IModelPropertyEditorHost host = (IModelPropertyEditorHost)Activator.CreateInstance( ModelPropertyEditorHostType);
            IModelPropertyEditor editor = null;
            try
            {
                // The editor is chosen by model.Type and receives the model and the designer as
                // constructor values, in that order. A null model throws here.
                editor = oXFactory<IModelPropertyEditor, ModelPropertyEditorBuider>.Factory.Create(model.Type, new object[] { model, modelDesigner });
                host.ShowEditor(editor);
            }
            finally
            {
                // The host is disposed once ShowEditor returns or anything throws, so each host
                // serves exactly one call.
                if (host != null)
                    host.Dispose();
            }
        }
    }
}
