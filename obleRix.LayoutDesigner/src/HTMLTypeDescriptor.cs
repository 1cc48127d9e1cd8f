/*
 * Supplies the layout designer add-in for the portal builder IDE. The two assembly attributes
 * register an add-in, which hooks a designer builder into the model designer factory and passes
 * this assembly to the menu service, and a toolbox assembly, which adds five frame types to the
 * toolbox. The Open menu command creates the designer through that factory under the key
 * "LayoutDesigner" and keeps itself disabled while that designer is open. Undo/redo stack items
 * add or delete a frame control on the owning designer and move themselves between the manager's
 * stacks. Type descriptors limit the property grid to properties whose names also exist on a
 * matching model type, and a modal editor copies a chosen background image into the portal's image
 * folder.
 */
using System;
using PortalBuilder.Model;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using PortalBuilder.IDE;

[assembly: PortalBuilder.LayoutDesigner.Addin]
[assembly: PortalBuilder.LayoutDesigner.LayoutToolbox]

namespace PortalBuilder.LayoutDesigner
{
    /// <summary>
    /// Property-grid descriptor for ucFrameHTML that shows only those ucFrameHTML properties whose
    /// names also appear on PortalLayoutFrameHtmlPage. GetProperties reads ucFrameHTML's properties
    /// directly rather than going through the wrapped parent descriptor.
    /// </summary>
    public class HTMLTypeDescriptor : CustomTypeDescriptor
    {
        /// <summary>
        /// Names are gathered once in the constructor. Lookup in the list is linear, and duplicate
        /// names do no harm.
        /// </summary>
        protected List<string> m_ShowProperties;

        public HTMLTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
            m_ShowProperties = new List<string>();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(PortalLayoutFrameHtmlPage));
            foreach (PropertyDescriptor property in properties)
            {
                m_ShowProperties.Add(property.Name);
            }
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Get the collection of properties
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(typeof(ucFrameHTML));

            // Create a new collection and assigns 
            // it the properties you want.
            PropertyDescriptorCollection newPropertyCollection = new PropertyDescriptorCollection(null);

            foreach (PropertyDescriptor property in propertyCollection)
            {
                // Both conditions must hold. The name must be in the list, and when attributes is
                // non-null, AttributeCollection.Contains(Attribute[]) needs every requested
                // attribute to match. So if the grid asks for Browsable(true), a property marked
                // Browsable(false) is dropped even though its name matches. A null filter keeps
                // every name match.
                if (m_ShowProperties.Contains(property.Name) && (attributes == null || property.Attributes.Contains(attributes)))
                    newPropertyCollection.Add(property);
            }

            // Return our collection
            return newPropertyCollection;
        }
    }
   

    #region FrameAddUndoRedo
    /// <summary>
    /// Undo entry for a frame that was added: Undo deletes the frame control from the designer, and
    /// Redo adds the same control again.
    /// </summary>
    public class FrameAddUndoRedo : PortalBuilder.Base.Undo.UndoRedoManager.UndoRedoStackItem
    {
        private ucFrame m_Element = null;

        public FrameAddUndoRedo(ucFrame element)
            : base(element, "AddFrame", "")
        {
            m_Element = element;
        }

        ~FrameAddUndoRedo()
        {
            m_Element = null;
        }

        public override void Undo(PortalBuilder.Base.Undo.UndoRedoManager undoRedoManager)
        {
            try
            {
                // RequireUndo is false only while the designer call runs. The finally block sets
                // it back to true even when the cast or the call throws.
                undoRedoManager.RequireUndo = false;
                ucLayoutDesigner layoutDesigner = undoRedoManager.Owner as ucLayoutDesigner;
                // Owner is cast with as, and both the designer call and the stack move sit inside
                // the try. On any exception the message box shows it, and this item is not moved
                // to the redo stack.
                layoutDesigner.DeleteFrameControl(m_Element);
                // After a successful undo the item goes onto the redo stack so Redo can replay it.
                // Redo puts it back on the undo stack, so the item shuttles between the two
                // stacks.
                undoRedoManager.AddToRedo(this);
            }
            catch (System.Exception ex)
            {
                // Errors are shown to the user under the localized page-layout title instead of
                // being rethrown.
                System.Windows.Forms.MessageBox.Show(ex.Message, PortalBuilder.IDE.cydeNex.Language.GetString("STR_PAGE_LAYOUT"));
            }
            finally
            {
                undoRedoManager.RequireUndo = true;
            }
        }

        public override void Redo(PortalBuilder.Base.Undo.UndoRedoManager undoRedoManager)
        {
            try
            {
                undoRedoManager.RequireUndo = false;
                ucLayoutDesigner layoutDesigner = undoRedoManager.Owner as ucLayoutDesigner;
                layoutDesigner.AddFrameControl(m_Element);
                undoRedoManager.AddToUndo(this);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, PortalBuilder.IDE.cydeNex.Language.GetString("STR_PAGE_LAYOUT"));
            }
            finally
            {
                undoRedoManager.RequireUndo = true;
            }
        }
    }
    #endregion

    #region FrameRemoveUndoRedo
    /// <summary>
    /// Mirror of FrameAddUndoRedo for a removed frame: Undo re-adds the control and Redo deletes it
    /// again. It uses the same RequireUndo guard, the same error display and the same stack moves.
    /// </summary>
    public class FrameRemoveUndoRedo : PortalBuilder.Base.Undo.UndoRedoManager.UndoRedoStackItem
    {
        private ucFrame m_Element = null;

        public FrameRemoveUndoRedo(ucFrame element)
            : base(element, "RemoveFrame", "")
        {
            m_Element = element;
        }

        ~FrameRemoveUndoRedo()
        {
            m_Element = null;
        }

        public override void Undo(PortalBuilder.Base.Undo.UndoRedoManager undoRedoManager)
        {
            try
            {
                undoRedoManager.RequireUndo = false;
                ucLayoutDesigner layoutDesigner = undoRedoManager.Owner as ucLayoutDesigner;
                layoutDesigner.AddFrameControl(m_Element);
                undoRedoManager.AddToRedo(this);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, PortalBuilder.IDE.cydeNex.Language.GetString("STR_PAGE_LAYOUT"));
            }
            finally
            {
                undoRedoManager.RequireUndo = true;
            }
        }

        public override void Redo(PortalBuilder.Base.Undo.UndoRedoManager undoRedoManager)
        {
            try
            {
                undoRedoManager.RequireUndo = false;
                ucLayoutDesigner layoutDesigner = undoRedoManager.Owner as ucLayoutDesigner;
                layoutDesigner.DeleteFrameControl(m_Element);
                undoRedoManager.AddToUndo(this);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, PortalBuilder.IDE.cydeNex.Language.GetString("STR_PAGE_LAYOUT"));
            }
            finally
            {
                undoRedoManager.RequireUndo = true;
            }
        }
    }
    #endregion

    /// <summary>
    /// Design-surface control for an application frame that also implements
    /// IPortalLayoutFrameApplication.
    /// </summary>
    public class ucFrameApplication : LayoutDesigner.ucFrame, PortalBuilder.Model.IPortalLayoutFrameApplication
    {
        System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ucFrameApplication
            //
            this.Name = "ucFrameApplication";
            this.Size = new System.Drawing.Size(189, 165);
            this.ResumeLayout(false);
        }

        public ucFrameApplication(PortalBuilder.Model.IPortalLayoutFrameApplication FrameApplication)
            : base(FrameApplication)
        {
            InitializeComponent();
            // These values are set after InitializeComponent, so the size, position and background
            // from m_Frame replace the 189×165 designer default.
            this.Size = m_Frame.FrameSize;
            this.Location = m_Frame.FramePosition;
            this.BackColor = m_Frame.BackgroundColor;
            SetImage();
            m_FrameText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_FRAME_APPLICATION");
            // The flag is set only after size, position, colour, image and text have all been
            // applied.
            m_IsInitialized = true;
        }

        /// <summary>
        /// This explicit implementation routes IPortalLayoutFrame.Name to the control's own Name,
        /// so renaming through the model interface renames the control.
        /// </summary>
        string PortalBuilder.Model.IPortalLayoutFrame.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
    }

    #region LayoutMenu

    [PortalBuilder.Base.oXMenuItemAttribute(@"PortalBuider\MainMenu\Designers\Layout\", 6)]
    public class LayoutMenu : PortalBuilder.Base.AbstractMenuCommand
    {
        private bool m_bActivated = false;

        public LayoutMenu()
        {
            Path = @"PortalBuider\MainMenu\Designers\Layout\";
            Index = 2;
            base.Text = PortalBuilder.IDE.cydeNex.Language.GetString("STR_PAGE_LAYOUT");
            base.Icon = global::PortalBuilder.LayoutDesigner.Properties.Resource1.Img_Frame;
        }

        /// <summary>
        /// The item is enabled only while the portal manager holds a portal. This is re-evaluated
        /// each time the parent menu opens.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();
            if(PortalBuilder.IDE.oXPortalManager.Manager.Portal == null)
                this.IsEnabled = false;
            else
                this.IsEnabled = true;
        }

        /// <summary>
        /// Performs no action and returns null.
        /// </summary>
        public override object Run()
        {
            return null;
        }
    }
    #endregion

    #region LayoutOpenMenu

    /// <summary>
    /// Menu command that opens the layout designer, allowing at most one designer opened from this
    /// item at a time.
    /// </summary>
    [PortalBuilder.Base.oXMenuItemAttribute(@"PortalBuider\MainMenu\Designers\Layout\Open\", 1)]
    public class LayoutOpenMenu : PortalBuilder.Base.AbstractMenuCommand
    {
        /// <summary>
        /// True from Run until the opened designer raises OnClose. While it is true, the item is
        /// disabled.
        /// </summary>
        private bool m_bActivated = false;
        public LayoutOpenMenu()
            : base()
        {
            Path = @"PortalBuider\MainMenu\Designers\Layout\Open\";
            Index = 1;
            Text = PortalBuilder.IDE.cydeNex.Language.GetString("STR_OPEN_PROCESS");
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();

            // The item starts enabled, and each later check may disable it.
            this.IsEnabled = true;

            if (m_bActivated == true)
            {
                this.IsEnabled = false;
                return;
            }

            // If the service lookup yields null, or GetPortal reports no success, the item stays
            // enabled. It is disabled only when the call succeeds and returns no portal.
            PortalBuilder.PortalServices.IPortalModelManagerService portalManager =  (PortalBuilder.PortalServices.IPortalModelManagerService)PortalBuilder.PortalServices.oXPortalServices.Services.GetService(typeof(PortalBuilder.PortalServices.IPortalModelManagerService));
            
            if (portalManager != null)
            {
                PortalBuilder.Base.ServiceReturn<CPortal> retportal = portalManager.GetPortal();
                if (retportal.Sucess == true && retportal.Object == null)
                {
                    this.IsEnabled = false;
                    m_bActivated = false;
                }
            }
        }

        public override object Run()
        {
            // The key "LayoutDesigner" matches the Type string of LayoutDesignerBuilder, which
            // Addin.BildItems registers with this factory. That builder returns a
            // ucLayoutDesigner, which the cast below relies on.
            IModelDesigner design = PortalBuilder.Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create("LayoutDesigner");
            oXWorkSpace.WorkSpace.ShowWindowContent(design);

            ((ucLayoutDesigner)design).OnClose += new EventHandler(LayoutMenu_OnClose);

            // Set only after the OnClose subscription, so LayoutMenu_OnClose can clear the flag
            // when this window closes.
            m_bActivated = true;

            return null;
        }

        /// <summary>
        /// The handler unsubscribes itself so the closed designer no longer references this menu
        /// item. Clearing the flag lets the next popup enable the item again.
        /// </summary>
        void LayoutMenu_OnClose(object sender, EventArgs e)
        {
            ((ucLayoutDesigner)sender).OnClose -= LayoutMenu_OnClose;
            m_bActivated = false;
        }
    }
    #endregion

    #region Toolbox definitions
    
    /// <summary>
    /// Assembly-level attribute whose AddToolboxItems puts five frame model types into the toolbox.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class LayoutToolbox : PortalBuilder.IDE.ToolboxAssembly
    {
        public LayoutToolbox()
        {
        }

        /// <summary>
        /// Returns the tool-boxitems for the tool-box.
        /// </summary>
        public override void AddToolboxItems(IToolBoxPad toolbox)
        {
            // Base items are added first. Each frame type then gets a localized title and tooltip
            // and an icon from the resources.
            base.AddToolboxItems(toolbox);

            ToolboxItem framed = new ToolboxItem(typeof(PortalBuilder.Model.PortalLayoutFrameApplication));
            framed.Title = cydeNex.Language.GetString("STR_FRAME_APPLICATION");
            framed.ToolTip = cydeNex.Language.GetString("STR_FRAME_APPLICATION_DESCRIPTION");
            // Group receives the resource key itself, not a localized string, and all five items
            // share it.
            framed.Group = "STR_PAGE_LAYOUT";
            framed.Icon = global::PortalBuilder.LayoutDesigner.Properties.Resource1.Img_FrameApplication;
            toolbox.Add(framed);

            ToolboxItem framemenu = new ToolboxItem(typeof(PortalBuilder.Model.PortalLayoutFrameMenu));
            framemenu.Title = cydeNex.Language.GetString("STR_FRAME_MENU");
            framemenu.ToolTip = cydeNex.Language.GetString("STR_FRAME_MENU_DESCRIPTION");
            framemenu.Group = "STR_PAGE_LAYOUT";
            framemenu.Icon = global::PortalBuilder.LayoutDesigner.Properties.Resource1.Img_FrameMenu;
            toolbox.Add(framemenu);

            ToolboxItem frameinformation = new ToolboxItem(typeof(PortalBuilder.Model.PortalLayoutFrameInformation));
            frameinformation.Title = cydeNex.Language.GetString("STR_FRAME_INFORMATION");
            frameinformation.ToolTip = cydeNex.Language.GetString("STR_FRAME_INFORMATION_DESCRIPTION");
            frameinformation.Group = "STR_PAGE_LAYOUT";
            frameinformation.Icon = global::PortalBuilder.LayoutDesigner.Properties.Resource1.Img_FrameInformation;
            toolbox.Add(frameinformation);

            ToolboxItem framehtml = new ToolboxItem(typeof(PortalBuilder.Model.PortalLayoutFrameHtmlPage));
            framehtml.Title = cydeNex.Language.GetString("STR_FRAME_HTMLPAGE");
            framehtml.ToolTip = cydeNex.Language.GetString("STR_FRAME_HTMLPAGE_DESCRIPTION");
            framehtml.Group = "STR_PAGE_LAYOUT";
            framehtml.Icon = global::PortalBuilder.LayoutDesigner.Properties.Resource1.Img_FrameHTML;
            toolbox.Add(framehtml);

            ToolboxItem framelanguage = new ToolboxItem(typeof(PortalBuilder.Model.PortalLayoutFrameLanguage));
            framelanguage.Title = cydeNex.Language.GetString("STR_FRAME_LANGUAGE");
            framelanguage.ToolTip = cydeNex.Language.GetString("STR_FRAME_LANGUAGE_DESCRIPTION");
            framelanguage.Group = "STR_PAGE_LAYOUT";
            framelanguage.Icon = global::PortalBuilder.LayoutDesigner.Properties.Resource1.Img_FrameLanguage;
            toolbox.Add(framelanguage);

        }
    }
    #endregion

    #region Addin
    /// <summary>
    /// Für alle Addins
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : PortalBuilder.Base.AddinAttribute 
    {
        public Addin()
        {
        }

        /// <summary>
        /// Registers LayoutDesignerBuilder with the model designer factory, so
        /// Create("LayoutDesigner") can be served. It then hands this assembly to the menu service;
        /// the menu command classes in this file carry oXMenuItemAttribute.
        /// </summary>
        public override void BildItems()
        {
            base.BildItems();

            PortalBuilder.Base.Factory.oXFactory<PortalBuilder.IDE.IModelDesigner, PortalBuilder.IDE.ModelDesignerBuider>.Factory.AddBuilder(new LayoutDesignerBuilder());

            PortalBuilder.Base.IMenuService MenuService = (PortalBuilder.Base.IMenuService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.Base.IMenuService));

            MenuService.AddMenuCommand(this.GetType().Assembly);
        }  
    }
    #endregion

    #region LayoutDesignerBuilder
    /// <summary>
    /// Builder for the "LayoutDesigner" type; each Build call returns a new ucLayoutDesigner.
    /// </summary>
    public class LayoutDesignerBuilder : PortalBuilder.IDE.ModelDesignerBuider
    {
        public override PortalBuilder.IDE.IModelDesigner Build()
        {
            return new ucLayoutDesigner();
        }

        public override PortalBuilder.IDE.IModelDesigner Build(params object[] constructorValues)
        {
            // Any constructor values are ignored.
            return this.Build();
        }

        public override string Type
        {
            get
            {
                return "LayoutDesigner";
            }
        }
    }
    #endregion

    #region MenuTypeDescriptorProvider
    /// <summary>
    /// Wraps the default provider for ucFrameMenu. Each descriptor request gets a
    /// MenuTypeDescriptor around the default descriptor.
    /// </summary>
    public class MenuTypeDescriptorProvider : TypeDescriptionProvider
    {
        public MenuTypeDescriptorProvider()
            : base(TypeDescriptor.GetProvider(typeof(ucFrameMenu)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);

            // Create and return our class
            return new MenuTypeDescriptor(parent);
        }
    }
    #endregion

    #region MenuTypeDescriptor
    /// <summary>
    /// Same filtering as HTMLTypeDescriptor, here pairing ucFrameMenu properties with
    /// PortalLayoutFrameMenu names.
    /// </summary>
    public class MenuTypeDescriptor : CustomTypeDescriptor
    {
        protected List<string> m_ShowProperties;
        
        public MenuTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
            m_ShowProperties = new List<string>();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(PortalLayoutFrameMenu));
            foreach (PropertyDescriptor property in properties)
            {
                m_ShowProperties.Add(property.Name);
            }
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Get the collection of properties
            PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(typeof(ucFrameMenu));
                
            // Create a new collection and assigns 
            // it the properties you want.
           PropertyDescriptorCollection newPropertyCollection = new PropertyDescriptorCollection(null);

            foreach (PropertyDescriptor property in propertyCollection)
            {
                // Same rule as in HTMLTypeDescriptor: the name must match and, when a filter is
                // given, every requested attribute must match.
                if (m_ShowProperties.Contains(property.Name) && (attributes == null || property.Attributes.Contains(attributes)))
                    newPropertyCollection.Add(property);
            }

            // Return our collection
            return newPropertyCollection;
        }
    }
    #endregion

    #region FrameTypeDescriptorProvider
    /// <summary>
    /// Wraps the default provider for ucFrame, so each descriptor request gets a
    /// FrameTypeDescriptor around the default descriptor.
    /// </summary>
    public class FrameTypeDescriptorProvider : TypeDescriptionProvider
    {
        public FrameTypeDescriptorProvider()
            : base(TypeDescriptor.GetProvider(typeof(ucFrame)))
        {
        }

        public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
        {
            ICustomTypeDescriptor parent = base.GetTypeDescriptor(objectType, instance);

            // Create and return our class
            return new FrameTypeDescriptor(parent);
        }
    }
    #endregion

    #region FrameTypeDescriptor
    public class FrameTypeDescriptor : CustomTypeDescriptor
    {
        protected List<string> m_ShowProperties;

        public FrameTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
            // The allowed names come from the PortalLayoutFrame model type.
            m_ShowProperties = new List<string>();
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(typeof(PortalLayoutFrame));
            foreach (PropertyDescriptor property in properties)
            {
                m_ShowProperties.Add(property.Name);
            }
        }

        /// <summary>
        /// Unlike the other descriptors, this filters the parent descriptor's properties, so the
        /// attribute filter from the grid is applied by the base call, before the name check.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Get the collection of properties
            PropertyDescriptorCollection propertyCollection = base.GetProperties(attributes);

            // Create a new collection and assigns 
            // it the properties you want.
            PropertyDescriptorCollection newPropertyCollection = new PropertyDescriptorCollection(null);

            foreach (PropertyDescriptor property in propertyCollection)
            {
                if (m_ShowProperties.Contains(property.Name))
                    newPropertyCollection.Add(property);
            }

            // Return our collection
            return newPropertyCollection;
        }
    }
    #endregion

    #region FrameImagePropertyEditor
    /// <summary>
    /// Property editor that lets the user pick an image file and copies it under the portal
    /// directory. It then writes the copied file's name into the edited instance's
    /// BackgroundImagePath.
    /// </summary>
    public class FrameImagePropertyEditor : System.Drawing.Design.UITypeEditor
    {
        public FrameImagePropertyEditor()
            : base()
        {

        }
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Modal style makes the property grid show an ellipsis button that calls EditValue.
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;

            if (provider != null)
            {
                edSvc = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
            }

            // Without the Windows Forms editor service, null is returned and no dialog appears.
            if (edSvc == null) return null;

            // With no instance, no dialog is shown and value is returned unchanged.
            if (context.Instance != null)
            {
                System.Windows.Forms.OpenFileDialog Dialog = new System.Windows.Forms.OpenFileDialog();
                Dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
                Dialog.Multiselect = false;
                Dialog.Title = PortalBuilder.IDE.cydeNex.Language.GetString("STR_SELECT_IMAGE");
                System.Text.StringBuilder Filter = new System.Text.StringBuilder();
                Filter.Append(PortalBuilder.IDE.cydeNex.Language.GetString("STR_IMAGE_FILES"));
                // The filter pairs a label with a pattern, separated by pipes. The first entry
                // lists five image extensions, and the second matches all files.
                Filter.Append(" |*.bmp;*.jpg;*.jpeg;*.png;*.gif|");
                Filter.Append(PortalBuilder.IDE.cydeNex.Language.GetString("STR_ALL_FILES"));
                Filter.Append(" (*.*)|*.*");
                Dialog.Filter = Filter.ToString();

                try
                {
                if (Dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(Dialog.FileName);
                    // Spaces in the chosen name become underscores. For example, picking "my
                    // photo.png" targets PortalDirectory\Images\Layout\my_photo.png, and the
                    // directory is created if absent.
                    string pagedir = PortalBuilder.IDE.oXPortalManager.Manager.PortalDirectory + "\\Images\\Layout\\";
                    string safeFilename = fi.Name.Replace(" ", "_");
                    string dest = pagedir  + safeFilename;
                    if (!System.IO.Directory.Exists(pagedir)) System.IO.Directory.CreateDirectory(pagedir);

                    // The path is cleared before the copy. If the copy throws, the exception
                    // leaves through the finally block and the path stays empty.
                    if (context.Instance is PortalBuilder.Model.IPortalLayoutFrame) ((PortalBuilder.Model.IPortalLayoutFrame)context.Instance).BackgroundImagePath = String.Empty;
                    else if (context.Instance is PortalBuilder.Model.IPortalLayout) ((PortalBuilder.Model.IPortalLayout)context.Instance).BackgroundImagePath = String.Empty;
                    
                    // A taken name is replaced by the next free numbered name. So the copy does
                    // not replace an earlier image, even though overwrite is passed as true.
                    if (System.IO.File.Exists(dest))
                    {
                        dest = GetNextImageName(dest);
                    }
                                        
                    System.IO.File.Copy(Dialog.FileName, dest, true);

                    // Only the bare file name is stored, such as "my_photo 1.png", not the full
                    // path. An instance that implements neither interface still gets the file
                    // copied, but no path is set.
                    if (context.Instance is PortalBuilder.Model.IPortalLayoutFrame) ((PortalBuilder.Model.IPortalLayoutFrame)context.Instance).BackgroundImagePath = (new System.IO.FileInfo(dest)).Name;
                    else if (context.Instance is PortalBuilder.Model.IPortalLayout) ((PortalBuilder.Model.IPortalLayout)context.Instance).BackgroundImagePath = (new System.IO.FileInfo(dest)).Name;
                    
                }
                }
                finally
                {
                    Dialog.Dispose();
                }
                Dialog = null;
            }

            // The new image reaches the model through BackgroundImagePath on the instance, not
            // through the return value, so the incoming value is returned as it was.
            return value;
        }

        /// <summary>
        /// Inserts a space and a counter before the extension and returns the first name not on
        /// disk. If "photo.png" exists, this yields "photo 1.png"; if that exists too, "photo
        /// 2.png".
        /// </summary>
        private string GetNextImageName(string FileName)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(FileName);

            string directory = fi.Directory.FullName;
            // A name without an extension is used whole, so "logo" becomes "logo 1".
            string name = fi.Extension.Length > 0 ? fi.Name.Replace(fi.Extension, "") : fi.Name;
            string ext = fi.Extension;

            string filename = FileName;
            int count = 1;
            // The do-while builds at least one numbered name, so the name passed in is never
            // returned.
            do
            {
                filename = String.Format("{0}\\{1} {2}{3}", directory, name, count, ext);
                count++;
            }
            while (System.IO.File.Exists(filename));

            return filename;
        }
    }
    #endregion
}
