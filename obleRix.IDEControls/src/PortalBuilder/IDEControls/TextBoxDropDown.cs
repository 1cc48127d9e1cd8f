/*
 * A TextBox with a "..." button inside its right edge that opens a value-picking drop-down. A
 * button click raises ShowDropDownControl, and unless a handler marks it handled, an instance of
 * DropDownControlType is created and hosted in a ToolStripDropDown under the box. The class also
 * acts as an IWindowsFormsEditorService, so a type editor can hand over its own control through
 * DropDownControl. Controls that implement IDropDownControl receive this host and SelectedValue,
 * may veto closing, and on close their Value becomes SelectedValue and Text. The field con holds
 * the shown control from opening until the Closed handler clears it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace PortalBuilder.IDEControls
{
    public class TextBoxDropDown : TextBox, IWindowsFormsEditorService, IDropDownControlHost
    {
        private System.ComponentModel.IContainer components = null;
        private Control m_DropDownControl = null;
        private Type m_DropDownControlType = null;
        private object m_SelectedValue = null;
        private bool m_InternalClose = false;
        private Button m_Button = null;
        private ToolStripControlHost m_ControlHost = null;
        private ToolStripDropDown dropDown = null;
        private object m_Instance = null;
        private string m_PropertyName = null;
        private ITypeDescriptorContext m_Context = null;
        /// <summary>
        /// Non-null only while a drop-down is open. OnGotFocus reads it to keep the button hidden
        /// during that time.
        /// </summary>
        Control con = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public TextBoxDropDown()
        {
            InitializeComponent();
            // The button lives in the text box's own Controls collection, docked right, so it
            // covers the last 21 pixels of the edit area. It stays hidden until focus arrives.
            m_Button = new Button();
            m_Button.Dock = System.Windows.Forms.DockStyle.Right;
            m_Button.Text = "...";
            m_Button.Click += new EventHandler(m_Button_Click);
            m_Button.GotFocus += new EventHandler(m_Button_GotFocus);
            m_Button.LostFocus += new EventHandler(m_Button_LostFocus);
            m_Button.Width = 21;
            m_Button.Visible = false;
            Controls.Add(m_Button);
        }
        ~TextBoxDropDown()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing && dropDown != null)
            {
                dropDown.Dispose();
                dropDown = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.Name = "TextBoxDropDown";
            this.ResumeLayout(false);
        }

        #region TextBox Overrides

        /// <summary>
        /// Ensure we handle either a focus or lost focus on the textbox
        /// or the button
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // The button reappears on focus only when no drop-down is open.
            if(con == null)
                m_Button.Visible = true;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // If focus has moved onto the button itself, the button stays visible. Its own
            // LostFocus is forwarded here, so it hides once focus leaves both controls.
            if (!m_Button.Focused)
                m_Button.Visible = false;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The null check matters because setting Font in InitializeComponent can resize the
            // box before the constructor has created m_Button.
            if (m_Button != null)
                m_Button.Height = this.Height;
        }

        #endregion


        #region Properties

        public Control DropDownControl
        {
            get { return m_DropDownControl; }
        }

        /// <summary>
        /// Type of dropdown control to show
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Type DropDownControlType
        {
            get { return m_DropDownControlType; }
            set { m_DropDownControlType = value; }
        }

        /// <summary>
        /// Value currently selected in dropdown (if any)
        /// </summary>
        public object SelectedValue
        {
            get { return m_SelectedValue; }
            set { m_SelectedValue = value; }
        }

        /// <summary>
        /// Shows our Dropdown for the disigner
        /// </summary>
        private void ShowDropDown()
        {

            try
            {
                // A null DropDownControlType makes Activator throw. A type that is not a Control
                // yields null from the cast, and the next line then throws. Either way the catch
                // below shows the exception text in a message box and no drop-down opens.
                con = Activator.CreateInstance(this.DropDownControlType) as Control;
                con.Dock = DockStyle.Fill;
                ShowDropDown(con);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shows our Dropdown for the disigner and compatible with the editor system
        /// </summary>
        private void ShowDropDown(Control con)
        {
            try
            {
                // The host and the current SelectedValue are handed over before showing. This lets
                // the control start from the existing value and close itself through
                // CloseDropDown.
                if (con is IDropDownControl)
                {
                    (con as IDropDownControl).DropDownHost = this;
                    (con as IDropDownControl).Value = this.SelectedValue;
                }

                // Pinning the minimum to the control's current size keeps the auto-sizing host
                // from shrinking it.
                con.MinimumSize = con.Size;

                this.m_ControlHost = new ToolStripControlHost(con);
                this.m_ControlHost.Size = new System.Drawing.Size(300, 300);
                this.m_ControlHost.AutoSize = true;
                this.m_ControlHost.Padding = System.Windows.Forms.Padding.Empty;

                if (this.dropDown != null)
                    this.dropDown.Dispose();
                this.dropDown = new ToolStripDropDown();
                this.dropDown.Items.Add(m_ControlHost);
                this.dropDown.Closing += new ToolStripDropDownClosingEventHandler(dropDown_Closing);
                this.dropDown.Closed += new ToolStripDropDownClosedEventHandler(dropDown_Closed);
                // The point is in this control's coordinates, so the drop-down opens flush with
                // the left edge and just below the box. For example, a box 20 pixels high gives
                // (0, 20).
                this.dropDown.Show(this, new Point(0, this.Height));

                // Show does not wait for the drop-down to close, so this reset happens right after
                // opening. Any earlier CloseDropDown flag therefore cannot leak into this
                // drop-down's focus-change check.
                m_InternalClose = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Limits focus manipulation amongst the control and button control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_Button_LostFocus(object sender, EventArgs e)
        {
            OnLostFocus(e);
        }

        /// <summary>
        /// Limits focus manipulation amongst the control and button control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_Button_GotFocus(object sender, EventArgs e)
        {
            this.OnGotFocus(e);
        }

        /// <summary>
        /// Display the dropdown control button has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_Button_Click(object sender, EventArgs e)
        {
            // Subscribers see this control in the args and can set Handled to supply their own
            // drop-down, for example through the editor service. In that case the default one
            // built from DropDownControlType is skipped.
            ShowDropDownControlArgs args = new ShowDropDownControlArgs(this);
            if(ShowDropDownControl != null)
                  ShowDropDownControl(this, args);
            if (!args.Handled)
                ShowDropDown();
        }

        /// <summary>
        /// Closing event for the dropdown we've shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {

            // Vetoes run in order, and the first cancel stops the chain. A close caused by the
            // application losing focus, and not requested through CloseDropDown, asks
            // AllowDropDownCloseFocusChange. After that, any close asks AllowDropDownClose.
            if (con is IDropDownControl)
            {
                if (e.CloseReason == ToolStripDropDownCloseReason.AppFocusChange && !m_InternalClose) 
                    e.Cancel = !(con as IDropDownControl).AllowDropDownCloseFocusChange;
               if (e.Cancel) return;
                e.Cancel = !(con as IDropDownControl).AllowDropDownClose;
                
            }
            
            if (e.Cancel) return;

            // DropDownClosing subscribers get the last word. Their Cancel starts false and
            // replaces e.Cancel, so they can only keep the drop-down open.
            CancelEventArgs args = new CancelEventArgs(false);
            if (this.DropDownClosing != null)
                this.DropDownClosing(this, args);
            e.Cancel = args.Cancel;
        }

        /// <summary>
        /// Cleanup stuffs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (con is IDropDownControl)
            {
                // The chosen value is read back only from IDropDownControl implementations. A null
                // value clears Text to empty rather than showing "null".
                object dropDownValue = (con as IDropDownControl).Value;
                this.Text = dropDownValue != null ? dropDownValue.ToString() : string.Empty;
                m_SelectedValue = dropDownValue;
            }

            // The host is emptied and disposed on every close, and a new host and drop-down are
            // built on the next open. Only the dropDown field itself survives between openings.
            this.dropDown.Items.Clear();
            this.m_ControlHost.Dispose();
            this.m_ControlHost = null;
            con = null;

            // Removal works with a fresh delegate because delegates compare equal by target and
            // method. Without it, the kept dropDown would still call these handlers.
            this.dropDown.Closing -= new ToolStripDropDownClosingEventHandler(dropDown_Closing);
            this.dropDown.Closed -= new ToolStripDropDownClosedEventHandler(dropDown_Closed);

            if (this.DropDownClosed != null)
                this.DropDownClosed(this, EventArgs.Empty);
        }

        public void CloseDropDown()
        {
            // The flag is set before Close so the Closing handler treats this close as requested
            // and skips the focus-change veto. It stays true until the next opening resets it.
            this.m_InternalClose = true;
            if (this.dropDown != null)
                this.dropDown.Close();
        }


        #endregion

        /// <summary>
        /// The control supplied by the type editor is shown as given, bypassing
        /// DropDownControlType. The call returns once the drop-down has closed.
        /// </summary>
        void IWindowsFormsEditorService.DropDownControl(System.Windows.Forms.Control control)
        {
            con = control;
            ShowDropDown(con);
            while (this.dropDown != null && this.dropDown.Visible)
                Application.DoEvents();
        }

        public event ShowDropDownControlDelegate ShowDropDownControl;

        public event EventHandler DropDownClosed;

        public event CancelEventHandler DropDownClosing;

        public DialogResult ShowDialog(Form dialog)
        {
            // The dialog runs modally with no owner passed.
            return dialog.ShowDialog();
        }

        /// <summary>
        /// Gets and sets the instance to provide context for the typedesriptor service
        /// </summary>
        public object Instance { get { return m_Instance; } set { m_Instance = value; } }

        /// <summary>
        /// Gets and sets the property name to provide context for the typedescriptor service
        /// </summary>
        public string PropertyName { get { return m_PropertyName; } set { m_PropertyName = value; } }

        public ITypeDescriptorContext Context
        {
            get 
            {
                // The context is built lazily on first read from Instance and PropertyName, so
                // those must be set first. Later changes to them are ignored unless Context is set
                // to null.
                if (m_Context == null)
                    m_Context = new TypeContext(this.Instance, this.PropertyName);

                return m_Context;
            }
            set { m_Context = value; }
        }

        internal class TypeContext : System.ComponentModel.ITypeDescriptorContext, IServiceProvider
        {
            private PropertyDescriptor m_PropertyDescriptor;
            private object m_Instance = null;
            private string m_PropertyName = null;

            public TypeContext(object instance, string propertyName)
            {
                m_Instance = instance;
                m_PropertyName = propertyName;
                // Find is called with ignoreCase true, so "text" matches a Text property. A
                // missing name leaves PropertyDescriptor null.
                if (m_Instance != null && !string.IsNullOrEmpty(propertyName))
                {
                    PropertyDescriptorCollection col = TypeDescriptor.GetProperties(m_Instance);
                    m_PropertyDescriptor = col.Find(propertyName, true);
                }
            }

            #region ITypeDescriptorContext Members

            public System.ComponentModel.IContainer Container
            {
                get { return null; }
            }

            public object Instance
            {
                get { return m_Instance; }
            }

            public void OnComponentChanged()
            {
                
            }

            /// <summary>
            /// Every change request is allowed, and OnComponentChanged above does nothing, so no
            /// change notification reaches any designer.
            /// </summary>
            public bool OnComponentChanging()
            {
                return true;
                
            }

            public PropertyDescriptor PropertyDescriptor
            {
                get { return m_PropertyDescriptor; }
            }

            #endregion

            #region IServiceProvider Members

            /// <summary>
            /// Every service request throws, whatever the type asked for.
            /// </summary>
            public object GetService(Type serviceType)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            #endregion
        }

    }
}
