/*
 * Edits a link control's type, target and open-in-new-window flag, writing each change straight
 * back to the model. The constructor fills the type combo from the enum and the target combo from
 * the portal's page names. It loads the current values and only then attaches the handlers, so
 * loading does not write back.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.PropertyEditors.Bind;
namespace PortalBuilder.PropertyEditors.LinkControl
{
    public partial class ucTabLinkControl : ucBasePropertyTab
    {
        #region  Contructors
        #region General Contructors
        /// <summary>
        /// Leaves the combos empty and hooks no handlers; LinkControl is null here since no model
        /// is given.
        /// </summary>
        public ucTabLinkControl()
        {
            InitializeComponent();
        }

        #endregion
        #region Overloaded Contructors
        public ucTabLinkControl(IBaseModel model, IModelDesigner designer)
            : base(model, designer)
        {
            InitializeComponent();
            // Items are added in this order so a combo index equals the enum value: PortalPage at
            // index 0, URL at index 1. The cast below and the one in the handler rely on that.
            cmbLinkType.Items.Add(LinkControlTypeEnum.PortalPage);
            cmbLinkType.Items.Add(LinkControlTypeEnum.URL);
            cmbLinkType.SelectedIndex = (int)LinkControl.LinkType;
            cmbLinkType.SelectedIndexChanged += new EventHandler(cmbLinkType_SelectedIndexChanged);

            foreach (IPortalPage page in oXPortalManager.Manager.Portal.PageControlModel.Pages)
            {
                cmbTarget.Items.Add(page.PageName);
                
            }
            // Setting Text accepts a target that is not one of the listed page names.
            cmbTarget.Text = LinkControl.Target;
            
            cmbTarget.SelectedIndexChanged += new EventHandler(cmbTarget_SelectedIndexChanged);
            // Picking an item and typing free text both change the combo text, so both events copy
            // it to Target.
            cmbTarget.TextChanged += new EventHandler(cmbTarget_TextChanged);
            chkOpenInNewWindow.Checked = LinkControl.OpenInNewWindow;
            chkOpenInNewWindow.CheckedChanged += new EventHandler(chkOpenInNewWindow_CheckedChanged);
        }

        

        void cmbTarget_TextChanged(object sender, EventArgs e)
        {
            LinkControl.Target = cmbTarget.Text;
        }

        void cmbTarget_SelectedIndexChanged(object sender, EventArgs e)
        {
           LinkControl.Target = cmbTarget.Text;
        }
        #endregion
        #endregion
        #region events
        private void cmbLinkType_SelectedIndexChanged(object sender, EventArgs e)
        {
            LinkControl.LinkType = (LinkControlTypeEnum)cmbLinkType.SelectedIndex;
        }
        private void chkOpenInNewWindow_CheckedChanged(object sender, EventArgs e)
        {
            LinkControl.OpenInNewWindow = chkOpenInNewWindow.Checked;
            
        }
        private void txtLinkType_ShowDropDownControl(object sender, ShowDropDownControlArgs e)
        {
            e.Handled = true;
            // Marks the event handled and opens a property editor for the model's LinkType on the
            // host given by the event.
            PropertyEditor editor = new PropertyEditor(e.Host, m_Model, "LinkType");
        }
        private void txtTarget_ShowDropDownControl(object sender, ShowDropDownControlArgs e)
        {
            e.Handled = true;
            PropertyEditor editor = new PropertyEditor(e.Host, m_Model, "Target");
        }
        #endregion

        #region Properties
        /// <summary>
        /// Uses an as-cast, so this is null for models that are not ILinkControl; the handlers do
        /// not check it.
        /// </summary>
        ILinkControl LinkControl
        {
            get { return m_Model as ILinkControl; }
        }
        #endregion

        #region IDisposable Members
        ~ucTabLinkControl()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
