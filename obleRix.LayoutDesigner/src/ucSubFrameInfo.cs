/*
 * Designer control for a sub-frame that shows one item of portal information, chosen by InfoType,
 * as centered text inside a gray border. The constructor copies size, position, font and color
 * from the model, attaches the size and location handlers, then sets m_IsInitialized so later
 * moves and resizes are stored back into the model. Each paint recomputes the text from the
 * current date, the portal descriptor or the organization model. The type descriptor classes at
 * the end limit the property grid to properties whose names also exist on
 * PortalLayoutSubFrameInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using PortalBuilder.Base.Inercept;
using PortalBuilder.Model;
using PortalBuilder.IDEControls;
using PortalBuilder.IDE;

namespace PortalBuilder.LayoutDesigner
{
    [TypeDescriptionProviderAttribute(typeof(SubFrameInfoTypeDescriptorProvider))]
    public class ucSubFrameInfo : Resizable, IPortalLayoutSubFrameInfo
    {
        protected IPortalLayoutSubFrameInfo m_Frame = null;
        protected string m_FrameText = string.Empty;
        protected StringFormat sf = new StringFormat();
        /// <summary>
        /// False while the constructor copies model values onto the control, so the size and
        /// location handlers do not write them back.
        /// </summary>
        private bool m_IsInitialized = false;
        private System.ComponentModel.IContainer components = null;
       
        public ucSubFrameInfo(IPortalLayoutSubFrameInfo SubFrame)
        {
            InitializeComponent();
            
            m_Frame = SubFrame;
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            this.Size = m_Frame.FrameSize;
            this.Location = m_Frame.FramePosition;
            // Writes the model's own value back to it and invalidates; the text itself is chosen
            // at paint time.
            this.InfoType = m_Frame.InfoType;
            
            this.Font = SubFrame.InfoFont;
            this.ForeColor = SubFrame.ForeColor;
            // Only an initial value; SetFrameText replaces it on every paint.
            m_FrameText = m_Frame.InfoType.ToString();
            
            this.SizeChanged += new EventHandler(SubFrameInfo_SizeChanged);
            this.LocationChanged += new EventHandler(SubFrameInfo_LocationChanged);

            m_IsInitialized = true; 
        }

        [Browsable(false)]
        public SubFrameInfoType InfoType
        {
            get { return m_Frame.InfoType; }
            set
            {
                m_Frame.InfoType = value; this.Invalidate();
                
            }
        }
        [Category("General")]
        [Description("Size of the sub-frame.")]
        [DisplayName("Size")]
        public Size FrameSize
        {
            get { return m_Frame.FrameSize; }
            set
            {
                // Setting Size also raises SizeChanged, whose handler writes the same value into
                // the model again.
                this.Size = value; m_Frame.FrameSize = value; this.Invalidate();
            
            }
        }

        [DisplayName("Position")]
        [Description("Position of the sub-frame.")]
        [Category("General")]
        public Point FramePosition
        {
            get { return m_Frame.FramePosition; }
            set
            {
                this.Location = value; m_Frame.FramePosition = value; this.Invalidate();
                
            }
        }
            
        [Category("General")]
        [Description("Font of the information text.")]
        public Font InfoFont
        {
            get { return m_Frame.InfoFont; }
            set {
                this.Font = value; m_Frame.InfoFont = value; this.Invalidate();
            }
        }

        [Description("Color of the information text.")]
        [Category("General")]
        public Color ForeColor
        {
            // Hides Control.ForeColor: the value lives only in the model and OnPaint builds its
            // text brush from it; the control's inherited ForeColor is not changed by this setter.
            get { return m_Frame.ForeColor;}
            set { m_Frame.ForeColor = value;
                this.Invalidate();
            }
        }
        [Category("General")]
        [Description("Model Name.")]
        public string ModelName
        {
            get { return m_Frame.ModelName; }
            set {
                // Names are checked across the whole layout model's sub-frames; a clash shows a
                // localized message and keeps the old name, and no change event is raised either
                // way.
                PortalBuilder.IDEServices.INamingService NameService = (PortalBuilder.IDEServices.INamingService)(PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.IDEServices.INamingService)));            
                if (NameService.SubNameExists(oXPortalManager.Manager.Portal.LayoutModel, value))
                {
                    MessageBox.Show(PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAMENAME_EXISTS"), PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAME_INFORMATION"));
                    return;
                }
                else
                    m_Frame.ModelName = value;
            }
        }
        
        [Browsable(false)]
        public string UMID
        {
            get { return m_Frame.UMID; }
            set { m_Frame.UMID = value; }
        }
        [Browsable(false)]
        public string Type
        {
            get { return m_Frame.Type; }
        }

        #region Metodos

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            // Recomputed on each paint so the date and organization data shown follow their
            // current values.
            this.SetFrameText();
            Rectangle RectInfo = new Rectangle(1, 1, this.Size.Width - 2, this.Size.Height - 2);

            e.Graphics.DrawRectangle(Pens.DarkGray, RectInfo);
            
            // The brush is created per paint and disposed by the using block.
            using (SolidBrush TextBrush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(m_FrameText, this.Font, TextBrush, RectInfo, sf);
            
        }
        
        public override string ToString() {
            if (m_Frame != null)
                return m_Frame.Type;
            else
                return base.ToString();
        }
        
        private void SubFrameInfo_LocationChanged(object sender, System.EventArgs e)
        {
            if(m_Frame != null && m_IsInitialized)
                m_Frame.FramePosition = this.Location;
        }

        private void SubFrameInfo_SizeChanged(object sender, System.EventArgs e)
        {
            if(m_Frame != null && m_IsInitialized)
                m_Frame.FrameSize = this.Size;
        }

        /// <summary>
        /// Chooses the text from InfoType: Date gives today's short date, PageName shows its own
        /// enum name, PortalName the portal descriptor's name, and the organization fields fall
        /// back to the enum name when empty, e.g. an empty Email shows "Email". An InfoType none of
        /// these branches match leaves the previous text.
        /// </summary>
        private void SetFrameText() {
            IOrganization Organization;
            if (m_Frame.InfoType == SubFrameInfoType.Date)
            {
                m_FrameText = DateTime.Now.Date.ToShortDateString();
            }
            else if (m_Frame.InfoType == SubFrameInfoType.PageName)
            {
                m_FrameText = SubFrameInfoType.PageName.ToString();
            }
            else if (m_Frame.InfoType == SubFrameInfoType.PortalName)
            {
                m_FrameText = oXPortalManager.Manager.PortalDescriptor.Name;
            }
            else
            {
                // Read only for the organization fields, so the other info types do not touch the
                // organization model.
                Organization = oXPortalManager.Manager.Portal.OrganizationModel.Organization;
                if (m_Frame.InfoType == SubFrameInfoType.Address)
                {
                    if (Organization.Address != string.Empty)
                        m_FrameText = Organization.Address;
                    else
                        m_FrameText = SubFrameInfoType.Address.ToString();
                }
                else if (m_Frame.InfoType == SubFrameInfoType.Description)
                {
                    if (Organization.Description != string.Empty)
                        m_FrameText = Organization.Description;
                    else
                        m_FrameText = SubFrameInfoType.Description.ToString();
                }
                else if (m_Frame.InfoType == SubFrameInfoType.Email)
                {
                    if (Organization.Email != string.Empty)
                        m_FrameText = Organization.Email;
                    else
                        m_FrameText = SubFrameInfoType.Email.ToString();
                }
                else if (m_Frame.InfoType == SubFrameInfoType.Fax)
                {
                    if (Organization.Fax != string.Empty)
                        m_FrameText = Organization.Fax;
                    else
                        m_FrameText = SubFrameInfoType.Fax.ToString();
                }
                else if (m_Frame.InfoType == SubFrameInfoType.OrganizationName)
                {
                    if (Organization.Name != string.Empty)
                        m_FrameText = Organization.Name;
                    else
                        m_FrameText = SubFrameInfoType.OrganizationName.ToString();
                }
                else if (m_Frame.InfoType == SubFrameInfoType.Phone)
                {
                    if (Organization.Phone != string.Empty)
                        m_FrameText = Organization.Phone;
                    else
                        m_FrameText = SubFrameInfoType.Phone.ToString();
                }
                else if (m_Frame.InfoType == SubFrameInfoType.Website)
                {
                    if (Organization.WebSite != string.Empty)
                        m_FrameText = Organization.WebSite;
                    else
                        m_FrameText = SubFrameInfoType.Website.ToString();
                }
            }
             
        }

        #region IClonable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
    }

    /// <summary>
    /// Wraps the default provider for ucSubFrameInfo, so everything but the property list keeps its
    /// normal behavior.
    /// </summary>
    public class SubFrameInfoTypeDescriptorProvider : TypeDescriptionProvider
    {
        public SubFrameInfoTypeDescriptorProvider()
            : base(TypeDescriptor.GetProvider(
                typeof(ucSubFrameInfo)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(
            Type objectType, object instance)
        {
            ICustomTypeDescriptor baseDescriptor =
                base.GetTypeDescriptor(objectType, instance);
            // A new descriptor is built for each request, so the model's property names are
            // collected each time.
            return new SubFrameInfoTypeDescriptor(baseDescriptor);
        }
    }
    /// <summary>Custom type descriptor.</summary>
    public class SubFrameInfoTypeDescriptor : CustomTypeDescriptor
    {
        /// <summary>
        /// Names of the public properties of the PortalLayoutSubFrameInfo model; only control
        /// properties with one of these names are shown.
        /// </summary>
        protected List<string> m_ShowProperties;

        public SubFrameInfoTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
            m_ShowProperties = new List<string>();
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(PortalLayoutSubFrameInfo));

            foreach (PropertyDescriptor current in pdc)
                m_ShowProperties.Add(current.Name);
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The type-wide query reaches this class through the GetProperties overload without
            // attributes, which is not overridden here, so it returns the full unfiltered list.
            PropertyDescriptorCollection serverPDC = TypeDescriptor.GetProperties(
                typeof(ucSubFrameInfo));
            PropertyDescriptorCollection clientPDC =
                new PropertyDescriptorCollection(null);

            foreach (PropertyDescriptor current in serverPDC)
            {
                // Keeps a property only if its name is in the model list and it carries all
                // requested attributes; for example, a grid asking for Browsable(true) drops UMID
                // and Type, which are marked Browsable(false).
                if (m_ShowProperties.Contains(current.Name) && (attributes == null || current.Attributes.Contains(attributes)))
                    clientPDC.Add(current);
            }
            
            return clientPDC;
        }


    }
}
