/*
 * Holds a 16x16, 32-bit ImageList for navigation tree nodes and exposes it through an implicit
 * conversion to ImageList. AddImage loads one node's icon from the portal's Images\Navigation
 * folder, appends it to the list, and points both of the node's image indices at it. A missing
 * file sets both indices to -1, and any load error is shown in a message box and returns -1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace obleRix.NavigationDesigner
{
    public class NavigationImageList
    {
        ImageList m_ImageList;
        List<ImageEntry> m_Images;

        public NavigationImageList()
        {
            m_ImageList = new ImageList();
            m_ImageList.ColorDepth = ColorDepth.Depth32Bit;
            m_ImageList.ImageSize = new Size(16, 16);
            m_Images = new List<ImageEntry>();
            // This blank bitmap takes index 0, so the first loaded icon gets index 1.
            m_ImageList.Images.Add(new Bitmap(16, 16));
        }

        ~NavigationImageList()
        {

        }

        string PortalDirectory
        {
            get
            {
                // Yields the folder that contains the portal descriptor file.
                return Path.GetDirectoryName(PortalBuilder.IDE.oXPortalManager.Manager.PortalDescriptorFile);
            }
        }

        /// <summary>
        /// Returns the wrapped list itself, so icons added later also appear wherever the
        /// conversion result was assigned.
        /// </summary>
        public static implicit operator ImageList(NavigationImageList imageList)
        {
            return imageList.m_ImageList;
        }

        /// <summary>
        /// Add image to the image list and sets the node's image index to the newly added image
        /// </summary>
        /// <param name="node"></param>
        public int AddImage(NavigationTreeNode node)
        {
            try
            {
                // For example, a node ImagePath of "home.png" resolves to the portal directory
                // plus "\Images\Navigation\home.png".
                string imagePath = PortalBuilder.IDE.oXPortalManager.Manager.PortalDirectory + "\\Images\\Navigation\\" + node.ImagePath;
                if (File.Exists(imagePath))
                {
                    Image img = PortalBuilder.IDEControls.ImageFile.Read(imagePath);
                    // Add returns the new image's position in the list, and that position becomes
                    // the node's index.
                    int index = m_ImageList.Images.Add(img, Color.Transparent);
                    ImageEntry imgEntry = new ImageEntry(img, index, imagePath);
                    m_Images.Add(imgEntry);
                    node.SelectedImageIndex = index;
                    node.ImageIndex = index;
                    return index;
                }
                else
                {
                    // An index of -1 leaves the node without an icon.
                    node.SelectedImageIndex = -1;
                    node.ImageIndex = -1;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            // This is reached only when the file is missing or an exception was caught.
            return -1;
        }

                 
        /// <summary>
        /// Records each loaded image with its list index and full file path.
        /// </summary>
        internal class ImageEntry
        {
            Image m_Image = null;
            int m_Index = -1;
            string m_Path = null;

            public ImageEntry(Image img, int index, string path)
            {
                m_Image = img;
                m_Index = index;
                m_Path = path;
            }

            public Image Image
            {
                get
                {
                    return m_Image;
                }
            }

            public string Path
            {
                get
                {
                    return m_Path;
                }
            }

            public int Index
            {
                get
                {
                    return m_Index;
                }
            }

        }
    }
}
