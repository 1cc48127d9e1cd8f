/*
 * Wraps a preview page model for the designer. DataGroup reads and writes through m_Control cast
 * to IPortalPreviewPage, and it is hidden from the property grid. SelectedRow always returns null.
 */
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using System.Windows.Forms;
using System.ComponentModel;

namespace PageDesigner
{
    public class HTMLPreviewPage : HTMLPage, IPortalPreviewPage
    {
        public HTMLPreviewPage(IPortalPreviewPage page)
            : base(page)
        { }

        private IPortalInsertPage PortalInsertPage
        {
            get { return m_Control as PortalBuilder.Model.PortalInsertPage; }
        }

        [Browsable(false)]
        public string DataGroup
        {
            get
            {
                // If m_Control is not an IPortalPreviewPage, the `as` cast gives null and this
                // access throws a NullReferenceException.
                return (m_Control as IPortalPreviewPage).DataGroup;
            }
            set
            {
                (m_Control as IPortalPreviewPage).DataGroup = value;
            }
        }
        public IDGRow SelectedRow
        {
            // Always null, so callers must handle having no selected row.
            get { return null; }
        }
    }
}
