/*
 * Picks a navigation node's image: lists the loadable images of the portal's Images\Navigation
 * folder, copies a new one in with "New image", and OK or a double-click returns the file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.NavigationDesigner
{
    public class FrmImageEditor : Form
    {
        private ImageListBox m_ImageListBox;

        public FrmImageEditor()
        {
            List<NavigationImageList.ImageEntry> entries = new List<NavigationImageList.ImageEntry>();
            // CreateDirectory does nothing if the folder exists, and creates it otherwise. This
            // lets GetFiles run on a new portal, and gives btnNewImage_Click a destination.
            Directory.CreateDirectory(ImagesDirectory);
            // Files that fail to load as images are skipped, so the list holds only images that
            // can be drawn.
            foreach (string file in Directory.GetFiles(ImagesDirectory))
            {
                System.Drawing.Image image = LoadImage(file);
                if (image != null)
                    entries.Add(new NavigationImageList.ImageEntry(image, -1, file));
            }
            m_ImageListBox = new ImageListBox(entries);
            // A double-click with no item selected does nothing; with one selected it acts as OK.
            m_ImageListBox.DoubleClick += delegate { if (m_ImageListBox.SelectedItem != null) btnOk_Click(this, EventArgs.Empty); };

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            // With right-to-left flow the first button added, OK, sits at the right edge and New
            // image sits to its left.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 32;
            Button btnOk = new Button();
            btnOk.Text = cydeNex.Language.GetString("STR_OK");
            btnOk.Click += btnOk_Click;
            Button btnNewImage = new Button();
            btnNewImage.Text = cydeNex.Language.GetString("STR_NEW_IMAGE");
            btnNewImage.Click += btnNewImage_Click;
            buttons.Controls.Add(btnOk);
            buttons.Controls.Add(btnNewImage);

            Text = cydeNex.Language.GetString("STR_SELECT_IMAGE");
            Size = new System.Drawing.Size(320, 360);
            StartPosition = FormStartPosition.CenterParent;
            // The button strip is added after the list, so it is docked first at the bottom and
            // the Fill list takes only the space left above it.
            Controls.Add(m_ImageListBox);
            Controls.Add(buttons);
        }

        private static string ImagesDirectory
        {
            // The trailing backslash lets a bare file name be appended directly, as
            // btnNewImage_Click does.
            get { return oXPortalManager.Manager.PortalDirectory + "\\Images\\Navigation\\"; }
        }

        /// <summary>
        /// The image read through a stream, or null for a file that is no image.
        /// </summary>
        private static System.Drawing.Image LoadImage(string file)
        {
            // Any exception from the read yields null, so one bad file excludes itself instead of
            // stopping the form.
            try
            {
                return PortalBuilder.IDEControls.ImageFile.Read(file);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // ImagePathPropertyEditor takes ImagePath only when the result is OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnNewImage_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // Only the file name is kept, and the copy overwrites any file of that name
                // already in the folder.
                string destPath = ImagesDirectory + Path.GetFileName(dlg.FileName);
                File.Copy(dlg.FileName, destPath, true);
                System.Drawing.Image image = LoadImage(destPath);
                // Items.Add returns the new index; selecting it lets OK return the new image at
                // once. A copied file that is no image stays in the folder but is not listed.
                if (image != null)
                    m_ImageListBox.SelectedIndex = m_ImageListBox.Items.Add(new NavigationImageList.ImageEntry(image, -1, destPath));
            }
        }

        /// <summary>
        /// The selected image's file name, or an empty string when none is selected.
        /// </summary>
        public string ImagePath
        {
            get
            {
                NavigationImageList.ImageEntry entry = m_ImageListBox.SelectedItem as NavigationImageList.ImageEntry;
                // Only the name is returned, e.g. "...\Images\Navigation\home.png" gives
                // "home.png".
                return entry == null ? string.Empty : Path.GetFileName(entry.Path);
            }
        }
    }

    /// <summary>
    /// Edits a navigation node's image in FrmImageEditor.
    /// </summary>
    public class ImagePathPropertyEditor : System.Drawing.Design.UITypeEditor
    {
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Modal makes the property grid show a button that calls EditValue.
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a provider or an editor service, the value is returned unchanged.
            System.Windows.Forms.Design.IWindowsFormsEditorService editorService = provider == null ? null :
                provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            if (editorService == null)
                return value;
            // ImagePath is read inside the using block, before the form is disposed; any result
            // but OK keeps the old value.
            using (FrmImageEditor editor = new FrmImageEditor())
                return editorService.ShowDialog(editor) == DialogResult.OK ? editor.ImagePath : value;
        }
    }
}
