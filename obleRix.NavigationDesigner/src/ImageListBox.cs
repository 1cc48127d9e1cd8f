/*
 * Owner-draws NavigationImageList.ImageEntry items in a list box, each row showing the entry's
 * image and then the file name from its path. The list-taking constructor first runs the
 * parameterless one, which applies the fixed appearance and hooks DrawItem, and then adds each
 * entry as an item. Drawing reads each entry back from Items by index and casts it to ImageEntry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.NavigationDesigner
{
    internal class ImageListBox : ListBox
    {
        /// <summary>
        /// Holds the list given to the constructor and stays null with the parameterless one.
        /// Drawing reads Items, not this field.
        /// </summary>
        private List<NavigationImageList.ImageEntry> m_ImageEntries = null;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();           
            this.BackColor = System.Drawing.Color.White;            
            this.Dock = DockStyle.Fill;
            this.DrawMode = DrawMode.OwnerDrawVariable;            
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ItemHeight = 20;
            this.Size = new System.Drawing.Size(120, 84);
            this.ResumeLayout(false);
        }
        #endregion
        #region Construction / Destruction and Initialization
        /// <summary>
        /// InitializeComponent sets DrawMode.OwnerDrawVariable and a 20 px item height. The
        /// DrawItem subscription makes ImageListBox_DrawItem paint every row.
        /// </summary>
        public ImageListBox()
            : base()
        {
            InitializeComponent();
            this.DrawItem += new DrawItemEventHandler(ImageListBox_DrawItem);
            this.Dock = DockStyle.Fill;            
        }

        /// <summary>
        /// Chaining to this() hooks DrawItem before any item is added. Entries are added in list
        /// order.
        /// </summary>
        public ImageListBox(List<NavigationImageList.ImageEntry> imageEntries)
            : this()
        {
            m_ImageEntries = imageEntries;
            foreach (NavigationImageList.ImageEntry entry in imageEntries)
                Items.Add(entry);
        }

        /// <summary>
        /// Items.Clear runs only while the control is not disposed and InvokeRequired is false,
        /// that is, when the finalizer thread does not need to marshal to the handle's thread.
        /// </summary>
        ~ImageListBox()
        {
            m_ImageEntries = null;
            if (!IsDisposed && !InvokeRequired)
                Items.Clear();
        }
        #endregion

        private void ImageListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw, so nothing is painted.
            if (e.Index < 0)
                return;

            Rectangle r = e.Bounds;
            // For bounds (0,40,200,20) the image rectangle is (2,42,16,16) and the text rectangle
            // is (20,42,178,16). That leaves a 2 px margin and starts the text 2 px after the 16
            // px icon.
            Rectangle ri = new Rectangle(r.X + 2, r.Y + 2, 16, r.Height - 4);
            RectangleF rf = new RectangleF(r.X + 20, r.Y + 2, r.Width - 22, r.Height - 4);
            NavigationImageList.ImageEntry entry = Items[e.Index] as NavigationImageList.ImageEntry;

            e.DrawBackground();

            e.Graphics.DrawImage(entry.Image, ri);
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(Path.GetFileName(entry.Path), e.Font, brush, rf);
        }
    }
}
