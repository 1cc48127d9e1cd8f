/*
 * The drop-down host used inside a UITypeEditor: it hands the type descriptor context to the
 * drop-down control and passes closing and dialogs on to the property grid's editor service.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PortalBuilder.IDEControls
{
    public class DefaultDropDownHost : IDropDownControlHost
    {
        private ITypeDescriptorContext m_Context = null;
        private IWindowsFormsEditorService m_EditorService = null;

        public DefaultDropDownHost(ITypeDescriptorContext context, IWindowsFormsEditorService editorService)
        {
            m_Context = context;
            m_EditorService = editorService;
        }

        public ITypeDescriptorContext Context
        {
            get { return m_Context; }
        }

        public void CloseDropDown()
        {
            m_EditorService.CloseDropDown();
        }

        public DialogResult ShowDialog(Form dialog)
        {
            return m_EditorService.ShowDialog(dialog);
        }
    }
}
