/*
 * A dialog that lists the images in the portal's Images\Pages folder and lets the user pick one.
 * The constructor loads every readable file from that folder into an ImageListBox docked in
 * pnlFill. Double-clicking an entry or pressing OK closes the form with DialogResult.OK, after
 * which the caller reads ImagePath. The new-image button copies a chosen file into the folder and
 * appends it to the same list.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.IDEServices;

namespace PageDesigner
{
    public partial class FrmImageEditor : Form
    {
        public FrmImageEditor()
        {
            InitializeComponent();

            m_ImageListBox = new ImageListBox();
            string path = oXPortalManager.Manager.PortalDirectory + "Images\\Pages\\";

			// Creating the folder on first use keeps GetFiles below from throwing on a missing
			// directory.
			if (!System.IO.Directory.Exists(path))
				System.IO.Directory.CreateDirectory(path);

			string[] files = System.IO.Directory.GetFiles(path);
            for (int i = 0; i < files.Length; i++)
            {
                string file = files[i];
                System.Drawing.Image img = null;
                // Every file is tried regardless of extension; one that fails to read is swallowed
                // here and then skipped by the null check, so a bad file never stops the list from
                // loading.
                try
                {
                    img = PortalBuilder.IDEControls.ImageFile.Read(file);
                }
                catch (System.Exception)
                { }
                
				if(img!=null)
                m_ImageListBox.Items.Add
                    (
				        new ImageEntry(img, -1, file)
				    );
			}

			pnlFill.Controls.Add(m_ImageListBox);
			m_ImageListBox.Dock = DockStyle.Fill;

			m_ImageListBox.DoubleClick += new EventHandler(m_ImageListBox_DoubleClick);
        }

        void m_ImageListBox_DoubleClick(object sender, EventArgs e)
        {
            ImageEntry entry = m_ImageListBox.SelectedItem as ImageEntry;
            
            // A double-click with no image selected does nothing, so OK is only triggered with a
            // valid selection.
            if(entry!=null)
                btnOk.PerformClick();
        }

        ~FrmImageEditor()
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnNewImage_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                dlg.RestoreDirectory = true;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    string sorcePath = dlg.FileName;
                    string destPath = oXPortalManager.Manager.PortalDirectory + "\\Images\\Pages\\" + System.IO.Path.GetFileName(sorcePath);

                    // File.Copy does not overwrite, so a name already in the folder throws and the
                    // catch shows the exception. If the copy succeeds but reading the image fails,
                    // the file stays in the folder but is not listed.
                    System.IO.File.Copy(sorcePath, destPath);

                    m_ImageListBox.Items.Add
                        (
                            new ImageEntry(PortalBuilder.IDEControls.ImageFile.Read(destPath), -1, destPath)
                        );
                }
                }
            }
            catch (System.Exception exc)
            { 
                MessageBox.Show(exc.ToString());
            }
        }

        public string ImagePath
        {
            get
            {
                // Only the file name is returned, not the full path, and an empty string means
                // nothing is selected.
                ImageEntry entry = m_ImageListBox.SelectedItem as ImageEntry;

                if (entry != null)
                    return System.IO.Path.GetFileName(entry.Path);
                return string.Empty;
            }
        }
    }
}
