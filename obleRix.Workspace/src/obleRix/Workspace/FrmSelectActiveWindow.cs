/*
 * Implements a Ctrl-held window switcher popup. While Ctrl is down, the constructor gathers the
 * workspace pads and window contents into an ActivWindowsList, putting entries with pad content in
 * the left panel and the rest in the right. The form listens to a global keyboard hook: Down or
 * Tab and Up move the selection, and releasing Ctrl closes the form. On closing, the chosen window
 * is selected, or the chosen pad activated, and the hook listener is detached. ShowForm shows at
 * most one instance at a time, modally over the main form.
 */
using PortalBuilder.Base.KeyboardHook;
using PortalBuilder.IDE;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace obleRix.Workspace
{
    using static PortalBuilder.IDE.oXWorkSpace;
    public class FrmSelectActiveWindow : Form, IKeyboardListener
    {
        private ucActivWindow.ActivWindowsList m_ActivWindowList = new ucActivWindow.ActivWindowsList();
        Color m_BorderColor = Color.FromArgb(49, 106, 197);
        
        /// <summary>
        /// This is non-null only while ShowForm's modal dialog is running, which blocks re-entry.
        /// </summary>
        static FrmSelectActiveWindow FrmInstance;

        private Panel pnlDown;
        private Panel pnlLeft;
        private Panel pnlRight;
        private Panel pnlOpis;
        private Label lblPads;
        private Label lblSelectedName;
        private Label label1;
        private Label lblSelectedOpis;
        private IContainer components = null;

        #region .Ctor

        public FrmSelectActiveWindow()
        {
            InitializeComponent();

            // The list is filled only if Ctrl is still held; otherwise OnShown closes the empty
            // form.
            if (Control.ModifierKeys == Keys.Control)
            {
                m_ActivWindowList.Add(PortalBuilder.IDE.oXWorkSpace.WorkSpace.Pads);
                m_ActivWindowList.Add(PortalBuilder.IDE.oXWorkSpace.WorkSpace.WindowContents);

                m_ActivWindowList.SelectNext();
                m_ActivWindowList.SelectFirstWindow();
                // Setting this label's Text fires TextChanged, which refills the description
                // label.
                lblSelectedName.Text = m_ActivWindowList.ActivWindow.Title;

                //add evt 
                pnlLeft.ControlAdded += new ControlEventHandler(pnlLeft_ControlAdded);
                // The handlers are attached before the entries are added, so each entry is brought
                // to the front of the z-order as it is added.
                pnlRight.ControlAdded += new ControlEventHandler(pnlLeft_ControlAdded);
                //end add evt

                foreach (ucActivWindow window in m_ActivWindowList)
                    if (window.PadContent != null) pnlLeft.Controls.Add(window);
                    else pnlRight.Controls.Add(window);
            }
            // The hook is attached even when Ctrl is not held; OnClosing detaches it.
            PortalBuilder.Base.KeyboardHook.oXKeyboardListener.Provider.Attach(this);
        }

        #endregion .Ctor

        #region Method (>>Dialog<<)

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, this.Width, this.Height), m_BorderColor, ButtonBorderStyle.Solid);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Each panel already holds one header label. For example, a header plus four entries
            // gives (5 − 2) × 20 = 60 px; a panel with only its header gives −20. The form grows
            // by the larger of the two values, plus 10.
            int leftMax = (pnlLeft.Controls.Count - 2) * 20;
            int rightMax = (pnlRight.Controls.Count - 2) * 20;

            if (leftMax > rightMax) this.Height += leftMax; else this.Height += rightMax;
            this.Height += 10;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Covers Ctrl being released before the form appeared.
            if (Control.ModifierKeys != Keys.Control) Close();
        }

        private void pnlLeft_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.BringToFront();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Window content takes priority over pad content when activating the final choice.
            if (m_ActivWindowList.ActivWindow != null)
            {
                if (m_ActivWindowList.ActivWindow.WindowContent != null) m_ActivWindowList.ActivWindow.WindowContent.WorkspaceWindow.SelectWindow();
                else if (m_ActivWindowList.ActivWindow.PadContent != null) WorkSpace.WorkspaceLayout.ActivatePad(m_ActivWindowList.ActivWindow.PadContent);
            }

            m_ActivWindowList.Clear();
            // Detaching stops further Notify calls after the list has been cleared.
            oXKeyboardListener.Provider.Deattach(this);
        }

        public static void ShowForm()
        {
            // ShowDialog blocks until the form closes; the instance is then disposed and the guard
            // reset.
            if (FrmInstance == null)
            {
                FrmInstance = new FrmSelectActiveWindow();
                FrmInstance.ShowDialog(WorkSpace.MainForm);
                FrmInstance.Dispose();
                FrmInstance = null;
            }
        }

        #endregion


        #region Metods

        private void pnlOpis_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, pnlOpis.Width, pnlOpis.Height), m_BorderColor, ButtonBorderStyle.Solid);
        }

        public void Notify(KeybordHookEventArgs e)
        {
            // Any hook event arriving while Ctrl is not held closes the switcher. This is how
            // releasing Ctrl commits the selection.
            if (!e.Control)
            {
                Close();
            }
            else if (e.KeyStrokEvent == KeyStrokeEvents.KeyDown)
            {
                switch (e.Key)
                {
                    case Keys.Down:
                    case Keys.Tab:
                        m_ActivWindowList.SelectNext();
                        lblSelectedName.Text = m_ActivWindowList.ActivWindow.Title;
                        break;
                    case Keys.Up:
                        m_ActivWindowList.SelectPrevious();
                        lblSelectedName.Text = m_ActivWindowList.ActivWindow.Title;
                        break;
                    // Right is accepted but does nothing.
                    case Keys.Right:
                        break;
                }
            }
        }

        private void lblSelectedName_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Wired to lblSelectedName.TextChanged, not to this label. It clears the description,
        /// then, for an IModelDesigner with a model, shows the type and the UMID; ModelName is
        /// passed but has no placeholder.
        /// </summary>
        private void lblSelectedOpis_TextChanged(object sender, EventArgs e)
        {
            lblSelectedOpis.Text = "";
            if (m_ActivWindowList != null && m_ActivWindowList.ActivWindow != null)
            {
                if (m_ActivWindowList.ActivWindow.WindowContent != null)
                {
                    if (m_ActivWindowList.ActivWindow.WindowContent is IModelDesigner)
                    {
                        IModelDesigner des = m_ActivWindowList.ActivWindow.WindowContent as IModelDesigner;

                        if (des.Model != null) lblSelectedOpis.Text = string.Format("Type:{2}\nUMID:{1}", des.Model.ModelName, des.Model.UMID, des.Model.Type);
                    }
                }
            }
        }
        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlDown = new Panel();
            this.pnlOpis = new Panel();
            this.lblSelectedOpis = new Label();
            this.lblSelectedName = new Label();
            this.pnlLeft = new Panel();
            this.lblPads = new Label();
            this.pnlRight = new Panel();
            this.label1 = new Label();
            this.pnlDown.SuspendLayout();
            this.pnlOpis.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDown
            // 
            this.pnlDown.Controls.Add(this.pnlOpis);
            this.pnlDown.Dock = DockStyle.Bottom;
            this.pnlDown.Location = new Point(10, 43);
            this.pnlDown.Name = "pnlDown";
            this.pnlDown.Padding = new Padding(1);
            this.pnlDown.Size = new Size(340, 62);
            this.pnlDown.TabIndex = 0;
            // 
            // pnlOpis
            // 
            this.pnlOpis.Controls.Add(this.lblSelectedOpis);
            this.pnlOpis.Controls.Add(this.lblSelectedName);
            this.pnlOpis.Dock = DockStyle.Fill;
            this.pnlOpis.Location = new Point(1, 1);
            this.pnlOpis.Name = "pnlOpis";
            this.pnlOpis.Padding = new Padding(1);
            this.pnlOpis.Size = new Size(338, 60);
            this.pnlOpis.TabIndex = 0;
            this.pnlOpis.Paint += new PaintEventHandler(this.pnlOpis_Paint);
            // 
            // lblSelectedOpis
            // 
            this.lblSelectedOpis.AutoEllipsis = true;
            this.lblSelectedOpis.Dock = DockStyle.Fill;
            this.lblSelectedOpis.Location = new Point(1, 26);
            this.lblSelectedOpis.Name = "lblSelectedOpis";
            this.lblSelectedOpis.Size = new Size(336, 33);
            this.lblSelectedOpis.TabIndex = 2;
            // 
            // lblSelectedName
            // 
            this.lblSelectedName.Dock = DockStyle.Top;
            this.lblSelectedName.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblSelectedName.Location = new Point(1, 1);
            this.lblSelectedName.Name = "lblSelectedName";
            this.lblSelectedName.Size = new Size(336, 25);
            this.lblSelectedName.TabIndex = 1;
            this.lblSelectedName.Text = "Pads";
            this.lblSelectedName.TextAlign = ContentAlignment.MiddleLeft;
            this.lblSelectedName.TextChanged += new EventHandler(this.lblSelectedOpis_TextChanged);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lblPads);
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(10, 10);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new Padding(0, 0, 5, 0);
            this.pnlLeft.Size = new Size(170, 33);
            this.pnlLeft.TabIndex = 1;
            // 
            // lblPads
            // 
            this.lblPads.Dock = DockStyle.Top;
            this.lblPads.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.lblPads.Location = new Point(0, 0);
            this.lblPads.Name = "lblPads";
            this.lblPads.Size = new Size(165, 13);
            this.lblPads.TabIndex = 0;
            this.lblPads.Text = "Pads";
            this.lblPads.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.label1);
            this.pnlRight.Dock = DockStyle.Fill;
            this.pnlRight.Location = new Point(180, 10);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Padding = new Padding(5, 0, 0, 0);
            this.pnlRight.Size = new Size(170, 33);
            this.pnlRight.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Top;
            this.label1.Font = new Font("Verdana", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new Point(5, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(165, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Windows";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FrmSelectActiveWindow
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = Color.FromArgb(215, 215, 215);
            this.ClientSize = new Size(360, 115);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlDown);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FrmSelectActiveWindow";
            this.Padding = new Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmSelectActiveWindow";
            this.pnlDown.ResumeLayout(false);
            this.pnlOpis.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
