/*
 * Binds a property tab to a model. OnModelChanged copies the model's name, string ID, text and
 * validated control ID into the text boxes, and TextChanged handlers write each edit straight back
 * to the model. The interfaces the model implements decide which optional panels appear. When the
 * host closes, OnHostClosing reads the two checkboxes and may add a label and a mandatory-field
 * validator to the page beside the current control, then hands the page back to the designer.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.PropertyEditors.Base
{
    public partial class ucTabGeneral : ucBasePropertyTab 
    {
        public ucTabGeneral()
        {
            InitializeComponent();
            // Only this parameterless constructor sets the drop-down editor type for the string ID
            // box; the model constructor does not.
            txtStrID.DropDownControlType = typeof(PortalBuilder.Editors.ucStringIDEditor);
        }

        void txtStrID_ShowDropDownControl(object sender, PortalBuilder.IDEControls.ShowDropDownControlArgs e)
        {
            e.Handled = true;
            // Marks the event handled and hands the drop-down host to a property editor bound to
            // the model's STR_ID property.
            PortalBuilder.PropertyEditors.Bind.PropertyEditor editor = new Bind.PropertyEditor(e.Host, this.m_Model, "STR_ID");
        }

        public ucTabGeneral(IBaseModel model, IModelDesigner designer):
            base(model, designer)
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            // Fills the boxes before any TextChanged handler is attached, so loading values does
            // not write them back into the model.
            OnModelChanged();
            txtModelName.TextChanged += new EventHandler(txtModelName_TextChanged);
            txtStrID.TextChanged += new EventHandler(txtStrID_TextChanged);
            txtStrID.ShowDropDownControl += new ShowDropDownControlDelegate(txtStrID_ShowDropDownControl);
            txtText.TextChanged += new EventHandler(txtText_TextChanged);
            // The designer hides all three optional panels, and only models of the matching
            // interface get them shown here.
            if (this.m_Model is PortalBuilder.Model.IMandatoryFileldValidator)
                pnlControlToValidate.Visible = true;
            // Edit controls get both the mandatory and label options, view controls only the label
            // option, and other models neither.
            if (m_Model is IEditControl)
            {
                pnlMarkAsManatory.Visible = true;
                pnlCreateLabel.Visible = true;
            }
            else if (m_Model is IViewControl)
            {
                pnlCreateLabel.Visible = true;
            }

            // Hooked last, after OnModelChanged has filled the box, for the same reason as the
            // handlers above.
            txtMandatoryControl.TextChanged += new EventHandler(txtMandatoryControl_TextChanged);
        }

        ~ucTabGeneral()
        {
        }

        protected PortalBuilder.Model.IPortalControl PortalControl
        {
            // Null when the model is not an IPortalControl, which is why the text handler checks
            // it before writing.
            get { return this.m_Model as PortalBuilder.Model.IPortalControl; }
        }

        protected override void OnModelChanged()
        {
            if (m_Model != null)
            {
                txtModelName.Text = m_Model.ModelName;
            }
            if (m_Model is IPortalControl)
            {
                txtStrID.Enabled = true;
                txtStrID.Text = (m_Model as IPortalControl).STR_ID;
                txtText.Text = PortalControl.Text;
            }
            else
            {
                // Models without a string ID leave the ID box disabled and the text box unchanged.
                txtStrID.Enabled = false;
            }
            if (m_Model is IMandatoryFileldValidator)
            {
                txtMandatoryControl.Text = (m_Model as IMandatoryFileldValidator).ControlID;
            }
        }

        void txtModelName_TextChanged(object sender, EventArgs e)
        {
            if (this.m_Model != null)
                m_Model.ModelName = txtModelName.Text;
        }

        void txtStrID_TextChanged(object sender, EventArgs e)
        {
            if (m_Model is IPortalControl)
            {
                (m_Model as IPortalControl).STR_ID = txtStrID.Text;
            }
        }
        void txtText_TextChanged(object sender, EventArgs e)
        {
            if (PortalControl != null)
                PortalControl.Text = txtText.Text;
        }

        void txtMandatoryControl_ShowDropDownControl(object sender, PortalBuilder.IDEControls.ShowDropDownControlArgs e)
        {
            e.Handled = true;
            // Same pattern as the string ID drop-down, bound to the ControlID property instead.
            PortalBuilder.PropertyEditors.Bind.PropertyEditor editor = new Bind.PropertyEditor(e.Host, this.m_Model, "ControlID");
        }
        void txtMandatoryControl_TextChanged(object sender, EventArgs e)
        {
            if (m_Model is IMandatoryFileldValidator)
                (m_Model as IMandatoryFileldValidator).ControlID = txtMandatoryControl.Text;
        }

        private void chkCreateLabel_CheckedChanged(object sender, EventArgs e)
        {
        }

        public override void OnHostClosing()
        {
            base.OnHostClosing();
            IPortalPage portalPage = this.m_ModelDesigner.Model as IPortalPage;
            IPortalControl currentControl =  this.m_Model as IPortalControl;
            // Nothing is added unless the designer's model is a page.
            if(portalPage!=null)
            {
                bool isChanged = false;
                IGUIDService gs = (IGUIDService)oXPortalServices.Services.GetService(typeof(IGUIDService));
                if(chkCreateLabel.Checked)
                {
                    CLabel label = new CLabel();

                    label.UMID = gs.GetGUID();
                    label.ModelName = currentControl.ModelName + "_Label";
                    label.Text = currentControl.ModelName;
                    label.Width = System.Web.UI.WebControls.Unit.Pixel(150);
                    // Places a 150-pixel label with a 10-pixel gap to the left: a control at X 400
                    // gets a label at X 240 that ends at 390.
                    label.X = currentControl.X-150-10;
                    label.Y = currentControl.Y;

                    portalPage.PortalControls.Add(label);
                    isChanged = true;
                }

                if(chkIsMandatoryField.Checked)
                {
                    CMandatoryFileldValidator mandatoryModel = new CMandatoryFileldValidator();
                    mandatoryModel.ModelName = currentControl.ModelName + "_Mandatory";
                    mandatoryModel.UMID = gs.GetGUID();
                    // Places the validator 10 pixels right of the control, so X 400 with width 200
                    // gives X 610, and points it at the control by model name.
                    mandatoryModel.X = currentControl.X + (int)currentControl.Width.Value + 10;
                    mandatoryModel.Y = currentControl.Y;
                    mandatoryModel.ControlID = currentControl.ModelName;

                    portalPage.PortalControls.Add(mandatoryModel);
                    isChanged = true;
                }
                // Only when something was added does it reassign the page to the designer and
                // raise the window-selected event on its workspace window.
                if(isChanged)
                {
                    (this.m_ModelDesigner as PortalBuilder.IDE.IPageModelDesigner).Model = portalPage;
                    this.m_ModelDesigner.WorkspaceWindow.OnWindowSelected(EventArgs.Empty);

                }
            }
        }
    }
}
