/*
 * Designer control for a menu frame: the constructor copies the model's size, position and
 * background color onto the control, sets the localized placeholder text and loads the background
 * image, and only then sets m_IsInitialized so those assignments are not fed back as edits. The
 * menu-specific properties cast m_Frame to IPortalLayoutFrameMenu and read and write the model
 * directly, without raising PropertyChanged or OnPropertyChanged.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;

using PortalBuilder.Model;

namespace PortalBuilder.LayoutDesigner
{
    [TypeDescriptionProviderAttribute(typeof(MenuTypeDescriptorProvider))]
    public class ucFrameMenu : ucFrame, IPortalLayoutFrameMenu 
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The base constructor stores FrameMenu in m_Frame, so the casts to IPortalLayoutFrameMenu
        /// in the properties below hold.
        /// </summary>
        public ucFrameMenu(IPortalLayoutFrameMenu FrameMenu):base(FrameMenu)
        {
            InitializeComponent();
            
            this.Size = m_Frame.FrameSize;
            this.Location = m_Frame.FramePosition;
            this.BackColor = m_Frame.BackgroundColor;

            m_FrameText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAME_MENU");
            
            // Runs after the size is set, so the image, if its file exists, is shown on a control
            // of the model's size.
            SetImage();

            // Set last: from here on, size, location and color changes on the control are written
            // into the model by the base handlers.
            m_IsInitialized = true;
            
        }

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
        }

        #region IPortalFrameMenu Members

        [Category("General")]
        [Description("The orientation of the menu.")]
        public MenuOrientationEnum Orientation
        {
            get
            {
                return ((IPortalLayoutFrameMenu)m_Frame).Orientation;
            }
            // Orientation and the four style properties below change only the model; the control
            // is not repainted and no change events fire.
            set
            {
                ((IPortalLayoutFrameMenu)m_Frame).Orientation = value;
            }
        }
        [Category("Menu Style")]
        [TypeConverter(typeof(MenuItemStyleTypeConverter))]      
        public MenuItemStyle MenuItemStyle
        {
            get
            {
                return ((IPortalLayoutFrameMenu)m_Frame).MenuItemStyle;
            }
            set
            {
                ((IPortalLayoutFrameMenu)m_Frame).MenuItemStyle = value;
            }
        }
        [Category("Menu Style")]
        [TypeConverter(typeof(SubMenuItemStyleTypeConverter))]
        public SubMenuItemStyle SubMenuItemStyle
        {
            get
            {
                return ((IPortalLayoutFrameMenu)m_Frame).SubMenuItemStyle;
            }
            set
            {
                ((IPortalLayoutFrameMenu)m_Frame).SubMenuItemStyle = value;
            }
        }
        [Category("Menu Style")]
        [TypeConverter(typeof(MenuItemStyleHoverTypeConverter))]
        public MenuItemHoverStyle MenuItemHoverStyle
        {
            get
            {
                return ((IPortalLayoutFrameMenu)m_Frame).MenuItemHoverStyle;
            }
            set
            {
                ((IPortalLayoutFrameMenu)m_Frame).MenuItemHoverStyle = value;
            }
        }
        [Category("Menu Style")]
        [TypeConverter(typeof(SubMenuItemHoverStyleTypeConverter))]
        public SubMenuItemHoverStyle SubMenuItemHoverStyle
        {
            get
            {
                return ((IPortalLayoutFrameMenu)m_Frame).SubMenuItemHoverStyle;
            }
            set
            {
                ((IPortalLayoutFrameMenu)m_Frame).SubMenuItemHoverStyle = value;
            }
        }

        #endregion
    }
}
