using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PortalBuilder.Model;

namespace PortalBuilder.LayoutDesigner
{
	/// <summary>
	/// The custom provider makes the property grid show only the members whose names also exist on
	/// PortalLayout.
	/// </summary>
	[TypeDescriptionProvider(typeof(LayoutTypeDescriptorProvider))]
	public class ucLayout : System.Windows.Forms.UserControl, PortalBuilder.Model.IPortalLayout, PortalBuilder.Model.IBaseModel, ICloneable
	{
		#region Event Handling

		// Define the event using the EventHandler delegate.
		public event EventHandler OnPropertyChanged;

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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		}

		//Busuness Objects for layout
        #region BusinessObject
        private System.ComponentModel.IContainer components = null;
        protected PortalBuilder.Model.IPortalLayout m_PortalLayout = null;

        #endregion

        #region Constructor
        public ucLayout(PortalBuilder.Model.IPortalLayout Layout)
        {
            InitializeComponent();

            m_PortalLayout = Layout;
            //Layout Size
            //Set the size of the control to the size of the layout object
            this.Size = m_PortalLayout.LayoutSize;

            //Set the background color to the one from the layout object
            this.BackColor = m_PortalLayout.BackgroundColor;

            //set the background image size
            BackImageLayout = m_PortalLayout.BackImageLayout;

            //Set the background image
            SetImage();

            // Double buffering avoids flicker when the background and red border are repainted on
            // every move or resize.
            this.DoubleBuffered = true;

            //Adding the event for the datachange, when a datachanves you will have to check all the frames inside
            //to see if the frame still lies within the corrent bordersize
            this.LocationChanged += new System.EventHandler(ucLayout_LocationChanged);
            // Both handlers are attached only here. SetLayout swaps the model without attaching
            // them again.
            this.SizeChanged += new System.EventHandler(ucLayout_SizeChanged);
        }
        #endregion

        #region Interface PortalBuilder.Model.IPortalLayout
        /// <summary>
        /// This is hidden from the property grid. Replacing the collection still raises
        /// OnPropertyChanged.
        /// </summary>
        [Browsable(false)]
        public PortalBuilder.Model.IPortalLayoutFrameCollection FrameCollection
        {
            get { return m_PortalLayout.FrameCollection; }
            set
            {
                m_PortalLayout.FrameCollection = value;
                FireOnPropertyChanged();
            }
        }

        //Properies for the propertygrid

        ///summary>
        /// The size of the layout 
        ///</summary>
        [
        DisplayName("Size"),
        Description("Size of the layout.")
        ]
        public Size LayoutSize
        {
            get { return m_PortalLayout.LayoutSize; }
            set 
            {
                // Setting Size raises SizeChanged, which already calls OnBorderChanged and
                // Invalidate. The explicit calls below repeat that work after the model is
                // updated.
                this.Size = value;
                m_PortalLayout.LayoutSize = value;
                OnBorderChanged();
                this.Invalidate();
                FireOnPropertyChanged();
            }
        }

        ///summary>
        /// The background color of the layout 
        ///</summary>
        [Description("Background color of the layout."), DisplayName("Background Color")]
        public Color BackgroundColor
        {
            get { return m_PortalLayout.BackgroundColor; }
            set
            {
                m_PortalLayout.BackgroundColor = value;
                this.BackColor = value;
                this.Invalidate();
                FireOnPropertyChanged();
            }
        }

        ///summary>
        /// The background image of the layout 
        ///</summary>
        [Editor(typeof(FrameImagePropertyEditor), typeof(UITypeEditor)),
        Description("Name of the background image of the layout."), DisplayName("Image Name")]
        public string BackgroundImagePath
        {
            get { return m_PortalLayout.BackgroundImagePath; }
            set
            {
                // When the name changes, DeleteImage must run before the new path is stored,
                // because it builds the file path from the current BackgroundImagePath. It disposes
                // the shown image and deletes the old file from the Images\Layout folder.
                if (value != m_PortalLayout.BackgroundImagePath)
                    DeleteImage();
                else if (this.BackgroundImage != null)
                {
                    this.BackgroundImage.Dispose();
                    this.BackgroundImage = null;
                }
                m_PortalLayout.BackgroundImagePath = value;
                // SetImage then loads the new file, if present, from the same folder.
                SetImage();
                this.Invalidate();
                FireOnPropertyChanged();
            }
        }

        ///summary>
        /// The backgroundimage layout, how do you want the image to be shown 
        ///</summary>
        [DisplayName("Background Image Layout"), Description("Layout of the background image of the layout.")]
        public PortalBuilder.Model.BackgroundImageLayoutEnum BackImageLayout
        {
            get { return m_PortalLayout.BackImageLayout; }
            set
            {
                m_PortalLayout.BackImageLayout = value;
                // An enum value not handled here leaves the control's BackgroundImageLayout
                // unchanged while the model still stores the new value.
                switch (m_PortalLayout.BackImageLayout)
                {
                    case BackgroundImageLayoutEnum.Center:
                        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                        break;
                    case BackgroundImageLayoutEnum.None:
                        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
                        break;
                    case BackgroundImageLayoutEnum.Tile:
                        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Tile;
                        break;
                }
                this.Invalidate();
                FireOnPropertyChanged();
            }
        }
        #endregion

        #region Interface PortalBuilder.Model.IBaseModel
        [Browsable(false)]
        public string ModelName
        {
            // The identity members forward to the wrapped model and are hidden from the property
            // grid.
            get { return ((PortalBuilder.Model.IBaseModel)m_PortalLayout).ModelName; }
            set { ((PortalBuilder.Model.IBaseModel)m_PortalLayout).ModelName = value; }
        }

        [Browsable(false)]
        public string UMID
        {
            get { return ((PortalBuilder.Model.IBaseModel)m_PortalLayout).UMID; }
            set { ((PortalBuilder.Model.IBaseModel)m_PortalLayout).UMID = value; }
        }

        [Browsable(false)]
        public string Type
        {
            get { return ((PortalBuilder.Model.IBaseModel)m_PortalLayout).Type; }
        }
        #endregion

        #region Overrides
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The border is inset by one pixel so the whole pen stays inside the client area. For
            // a 200x100 control the rectangle starts at (1,1) and is 198x98, so its right edge
            // lands on x=199.
            Rectangle rect = new Rectangle(1, 1, Size.Width - 2, Size.Height - 2);
            e.Graphics.DrawRectangle(Pens.Red, rect);
        }
        #endregion

        #region Events
        public void OnBorderChanged()
        {
            // The bounds are in the layout's own coordinates, with origin 0,0, because the frames
            // are child controls positioned relative to this control.
            Point pnt = new Point(0, 0);
            Rectangle rect = new Rectangle(pnt, this.Size);
            foreach (Control ctr in Controls)
            {
                // Only ucFrame children get the bounds. Any other child control is left alone.
                if(ctr is ucFrame)
                    ((ucFrame)ctr).SetBorders(rect);
            }
        }
        void ucLayout_LocationChanged(object sender, EventArgs e)
        {
            OnBorderChanged();
            this.Invalidate();
        }
        void ucLayout_SizeChanged(object sender, EventArgs e)
        {
            OnBorderChanged();
            this.Invalidate();
        }
        #endregion

        #region Methods
        private void SetImage()
        {
            // An empty path clears and disposes the shown image. A non-empty path whose file does
            // not exist leaves BackgroundImage as it was.
            if (m_PortalLayout.BackgroundImagePath != string.Empty)
            {
                //Set the image only if present in the filelist
                string imagePath = PortalBuilder.IDE.oXPortalManager.Manager.PortalDirectory + @"\Images\Layout\" + m_PortalLayout.BackgroundImagePath;
                if (File.Exists(imagePath))
                {
                    this.BackgroundImage = PortalBuilder.IDEControls.ImageFile.Read(imagePath);
                }
            }
            else
            {
                if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
        }

        private void DeleteImage()
        {
            if (m_PortalLayout.BackgroundImagePath != string.Empty)
            {
                if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
                this.BackgroundImage = null;

                string imagePath = PortalBuilder.IDE.oXPortalManager.Manager.PortalDirectory + @"\Images\Layout\" + m_PortalLayout.BackgroundImagePath;
                if(File.Exists(imagePath))
                {
                    File.Delete(imagePath);
                }
            }
       }

        /// <summary>
        /// With no subscribers the delegate is null, so the check avoids a NullReferenceException.
        /// </summary>
        private void FireOnPropertyChanged()
        {
            if (OnPropertyChanged != null)
                OnPropertyChanged(this, new System.EventArgs());
        }

        /// <summary>
        /// Unlike the constructor, this can notify existing OnPropertyChanged subscribers, because
        /// the BackImageLayout setter fires the event.
        /// </summary>
        public void SetLayout(PortalBuilder.Model.IPortalLayout Layout)
        {
            m_PortalLayout = Layout;
            //Layout Size
            //Set the size of the control to the size of the layout object
            this.Size = m_PortalLayout.LayoutSize;

            //Set the background color to the one from the layout object
            this.BackColor = m_PortalLayout.BackgroundColor;

            //set the background image size
            BackImageLayout = m_PortalLayout.BackImageLayout;

            //Set the background image
            SetImage();
        }
        #endregion



        #region ICloneable Members

        public object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region IPortalLayout Members


        /// <summary>
        /// Explicit implementation maps the layout's Name onto the Control's Name, so renaming the
        /// model renames the control.
        /// </summary>
        string PortalBuilder.Model.IPortalLayout.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }
        #endregion
    }

    #region LayoutTypeDescriptor
    /// <summary>
    /// Wraps the default provider for ucLayout and adds a name filter on top of it.
    /// </summary>
    public class LayoutTypeDescriptorProvider : TypeDescriptionProvider
    {
        public LayoutTypeDescriptorProvider()
            : base(TypeDescriptor.GetProvider(typeof(ucLayout)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor descriptor = base.GetTypeDescriptor(objectType, instance);
            return new LayoutTypeDescriptor(descriptor);
        }
    }

    /// <summary>
    /// Builds its whitelist from PortalLayout's property names, so a ucLayout property appears only
    /// if PortalLayout has a property of the same name. Renaming either side hides it.
    /// </summary>
    public class LayoutTypeDescriptor : CustomTypeDescriptor
    {
        protected List<string> m_ShowProperties;

        public LayoutTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
            m_ShowProperties = new List<string>();

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(PortalLayout));
            foreach (PropertyDescriptor descriptor in properties)
            {
                m_ShowProperties.Add(descriptor.Name);
            }


        }

        /// <summary>
        /// The base call already applies the attributes filter, so members marked Browsable(false)
        /// are dropped before the name check.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            PropertyDescriptorCollection cols = base.GetProperties(attributes);

            // Make a new PropertyDescriptorCollection from the existing one.
            // Not strictly necessary but provides a convenient way to add and remove properties.
            PropertyDescriptorCollection newcols =
                new PropertyDescriptorCollection(null);
            
            // Keep only the properties of the layout model
            foreach (PropertyDescriptor descriptor in cols)
            {
                // The match is by name only, so the descriptor kept is ucLayout's own one, with
                // its DisplayName and Editor attributes.
                if(m_ShowProperties.Contains(descriptor.Name))
                    newcols.Add(descriptor);
            }
            return newcols;
        }
    }
    #endregion

    #region FrameInfoTypeDescriptor
    public class FrameInfoTypeDescriptorProvider : TypeDescriptionProvider
    {
        public FrameInfoTypeDescriptorProvider()
            : base(TypeDescriptor.GetProvider(typeof(PortalBuilder.LayoutDesigner.ucFrameInfo)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor descriptor = base.GetTypeDescriptor(objectType, instance);
            return new FrameInfoTypeDescriptor(descriptor);
        }
    }

    /// <summary>
    /// Same name filter for ucFrameInfo, whitelisting the property names of
    /// PortalLayoutFrameInformation.
    /// </summary>
    public class FrameInfoTypeDescriptor : CustomTypeDescriptor
    {
        protected List<string> m_ShowProperties;

        public FrameInfoTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
            m_ShowProperties = new List<string>();

            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(PortalBuilder.Model.PortalLayoutFrameInformation));
            foreach (PropertyDescriptor descriptor in properties)
            {
                m_ShowProperties.Add(descriptor.Name);
            }
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The list comes from the ucFrameInfo type itself rather than from the parent
            // descriptor.
            PropertyDescriptorCollection cols = TypeDescriptor.GetProperties(typeof(ucFrameInfo));

            // Make a new PropertyDescriptorCollection from the existing one.
            // Not strictly necessary but provides a convenient way to add and remove properties.
            PropertyDescriptorCollection newcols =
                new PropertyDescriptorCollection(null);

            // Keep only the properties of the frame information model
            foreach (PropertyDescriptor descriptor in cols)
            {
                if(m_ShowProperties.Contains(descriptor.Name) && (attributes == null || descriptor.Attributes.Contains(attributes)))
                    newcols.Add(descriptor);
            }
            return newcols;
        }
    }

    #endregion
}
