/*
 * Saves the current portal layout as a named template under Templates\Layout beside the
 * application, in the folder and name.xml form that LayoutNewFromTemplateMenu reads back.
 * OnParentPopup enables the item only while a layout designer is the active window and the portal
 * service does not report a missing portal. Run asks for a name and rebuilds that template folder
 * from scratch. It serializes the portal's LayoutModel to indented XML, captures the active
 * designer for a preview image, and copies the portal's Images\Layout files into the template's
 * Images folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;

using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;
using PortalBuilder.LayoutDesigner.Templates.Properties;
using PortalBuilder.IDEControls;
using PortalBuilder.XMLSerializer;
using System.Windows.Forms;

namespace PortalBuilder.LayoutDesigner.Templates
{
    [oXMenuItem("PortalBuider\\MainMenu\\Designers\\Layout\\SaveAsTemplate\\", 4)]
    public class LayoutSaveAsTemplateMenu : AbstractMenuCommand
    {
        /// <summary>
        /// Preview size in pixels passed to GetThumbnailImage, which does not keep the aspect
        /// ratio, so a 1024x768 capture scales exactly but an 800x400 one is stretched.
        /// </summary>
        public int IMAGE_WIDTH = 320;
        public int IMAGE_HEIGHT = 240;

        public LayoutSaveAsTemplateMenu()
            : base()
        {
            Path = "PortalBuider\\MainMenu\\Designers\\Layout\\SaveAsTemplate\\";
            Index = 4;
            this.Text = cydeNex.Language.GetString("STR_SAVEASTEMPLATE_LAYOUT");
            Icon = Resource1.Img_Save;
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            this.IsEnabled = true;
            IPortalModelManagerService s = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (s != null)
            {
                ServiceReturn<Model.CPortal> p = s.GetPortal();

                if (p.Sucess && p.Object == null)
                {
                    this.IsEnabled = false;
                }
            }

            // These checks run after the portal check and override its enabling, since without an
            // active layout designer there is nothing to capture.
            if (oXWorkSpace.WorkSpace.ActivWindow == null)
            {
                this.IsEnabled = false;
                return;
            }

            if (!(oXWorkSpace.WorkSpace.ActivWindow.WindowContent is ILayoutModelDesigner))
            {
                this.IsEnabled = false;
                return;
            }
        }

        public override object Run()
        {
            DialogSaveAsTemplate d = new DialogSaveAsTemplate();
            IWorkspaceDialog w = oXWorkSpace.WorkSpace.CreateDialog(d);
            // Cancelling the dialog writes nothing to disk.
            if (w.ShowWorkspaceDialog() != DialogResult.OK) return null;

            //Template
            String TemplateName = d.TemplateName;
            // The name is read before the dialog is disposed; DoEvents then processes pending
            // messages, such as repaints of the area the dialog covered, before the designer is
            // captured.
            d.Dispose();
            d = null;
            Application.DoEvents();

            //Layout model holen
            Model.CPortal p = null;
            IPortalModelManagerService s = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (s != null)
            {
                ServiceReturn<Model.CPortal> sp = s.GetPortal();
                // A failed query or no open portal ends Run before any file is written.
                if (!sp.Sucess || sp.Object == null)
                {
                    return null;
                }
                p = sp.Object;
            }

            //Serializer anlegen
            CLayoutModelSerializer oS = new CLayoutModelSerializer();

            //Verzeichnis anlegen
            String Path = AppDomain.CurrentDomain.BaseDirectory + "\\Templates\\Layout\\" + TemplateName + "\\";
            // An existing template of the same name is deleted with all its files, so the folder
            // holds only what this run writes.
            if(!Directory.Exists(Path)) Directory.CreateDirectory(Path);
            else
            {
                Directory.Delete(Path, true);
                Directory.CreateDirectory(Path);
            }

            //Datei-Name
            String FileName = Path + TemplateName + ".xml";
            String ImageFileName = Path + TemplateName + ".png";
            String ImagePath = Path + "\\Images\\";

            //XmlWriter anlegen
            CPortalXMLWriter w_XmlWriter = new CPortalXMLWriter(FileName, Encoding.Default);
            w_XmlWriter.Formatting = System.Xml.Formatting.Indented;

            //Layout-Niode serialisieren
            oS.Serialize(w_XmlWriter, p.LayoutModel);
            // Closing the writer completes the XML file before the capture step starts.
            w_XmlWriter.Close();
            w_XmlWriter = null;



            //Bitmap
            Bitmap b = null;
            if (oXWorkSpace.WorkSpace.ActivWindow != null)
            {
                if (oXWorkSpace.WorkSpace.ActivWindow.WindowContent is ILayoutModelDesigner)
                {
                    Control co = oXWorkSpace.WorkSpace.ActivWindow.WindowContent.Control;


                    // Only pads that are visible now are hidden and recorded, so exactly those are
                    // shown again afterwards and pads that were already hidden stay hidden.
                    List<IPadContent> pc = new List<IPadContent>();
                    foreach (IPadContent ipc in oXWorkSpace.WorkSpace.Pads)
                    {
                        if (oXWorkSpace.WorkSpace.WorkspaceLayout.IsPadVisible(ipc))
                        {
                            pc.Add(ipc);
                            oXWorkSpace.WorkSpace.WorkspaceLayout.HidePad(ipc);
                        }
                    }

                    // Lets the workspace repaint without the hidden pads before the window is
                    // grabbed.
                    Application.DoEvents();
                    // The size passed is the layout's own LayoutSize, not the size of the designer
                    // control.
                    b = Capture.Window(co.Handle, 0, 0, p.LayoutModel.LayoutSize.Width, p.LayoutModel.LayoutSize.Height);

                    foreach (IPadContent pic in pc)
                    {
                        oXWorkSpace.WorkSpace.WorkspaceLayout.ShowPad(pic);
                    }            
                }
            }
            // When no layout designer was active, no bitmap exists and no preview file is written.
            if (b != null)
            {
                Bitmap oOrg = b;
                using (Stream png = File.Create(ImageFileName)) oOrg.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                Image oImage = oOrg.GetThumbnailImage(IMAGE_WIDTH, IMAGE_HEIGHT, null, IntPtr.Zero);
                using (Stream jpeg = File.Create(ImageFileName)) oImage.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);

                // Both images are disposed once saved to release their GDI+ resources.
                b.Dispose();
                b = null;
                oImage.Dispose();
                oImage = null;
               
            }

            // The template's Images folder was just recreated, so it ends up holding exactly the
            // portal's layout images, or nothing if the portal has no Images\Layout folder.
            String LayoutImageDirectory = oXPortalManager.Manager.PortalDirectory + "\\Images\\Layout\\";
            if(!Directory.Exists(ImagePath)) Directory.CreateDirectory(ImagePath);

            if (Directory.Exists(LayoutImageDirectory))
            {
                foreach (String s_File in Directory.GetFiles(LayoutImageDirectory))
                {
                    FileInfo f = new FileInfo(s_File);

                    System.IO.File.Copy(f.FullName, ImagePath+f.Name, true);
                }
                
            }

            return null;
        }
    }
}
