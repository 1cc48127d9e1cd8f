/*
 * An abstract design-time wrapper around an IPortalControl that exposes its properties for editing
 * and renders them as inline CSS fragments. Every property reads and writes the wrapped control
 * directly. Most setters then raise Refresh so the view can redraw. Width, Height, X and Y act
 * only when the value actually differs, and they also set the Changed flag. Subclasses supply the
 * markup through GetHTMLString and can assemble it from the Style* strings, which are rebuilt from
 * the current values on each read. PropertyChanging and PropertyChanged are raised only through
 * the two Fire methods, which ignore equal old and new values.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;

using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;
using PortalBuilder.IDEServices;
using PortalBuilder.Base.Undo;
using PortalBuilder.Base.Inercept;

namespace PageDesigner
{
    [PropertyChangedAttribute]
    public abstract class HTMLControl : IPortalControl, IBaseModel, ICloneable, INotifyPropertyChange
    {
        /// <summary>
        /// All property state lives in the wrapped control; this class holds only the Changed flag
        /// and its events.
        /// </summary>
        protected IPortalControl m_Control;

        /// <summary>
        /// Set by the Width, Height, X and Y setters, and cleared only by assigning Changed.
        /// </summary>
        private bool m_Changed = false;

        public abstract string GetHTMLString();

        public event EventHandler Refresh;

        public HTMLControl(IPortalControl control)
        {
            m_Control = control;
        }
        
        [Browsable(false)]
        public IPortalControl HostControl
        {
            get { return m_Control; }
        }
        
        #region WebControl Props
        public Unit Width
        {
            get { return m_Control.Width; }
            set
            {
                // Comparing first means assigning the same value neither marks the control changed
                // nor raises Refresh; Height, X and Y follow the same pattern.
                if (m_Control.Width != value)
                {
                    m_Control.Width = value;
                    m_Changed = true;
                    OnRefresh();
                }
            }
        }
        public Unit Height
        {
            get { return m_Control.Height; }
            set
            {
                if (m_Control.Height != value)
                {
                    m_Control.Height = value;
                    m_Changed = true;
                    OnRefresh();
                }
            }
        }
		public int X
		{
			get { return m_Control.X; }
			set
			{
                if (m_Control.X != value)
				{
                    m_Control.X = value;
					m_Changed = true;
					OnRefresh();
				}
			}
		}
		public int Y
		{
			get { return m_Control.Y; }
			set
			{
                if (m_Control.Y != value)
				{
                    m_Control.Y = value;
					m_Changed = true;
					OnRefresh();
				}
			}
		}

        public string Text
        {
            get 
            {
                // With a string id set, the getter returns the language service's text for that
                // id, so a value assigned through the setter is stored but not what is read back.
                if (string.IsNullOrEmpty(STR_ID))
                    return m_Control.Text;
                else
                {
                    PortalBuilder.Base.ILanguageService langService = oXPortalServices.Services.GetService(typeof(PortalBuilder.Base.ILanguageService)) as PortalBuilder.Base.ILanguageService;

                    return langService.GetString(m_Control.STR_ID);
                }
            }
            set 
            { 
                m_Control.Text = value;
                OnRefresh();
            }            
        }
        public bool Visible
        {
            get { return m_Control.Visible; }
            set
            {
                m_Control.Visible = value;
                OnRefresh();
            }
        }
        public bool Enabled
        {
            get { return m_Control.Enabled; }
            // This setter only writes through; it neither raises Refresh nor sets Changed.
            set 
            { 
                m_Control.Enabled = value; 
            }
        }
		[Browsable(false)]
		[EditorAttribute(typeof(System.Web.UI.Design.WebControls.StyleCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]	
		public CssStyleCollection ControlStyle
        {
            get { return m_Control.ControlStyle; }
            set 
            {
                m_Control.ControlStyle = value;
                OnRefresh();
            }
        }

        public event EventHandler OnClick;
        
        public Color BackColor
        {
            get { return m_Control.BackColor; }
            set 
            { 
                m_Control.BackColor = value;
                OnRefresh();
            }
        }
        public Color ForeColor
        {
            get { return m_Control.ForeColor; }
            set 
            { 
                m_Control.ForeColor = value;
                OnRefresh();
            }
        }
        public Font TextFont
        {
            get { return m_Control.TextFont; }
            set 
            {
                m_Control.TextFont = value;
                OnRefresh();
            }
        }
        public System.Web.UI.WebControls.BorderStyle BorderStyle
        {
            get { return m_Control.BorderStyle; }
            set 
            {
                m_Control.BorderStyle = value;
                OnRefresh();
            }
        }
        public Unit BorderWidth
        {
            get { return m_Control.BorderWidth; }
            set
            {
                m_Control.BorderWidth = value;
                OnRefresh();
            }
        }
        public Color BorderColor
        {
            get { return m_Control.BorderColor; }
            set
            {
                m_Control.BorderColor = value;
                OnRefresh();
            }
        }

		/// <summary>
		/// The editor and converter are named by type-name strings, so they are resolved at design
		/// time and this assembly needs no reference to them.
		/// </summary>
		[EditorAttribute("PortalBuilder.Editors.StringIDPropertyEditor, obleRix.LanguageEditor", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverterAttribute("PortalBuilder.Editors.StringIDTypeConverter, obleRix.LanguageEditor")]
		public string STR_ID
        {
            get { return m_Control.STR_ID; }
            set
            {
                m_Control.STR_ID = value;
                OnRefresh();
            }
        }

        [Browsable(true)]
        public string ModelName
        {
            get
            {
                return m_Control.ModelName;
            }
            set 
            {
                // The new name is checked against the controls of the page open in the active
                // designer window. If any of them already uses it, a message box is shown and the
                // old name is kept.
                IPageModelDesigner des = PortalBuilder.IDE.oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IPageModelDesigner;
                
                INamingService NS = oXIDEServices.Services.GetService(typeof(INamingService)) as INamingService;
                
                if (NS.NameExsist((des.Model as IPortalPage).PortalControls, value))
                {
                    MessageBox.Show("Model name exists!");
                    return;
                }
                else
                {
                        m_Control.ModelName = value;
                        OnRefresh();
                }
            }
        }

        [Browsable(false)]
        public string UMID
        {
            get
            {
                return m_Control.UMID;
            }
            set 
            {
                m_Control.UMID = value;
                OnRefresh();
            }
        }

        [Browsable(false)]
        public string Type
        {
            get { return m_Control.Type; }
        }
        #endregion

        /// <summary>
        /// The null check lets setters run when no view has subscribed to Refresh.
        /// </summary>
        protected virtual void OnRefresh()
        {
            if (Refresh != null)
                Refresh(this, EventArgs.Empty);
        }

        [Browsable(false)]
        public string ID
        {
            // Both this property and UMID return the same identifier.
            get { return m_Control.UMID; }
        }

        [Browsable(false)]
        public IPortalControl Control
        {
            get { return m_Control; }
        }

        #region STR values
        [Browsable(false)]
        public string style
        {
            // Like StylePosition, this is a format string to fill with string.Format; filling it
            // with "width: 10px;" gives style="width: 10px;".
            get { return "style=\"{0}\""; }
        }

        [Browsable(false)]
        public string StyleWidth
        {
            // Unit prints its own unit, so a width of 100 pixels gives "width: 100px;".
            get { return "width: " + Width + ";"; }
        }

        [Browsable(false)]
        public string StyleHeight
        {
            get { return "height: " + Height + ";"; }
        }

        [Browsable(false)]
        public string StylePosition
        {
            get { return "position: {0};"; }
        }

        [Browsable(false)]
        public string StyleLeft
        {
            // X is a plain int with "px" appended, so X = 15 gives "left: 15px;".
            get { return "left: " + X + "px;"; }
        }

			[Browsable(false)]
			public string StyleTop
			{
				get { return "top: " + Y + "px;"; }
			}

        [Browsable(false)]
        public string StyleBorder
        {
            get
            {
                WebColorConverter c = new WebColorConverter();

                // A 1px solid red border gives "border: 1px Solid Red;", because the enum prints
                // its member name and WebColorConverter prints named colors by name.
                return "border: " + BorderWidth + " " + BorderStyle.ToString() + " " + c.ConvertToString(BorderColor) + ";";
            }
        }

        [Browsable(false)]
        public string StyleFont
        {
            get
            {
                string str = "";

				// The font size is written in points, taken from the Font's size in points, so
				// a 8.25pt font gives "font-size: 8.25pt;".
				str += "font-family: " + TextFont.FontFamily.Name + "; font-size: " + TextFont.SizeInPoints + "pt; ";
                if (TextFont.Italic)
                    str += "font-style: italic;";
                // With both underline and strikeout set, this produces "text-decoration: underline
                // line-through ;".
                if (TextFont.Underline || TextFont.Strikeout)
                {
                    str += "text-decoration: ";
                    if (TextFont.Underline)
                        str += "underline ";
                    if (TextFont.Strikeout)
                        str += "line-through ";
                    str += ";";
                }
                if (TextFont.Bold)
                    str += "font-weight: bold;";

                return str;
            }
        }

        [Browsable(false)]
        public string StyleBackgroungColor
        {
            get
            {
                WebColorConverter c = new WebColorConverter();

                // Colors without a name convert to hex, so the form gray FromArgb(215, 215, 215)
                // gives "background-color: #D7D7D7;".
                return "background-color: " + c.ConvertToString(BackColor) + ";";
            }
        }

        [Browsable(false)]
        public string StyleForeColor
        {
            get
            {
                WebColorConverter c = new WebColorConverter();

                return "color: " + c.ConvertToString(ForeColor) + ";";
            }
        }
        #endregion

        #region IRefreshable Members
        [Browsable(false)]
        [NotUndoableProperty]
        public bool Changed
        {
            get
            {
                return m_Changed;
            }
            set
            {
                m_Changed = value;
            }
        }

        #endregion

        public override string ToString()
        {
            if (m_Control == null)
                return base.ToString();
            // Lists and the property grid show the control by its model name.
            return ModelName;
        }

        #region ICloneable Members

        [Browsable(false)]
        public virtual object Clone()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        public event PropertyChangedHandler PropertyChanged;
        public event PropertyChangingHandler PropertyChanging;

        /// <summary>
        /// When the values are equal, or both are null or the same reference, no event is raised
        /// and true is returned, the same value a handler-cancelled change gives. Otherwise the
        /// result is whatever Cancel a PropertyChanging handler set; boxed 5 against boxed 5
        /// returns true through Equals.
        /// </summary>
        public bool FirePropertyChanging(string property, object oldValue, object newValue)
        {
            if (oldValue != null && oldValue.Equals(newValue))
                return true;
            if (oldValue == newValue)
                return true;
            PortalBuilder.Base.Inercept.PropertyChangingEventArgs e = new PortalBuilder.Base.Inercept.PropertyChangingEventArgs(property, oldValue, newValue);
            if (PropertyChanging != null)
                PropertyChanging(this, e);

            return e.Cancel;
        }

        public void FirePropertyChanged(string property, object oldValue, object newValue)
        {
            // The same equality filter as FirePropertyChanging applies, so a set that changes
            // nothing raises no PropertyChanged.
            if (oldValue != null && oldValue.Equals(newValue))
                return;
            if (oldValue == newValue)
                return;
            if (PropertyChanged != null)
                PropertyChanged(this, new PortalBuilder.Base.Inercept.PropertyChangedEventArgs(property, oldValue, newValue));
        }

        [Browsable(false)]
        public IPortalPage ParentPage
        {
            // The parent page passes straight through, with no Refresh and no Changed flag.
            get { return m_Control.ParentPage; }
            set { m_Control.ParentPage = value; }
        }
    }
}
