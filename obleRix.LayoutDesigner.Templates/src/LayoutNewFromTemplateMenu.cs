/*
 * Replaces the open portal's layout with a template picked from the Templates\Layout folder beside
 * the application. Run shows the selection dialog, deserializes the template XML into the existing
 * layout object, and copies the template's images into the portal folder. It then calls
 * ShowLayout, which LayoutNewMenu also uses, to mark the portal changed and hand the layout to
 * each open layout designer.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;

using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;
using PortalBuilder.LayoutDesigner.Templates.Properties;


namespace PortalBuilder.LayoutDesigner.Templates
{
    [Command("IDE\\Layout\\NewFromTemplate\\")]
    [oXMenuItem("PortalBuider\\MainMenu\\Designers\\Layout\\NewFromTemplate\\", 3)]
    public class LayoutNewFromTemplateMenu : AbstractMenuCommand
    {
        public LayoutNewFromTemplateMenu()
            : base()
        {
            Path = "PortalBuider\\MainMenu\\Designers\\Layout\\NewFromTemplate\\";
            Index = 3;
            this.Text = cydeNex.Language.GetString("STR_NEWFROMTEMPLATE_LAYOUT");
            this.BeginSeparator = true;
            Icon = Resource1.Img_Report;
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            // The item stays enabled when the service is missing or the query fails; only a
            // successful query that returns no portal disables it.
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
        }

        /// <summary>
        /// Loads the chosen template's layout into the portal's layout, which keeps its UMID, and
        /// copies the template's images into the portal's Images\Layout folder.
        /// </summary>
        public override object Run()
        {
            // Each template has its own folder holding a name.xml file and an optional Images
            // subfolder, e.g. Templates\Layout\Blue\Blue.xml.
            string templates = AppDomain.CurrentDomain.BaseDirectory + "\\Templates\\Layout\\";
            DialogSelectTemplate d = new DialogSelectTemplate(templates);
            IWorkspaceDialog w = oXWorkSpace.WorkSpace.CreateDialog(d);
            // Cancel, or OK with no template selected, leaves the layout untouched.
            if (w.ShowWorkspaceDialog() != System.Windows.Forms.DialogResult.OK || d.TemplateName == null) return null;

            string folder = templates + d.TemplateName + "\\";
            Model.IPortalLayout layout = oXPortalManager.Manager.Portal.LayoutModel;
            // The UMID is kept here and written back after deserializing, so the portal's layout
            // keeps its identity.
            string umid = layout.UMID;
            layout.FrameCollection = new Model.PortalLayoutFrameCollection();
            using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(folder + d.TemplateName + ".xml"))
                new XMLSerializer.CLayoutModelSerializer().Deserialize(reader, layout);
            layout.UMID = umid;

            string images = oXPortalManager.Manager.PortalDirectory + "\\Images\\Layout\\";
            // Existing files of the same name are overwritten by the copy below; other images
            // already in the folder remain.
            Directory.CreateDirectory(images);
            if (Directory.Exists(folder + "Images"))
                foreach (string file in Directory.GetFiles(folder + "Images"))
                    File.Copy(file, images + System.IO.Path.GetFileName(file), true);
            ShowLayout(layout);
            return null;
        }

        /// <summary>
        /// Marks the portal changed and shows the layout in the open layout designer.
        /// </summary>
        internal static void ShowLayout(Model.IPortalLayout layout)
        {
            // The portal is flagged as changed even when no layout designer is open to show the
            // layout.
            oXPortalManager.Manager.IsDirty = true;
            foreach (IWindowContent content in oXWorkSpace.WorkSpace.WindowContents)
                if (content is ILayoutModelDesigner)
                    ((ILayoutModelDesigner)content).Model = layout;
        }
    }
}
