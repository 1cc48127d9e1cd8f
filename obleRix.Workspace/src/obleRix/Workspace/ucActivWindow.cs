/*
 * A selectable row that shows the icon and title of a pad or an open window content, drawn with a
 * blue fill and border while Selected. The nested ActivWindowsList holds such rows, builds them
 * from the workspace's collections and tracks one selected index. It moves next and previous with
 * wrap-around, so a caller can step through rows and read the chosen one from ActivWindow.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
	public class ucActivWindow : UserControl
	{
        #region controls
        private PictureBox pbImage;
        private Label lblName;
#endregion

        #region Private Member

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds either an IPadContent or an IWindowContent; PadContent and WindowContent return it
        /// cast, and the property of the other kind returns null.
        /// </summary>
        private object m_Owner = null;
        private bool m_Selected = false;
        private Color m_BorderColor = Color.FromArgb(49, 106, 197);
        private Color m_FillColor = Color.FromArgb(193, 210, 238);

        #endregion Private Member

        public ucActivWindow()
        {
            // Init the InitalizeComponent
            //
            InitializeComponent();
            this.DoubleBuffered = true;
            this.Dock = DockStyle.Top;
            // The transparent-background style must be enabled before BackColor is set to
            // Color.Transparent, which WinForms otherwise rejects.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
            this.BackColor = Color.Transparent;
        }

        public ucActivWindow(IPadContent padContent)
            : this()
        {
            m_Owner = padContent;
            if (padContent.Icon != null) {
                // The row shows its own clone of the pad's icon.
                this.pbImage.Image = padContent.Icon.Clone() as Image;
            }
            lblName.Text = padContent.Title;
        }

        public ucActivWindow(IWindowContent windowContent)
            : this()
        {
            m_Owner = windowContent;
            // The content must have a WorkspaceWindow, since its title is read here.
            lblName.Text = windowContent.WorkspaceWindow.Title;
        }

        ~ucActivWindow()
        {
            m_Owner = null;
        }

        public string Title
        {
            get { return this.lblName.Text; }
        }

        public IPadContent PadContent
        {
            get { return m_Owner as IPadContent; }
        }

        public IWindowContent WindowContent
        {
            get { return m_Owner as IWindowContent; }
        }

        public bool Selected
        {
            get { return m_Selected; }
            set
            {
                m_Selected = value;
                // Invalidate makes OnPaint redraw the highlight for the new state.
                this.Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Selected)
            {
                // The highlight fills the whole control, then a one-pixel border is drawn around
                // its edge.
                using (SolidBrush fillBrush = new SolidBrush(m_FillColor))
                    e.Graphics.FillRectangle(fillBrush, 0, 0, this.Width, this.Height);
                ControlPaint.DrawBorder(e.Graphics, new Rectangle(0, 0, this.Width, this.Height), m_BorderColor, ButtonBorderStyle.Solid);
            }
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            m_Owner = null;
            // Clean up any resources being used.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbImage = new System.Windows.Forms.PictureBox();
            this.lblName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pbImage
            // 
            this.pbImage.BackColor = System.Drawing.Color.Transparent;
            this.pbImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbImage.Location = new System.Drawing.Point(1, 1);
            this.pbImage.Name = "pbImage";
            this.pbImage.Size = new System.Drawing.Size(20, 18);
            this.pbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pbImage.TabIndex = 0;
            this.pbImage.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.AutoEllipsis = true;
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Location = new System.Drawing.Point(21, 1);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(148, 18);
            this.lblName.TabIndex = 1;
            this.lblName.Text = "label1";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucActivWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.pbImage);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucActivWindow";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(170, 20);
            ((System.ComponentModel.ISupportInitialize)(this.pbImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        internal class ActivWindowsList : List<ucActivWindow>
        {
            /// <summary>
            /// -1 means no row is selected.
            /// </summary>
            private int m_SelectedIndex = -1;

            public ActivWindowsList()
            {
            }

            public void Add(WindowContentCollection windowContents)
            {
                foreach (IWindowContent content in windowContents)
                {
                    this.Add(new ucActivWindow(content));
                }
            }

            public void Add(PadContentCollection padContents)
            {
                foreach (IPadContent content in padContents)
                {
                    this.Add(new ucActivWindow(content));
                }
            }

            public void SelectNext()
            {
                // Clears the old highlight only when the index is valid, then moves forward with
                // wrap-around: with 3 rows, index 2 moves to 0, and from -1 the first move selects
                // 0. On an empty list the final indexer throws.
                if (m_SelectedIndex >= 0 && m_SelectedIndex < this.Count) this[m_SelectedIndex].Selected = false;
                m_SelectedIndex++;
                if (m_SelectedIndex >= this.Count) m_SelectedIndex = 0;
                this[m_SelectedIndex].Selected = true;
            }

            public void SelectPrevious()
            {
                if (m_SelectedIndex >= 0 && m_SelectedIndex < this.Count) this[m_SelectedIndex].Selected = false;
                // Moves back with wrap-around: with 3 rows, both index 0 and index -1 go to 2.
                m_SelectedIndex--;
                if (m_SelectedIndex < 0) m_SelectedIndex = this.Count - 1;
                this[m_SelectedIndex].Selected = true;
            }

            public void SelectFirstWindow(){
               // Selects the first row that wraps a window content and skips pad rows; if there is
               // none, the selection stays as it was.
               int index = -1;
               foreach (ucActivWindow activwindow in this){
                   index++; 
                   if (activwindow.WindowContent != null){
								       if (m_SelectedIndex >= 0 && m_SelectedIndex < this.Count) this[m_SelectedIndex].Selected = false;
								       m_SelectedIndex = index;
								       if (m_SelectedIndex >= this.Count) m_SelectedIndex = 0;
								       this[m_SelectedIndex].Selected = true;						   
			  					 break;
								  }
						    }				
				}

            public ucActivWindow ActivWindow
            {
                get{
                       // Null when nothing is selected or the index no longer fits the list.
                       if (m_SelectedIndex < 0 || m_SelectedIndex >= this.Count) return null;
                       return this[m_SelectedIndex];
                }
                
            }

        }
    }
}
