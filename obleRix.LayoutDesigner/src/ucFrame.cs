/*
 * Designer control that stands for one layout frame on the canvas and keeps it in step with the
 * IPortalLayoutFrame model held in m_Frame. Property setters, used from the property grid, raise
 * PropertyChanged with the old and new values, apply the value to the control and model, then
 * raise OnPropertyChanged. The SizeChanged, LocationChanged and BackColorChanged handlers do the
 * same for edits made on the control itself, but only after a subclass has set m_IsInitialized.
 * The background image is a file under the portal directory's Images\Layout folder, loaded by
 * SetImage and removed by DeleteImage, and frame names are checked for duplicates through the
 * portal and naming services.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using PortalBuilder.Model;
using PortalBuilder.Base.Inercept;
using PortalBuilder.IDEControls;
using PortalBuilder.IDE;


namespace PortalBuilder.LayoutDesigner
{
    /// <summary>
    /// The property grid gets this control's property list through FrameTypeDescriptorProvider
    /// rather than plain reflection.
    /// </summary>
    [TypeDescriptionProviderAttribute(typeof(FrameTypeDescriptorProvider))]
    public class ucFrame : Resizable , IPortalLayoutFrame, INotifyPropertyChange
    {
        
        #region Eventos
        
        /// <summary>
        /// Raised with empty EventArgs after a model value has changed; unlike PropertyChanged it
        /// carries no property name or values.
        /// </summary>
        public event EventHandler OnPropertyChanged;
        
        #endregion
        #region Fields
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The model this control edits; every public property reads through it, so it must be
        /// non-null before any getter runs.
        /// </summary>
        protected IPortalLayoutFrame m_Frame = null;
        /// <summary>
        /// Centers the placeholder text both horizontally and vertically inside the border
        /// rectangle in OnPaint.
        /// </summary>
        protected StringFormat sf = new StringFormat();
        /// <summary>
        /// Placeholder text drawn in the middle of the frame; empty here, so a frame shows no text
        /// unless a subclass sets it.
        /// </summary>
        protected string m_FrameText = string.Empty;
        /// <summary>
        /// Stays false until a subclass has finished copying model values onto the control, so
        /// those constructor-time Size, Location and BackColor assignments are neither written back
        /// to the model nor reported as edits.
        /// </summary>
        protected bool m_IsInitialized = false;
        /// <summary>
        /// Used only for the placeholder text, independent of the control's own Font.
        /// </summary>
        protected Font m_Font = new Font("Arial", 12);
        protected Point m_Offset = new Point(0,0);

        #endregion
        #region Constructors and Destructors
        public ucFrame(IPortalLayoutFrame Frame)
        {
            InitializeComponent();

            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            m_Frame = Frame;
            
            // Paints through an off-screen buffer, so the border and text redraw without flicker.
            this.DoubleBuffered = true;

            // These handlers carry changes made on the control itself, rather than through the
            // properties below, back into the model.
            this.SizeChanged += new EventHandler(Frame_SizeChanged);
            this.LocationChanged += new EventHandler(Frame_LocationChanged);
            this.BackColorChanged += new EventHandler(Frame_BackColorChanged);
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
        #endregion
        #region Properties
        [Category("General")]
        [DisplayName("Background Color")]
        [Description("Background color of the frame.")]
        public Color BackgroundColor
        {
            get { return m_Frame.BackgroundColor; }
            set {
                // The change is announced before anything is applied, so listeners still see the
                // old model value; setting BackColor next also raises BackColorChanged, whose
                // handler writes the model as well once initialized.
                FirePropertyChanged("BackgroundColor", m_Frame.BackgroundColor, value);
                this.BackColor = value;
                m_Frame.BackgroundColor = value;
                FireOnPropertyChanged();
            }
        }
        [DisplayName("Image Name")]
        [Editor(typeof(FrameImagePropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Name of the background image of the frame.")]
        [Category("General")]
        public string BackgroundImagePath
        {
            get { return m_Frame.BackgroundImagePath; }
            set { 
                FirePropertyChanged("BackgroundImagePath", m_Frame.BackgroundImagePath, value);
                // When the name changes, this must run while the model still holds the old path: it
                // releases the current image and removes the old file from the portal's layout image
                // folder before the new name is stored.
                if (value != m_Frame.BackgroundImagePath)
                    DeleteImage();
                else if (this.BackgroundImage != null)
                {
                    this.BackgroundImage.Dispose();
                    this.BackgroundImage = null;
                }
                m_Frame.BackgroundImagePath = value;
                // With an empty name SetImage clears the image; a name whose file does not exist
                // loads nothing.
                SetImage();
                FireOnPropertyChanged();
            }
        }
        [Category("General")]
        [DisplayName("Size")]
        [Description("Size of the frame.")]
        public Size FrameSize
        {
            get { return m_Frame.FrameSize; }
            set { 
                FirePropertyChanged("FrameSize", m_Frame.FrameSize, value);
                // The setter itself does not write m_Frame.FrameSize; after initialization the
                // SizeChanged handler stores the resulting, possibly clipped, control size into
                // the model.
                ResizeWithinBorders(value);
                this.Invalidate();
                FireOnPropertyChanged();
            }
        }

        [Description("Position of the frame.")]
        [DisplayName("Position")]
        [Category("General")]
        public Point FramePosition
        {
            get { return m_Frame.FramePosition; }
            set {
                FirePropertyChanged("FramePosition", m_Frame.FramePosition, value);
                // The setter itself does not write m_Frame.FramePosition; after initialization the
                // model takes the value from the LocationChanged handler.
                MoveWithinBorders(value);
                this.Invalidate();
                FireOnPropertyChanged();
            }
        }

        [Description("Layout of the background image of the frame.")]
        [DisplayName("Background Image Layout")]
        [Category("General")]
        public BackgroundImageLayoutEnum BackImageLayout
        {
            get { return m_Frame.BackImageLayout; }
            set { 
                 FirePropertyChanged("BackImageLayout", m_Frame.BackImageLayout, value);
                 m_Frame.BackImageLayout= value;
                 // Maps the model enum onto WinForms ImageLayout; any value other than Center,
                 // None or Tile is stored in the model but leaves the control's layout as it was.
                 switch(m_Frame.BackImageLayout)
                 {
                     case BackgroundImageLayoutEnum.Center:
                         this.BackgroundImageLayout = ImageLayout.Center;
                         break;
                     case BackgroundImageLayoutEnum.None:
                         this.BackgroundImageLayout = ImageLayout.None;
                         break;
                     case BackgroundImageLayoutEnum.Tile:
                         this.BackgroundImageLayout = ImageLayout.Tile;
                         break;
                 }
                 FireOnPropertyChanged();
            }
        }
        [Category("General")]
        public string ModelName
        {
            get { return m_Frame.ModelName; }
            set {
                // A name the naming service finds in the portal's frame collection is refused with
                // a localized message box; the model keeps its old name and no event is raised.
                if (FrameNameExists(value))
                {
                    MessageBox.Show(PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAMENAME_EXISTS"), PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAME"));
                    return;
                }
                else
                {
                    m_Frame.ModelName = value; FireOnPropertyChanged();
                }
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
  
        #endregion

        #region Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            // Shifts all drawing by the auto-scroll offset so the border and text move with
            // scrolled content.
            Matrix transform = new Matrix(1, 0, 0, 1, this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
            e.Graphics.Transform = transform;
            transform.Dispose();

            // Border inset by one pixel on each side; the text is centered within the same
            // rectangle.
            Rectangle RectBorder = new Rectangle(1, 1, this.Size.Width - 2, this.Size.Height - 2);
            e.Graphics.DrawRectangle(Pens.Blue, RectBorder);
            e.Graphics.DrawString(m_FrameText, m_Font, Brushes.Gray, RectBorder, sf);
            
            base.OnPaint(e); 
        }

        /// <summary>
        /// Shows the model's Type string, falling back to the control's default text when no model
        /// is attached.
        /// </summary>
        public override string ToString() {
            if (m_Frame != null)
                return m_Frame.Type;
            else 
                return base.ToString();
        }

        /// <summary>
        /// Each of the three handlers below announces the change with the model's old value and the
        /// control's new one, then copies the control value into the model and raises
        /// OnPropertyChanged.
        /// </summary>
        private void Frame_LocationChanged(object sender, System.EventArgs e)
        {
            if (m_Frame != null && m_IsInitialized)
            {
                FirePropertyChanged("FramePosition", m_Frame.FramePosition, this.Location);
                m_Frame.FramePosition = this.Location; FireOnPropertyChanged();
            }
        }

        private void Frame_SizeChanged(object sender, System.EventArgs e)
        {
            if (m_Frame != null && m_IsInitialized)
            {
                FirePropertyChanged("FrameSize", m_Frame.FrameSize, this.Size);
                m_Frame.FrameSize = this.Size; FireOnPropertyChanged();
            }
        }

        private void Frame_BackColorChanged(object sender, System.EventArgs e)
        {
            if (m_Frame != null && m_IsInitialized)
            {
                FirePropertyChanged("BackgroundColor", m_Frame.BackgroundColor, BackColor);
                m_Frame.BackgroundColor = this.BackColor; FireOnPropertyChanged();
            }
        }

        private void ResizeWithinBorders(Size size)
        {
            int x, y;
            // With no border rectangle the requested size is applied unchanged.
            if (m_RectBorder == Rectangle.Empty)
                this.Size = size;
            else {
                
                    x = size.Width;
                    y = size.Height;

                    // Each axis is clipped separately: running past the far edge shrinks it by the
                    // overrun, starting before the near edge grows it by the gap. Example: border
                    // X 0 and width 500, Location.X 400, width 200 gives 600 > 500, so width
                    // becomes 200 - 100 = 100; with Location.X -20 and width 200 it becomes 220.
                    if (this.Location.X + size.Width > m_RectBorder.X + m_RectBorder.Width)
                    {
                        x -= this.Location.X + size.Width - (m_RectBorder.X + m_RectBorder.Width);
                    }
                    else if (this.Location.X < m_RectBorder.X)
                    {
                        x += m_RectBorder.X - this.Location.X;
                    }

                    if (this.Location.Y + size.Height > m_RectBorder.Y + m_RectBorder.Height)
                    {
                        y -= this.Location.Y + size.Height - (m_RectBorder.Y + m_RectBorder.Height);
                    }
                    else if (this.Location.Y < m_RectBorder.Y)
                    {
                        y += m_RectBorder.Y - this.Location.Y;
                    }
               

                // Only the size is adjusted; the control's location stays where it is.
                this.Size = new Size(x, y);
                
            }
        }

        #region Evento Disparadores
        
        protected void FireOnPropertyChanged(){
            if (OnPropertyChanged != null)
                OnPropertyChanged(this, new EventArgs());
        }
        #endregion

        protected void SetImage() {
            string Path;
            Image Img;            
            // An empty name disposes and clears the current image; a name whose file is missing
            // leaves the current image untouched.
            if (m_Frame.BackgroundImagePath != string.Empty)
            {
                Path = oXPortalManager.Manager.PortalDirectory + "\\" + @"Images\Layout" + "\\" + m_Frame.BackgroundImagePath;
                if (System.IO.File.Exists(Path))
                {
                    // The loaded image becomes the control background, drawn according to
                    // BackgroundImageLayout as set through BackImageLayout.
                    Img = PortalBuilder.IDEControls.ImageFile.Read(Path);
                    this.BackgroundImage = Img;
                }                                                
            }
            else
            {
                if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
            }
        }
        private void DeleteImage() {
            string Path;
            // Works on the path still held by the model; the image is disposed and detached before
            // File.Delete runs, so the control no longer refers to it when the file is removed.
            if (m_Frame.BackgroundImagePath != string.Empty)
            {
                if (this.BackgroundImage != null) this.BackgroundImage.Dispose();
                this.BackgroundImage = null;
                Path = oXPortalManager.Manager.PortalDirectory + "\\" + @"Images\Layout" + "\\" + m_Frame.BackgroundImagePath;
                if (System.IO.File.Exists(Path))
                {
                    System.IO.File.Delete(Path);
                }                 
            }
        }
        
        private bool FrameNameExists(string Name) {
            PortalBuilder.Model.CPortal Portal = null;
            // Gets the current portal from the model manager service; a failed result rethrows the
            // exception it carries.
            PortalBuilder.PortalServices.IPortalModelManagerService srvPortal = (PortalBuilder.PortalServices.IPortalModelManagerService)(PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(PortalBuilder.PortalServices.IPortalModelManagerService)));
            if (srvPortal != null)
            {
                PortalBuilder.Base.ServiceReturn<PortalBuilder.Model.CPortal> _SrvReturn = srvPortal.GetPortal();
                if (_SrvReturn.Sucess)
                    Portal = _SrvReturn.Object;
                else
                    throw _SrvReturn.Exception;
            }
           
            PortalBuilder.IDEServices.INamingService NameService = (PortalBuilder.IDEServices.INamingService)(PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.IDEServices.INamingService)));
            // The duplicate check itself is delegated to the naming service over the layout
            // model's frame collection.
            return NameService.NameExists(Portal.LayoutModel.FrameCollection, Name);
        }
        
        #endregion

        #region ICADFrame Members

        public PortalBuilder.Model.IPortalLayoutFrame Frame
        {
            get { return this.m_Frame; }
        }
        public event PortalBuilder.Base.Inercept.PropertyChangedHandler PropertyChanged;
        public event PortalBuilder.Base.Inercept.PropertyChangingHandler PropertyChanging;
        
        public bool FirePropertyChanging(string property, object oldValue, object newValue)
        {
            if (PropertyChanging != null)
                PropertyChanging(this, new PortalBuilder.Base.Inercept.PropertyChangingEventArgs(property,oldValue,newValue));

            // Always returns true: listeners are notified but cannot veto the change.
            return true ;
        }
        public void FirePropertyChanged(string property, object oldValue, object newValue)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PortalBuilder.Base.Inercept.PropertyChangedEventArgs(property, oldValue, newValue));

        }

        #endregion
        #region ICloneable Members

        /// <summary>
        /// The copy is a new plain ucFrame bound to the same model object, font and StringFormat,
        /// so edits through either control change one model; its m_IsInitialized stays false, so
        /// its size, location and color handlers do nothing, and a ucFrameMenu that does not
        /// override Clone also yields a ucFrame.
        /// </summary>
        public virtual object Clone()
        {
            ucFrame result = new ucFrame(m_Frame);
            result.m_Frame = this.m_Frame;
            result.m_Font = this.m_Font;
            result.sf = this.sf;
           
            return result;
        }

        #endregion
    }
}
