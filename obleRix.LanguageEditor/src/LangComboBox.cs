/*
 * Owner-drawn drop-down of Language items, each painted as its name beside a picture. Drawing gets
 * the item from one indexer and its picture from another, which loads the picture once via the
 * language service and caches it by display name.
 */
namespace PortalBuilder.Editors {
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Drawing;
    using PortalBuilder.Base;
    using PortalBuilder.PortalServices;

    public class LangComboBox : ComboBox {
        /// <summary>
        /// Keyed by display name, so languages that share a display name also share one picture.
        /// </summary>
        private Dictionary<string, Image> m_Images = new Dictionary<string, Image>();

        public LangComboBox() {
            InitializeComponent();
            this.DrawItem += new DrawItemEventHandler(LangComboBox_DrawItem);
        }

        ~LangComboBox() {
        }

        public void Add(Language lang) {
            this.Items.Add(lang);
        }

        protected Language this[int index] {
            get {
                return this.Items[index] as Language;
            }
        }

        /// <summary>
        /// Returns a copy of the cached picture; on a miss it gets a file path from the language
        /// service, loads and caches the original, and returns a copy, or null for an empty path.
        /// </summary>
        protected Image this[Language lang] {
            get {
                if (m_Images.ContainsKey(lang.DisplayName))
                    return m_Images[lang.DisplayName].Clone() as Image;

                var langManager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
                var strImage = langManager.GetLangugeImage(lang);
                if (!string.IsNullOrEmpty(strImage)) {
                    var img = Image.FromFile(strImage);
                    m_Images.Add(lang.DisplayName, img);
                    return img.Clone() as Image;
                }
                return null;
            }
        }

        void LangComboBox_DrawItem(object sender, DrawItemEventArgs e) {
            e.DrawBackground();
            // A negative index means there is no item, so only the background is painted.
            if (e.Index < 0) return;

            Rectangle bounds = e.Bounds;
            // For item bounds at X=0, the picture spans X 2 to 27 and the text starts at 29.
            Rectangle imageBounds = new Rectangle(bounds.X + 2, bounds.Y + 2, 25, bounds.Height - 4);
            Rectangle textBounds = new Rectangle(bounds.X + 2+ 25+2, bounds.Y + 2, bounds.Width-31, bounds.Height - 4);

            using (var brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(this[e.Index].DisplayName, e.Font, brush, textBounds);
            using (var image = this[this[e.Index]])
                if(image != null)
                    e.Graphics.DrawImage(image, imageBounds);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            if (disposing) {
                foreach (var img in m_Images.Values)
                    img.Dispose();
                m_Images.Clear();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // LangComboBox
            // 
            this.BackColor = System.Drawing.Color.FromArgb(215, 215, 215);
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DropDownWidth = 120;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ItemHeight = 16;
            this.Size = new System.Drawing.Size(80, 22);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
    }
}
