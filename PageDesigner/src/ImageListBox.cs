/*
 * Owner-drawn list box that shows each ImageEntry as a 16-pixel-wide image followed by the file
 * name taken from its path. The list constructor adds every entry as an item and keeps the list,
 * and the draw handler reads each item back as an ImageEntry. InitializeComponent sets variable
 * owner draw, a 20-pixel item height, a white background and fill docking.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PageDesigner
{
    internal class ImageListBox : ListBox
    {
        #region Constructors
        public ImageListBox()
        {
            InitializeComponent();

            this.DrawItem += new DrawItemEventHandler(ImageListBox_DrawItem);
            this.Dock = DockStyle.Fill;
        }


        public ImageListBox(List<ImageEntry> imageEntries)
            : this()
        {
            m_ImageEntries = imageEntries;

            foreach (ImageEntry ie in imageEntries)
                Items.Add(ie);
        }


        /// <summary>
        /// Items are cleared only when the control has not been disposed and no handle ties it to
        /// another thread, since touching a disposed control's items would throw.
        /// </summary>
        ~ImageListBox()
        {
            m_ImageEntries = null;

            if (! IsDisposed && ! InvokeRequired)
                Items.Clear();
        }


        #endregion
        


        #region Control Events
        private void ImageListBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with an index of -1, for example when the list is empty, and
            // then nothing is drawn.
            if(e.Index < 0)       
                return;

            Rectangle bounds = e.Bounds;
            // For a 100-by-20 item at (0,0), the image goes at (2,2) sized 16 by 16 and the text
            // at (20,2) sized 78 by 16.
            Rectangle imageBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, 16, bounds.Height - 4);
            RectangleF stringBounds = new RectangleF(bounds.X + 20, bounds.Y + 2, bounds.Width - 22, bounds.Height - 4);

            ImageEntry ie = Items[e.Index] as ImageEntry;

            e.DrawBackground();

            e.Graphics.DrawImage(ie.Image, imageBounds);
            // The brush uses the item's foreground colour, so selected rows follow the system
            // highlight text colour. The using block disposes it after drawing.
            using (SolidBrush brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(Path.GetFileName(ie.Path), e.Font, brush, stringBounds);
        }
        #endregion


        #region Control Implementation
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
            this.SuspendLayout();

            this.BackColor = Color.White;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ItemHeight = 20;
            this.Size = new System.Drawing.Size(120, 84);

            this.ResumeLayout(false);
        }
        #endregion
        


        #region Control variables
        private System.ComponentModel.IContainer components = null;
        private List<ImageEntry> m_ImageEntries;        
        #endregion
    }
}
