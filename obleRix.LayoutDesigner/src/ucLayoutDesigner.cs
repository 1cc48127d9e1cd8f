/*
 * Hosts a Windows Forms editor for a portal's page layout: a white, scrolling panel wraps one
 * ucLayout canvas whose child controls are frame views built from the frames in the portal's
 * layout model. The portal is fetched from the model manager service each time it is needed.
 * Adding or removing a frame updates both the canvas controls and the model's FrameCollection, and
 * the shared UndoRedoManager is told about the frame. Toolbox drags create new model frames.
 * Clicks and frame events set a single selected object, reported through
 * SelectedGridObjectChanged. Frame or canvas property changes set the dirty flag, and the property
 * grid pad is pointed back at this designer after structural changes so GetObjects can list the
 * current frames.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.IDEServices;
using PortalBuilder.PortalServices;
using PortalBuilder.Base;
using PortalBuilder.Base.Undo;
using PortalBuilder.Model;

namespace PortalBuilder.LayoutDesigner
{
    public partial class ucLayoutDesigner : Panel, ILayoutModelDesigner, IUndoRedoManager
    {
        /// <summary>
        /// Window hosting this designer; the setter moves the WindowSelected subscription from the
        /// old window to the new one.
        /// </summary>
        IWorkspaceWindow m_WorkspaceWindow = null;
        bool m_IsDirty = false;
        
        /// <summary>
        /// Object currently offered to the property grid: a frame, a sub-frame, the canvas or null,
        /// set by the click and selection handlers and by the SelectedObject setter.
        /// </summary>
        object m_SelectedObject = null;

        /// <summary>
        /// Canvas control; every frame view is a direct child of it, and every scan for frames
        /// (delete, copy, selection, GetObjects) walks its Controls.
        /// </summary>
        ucLayout m_LayoutControl = null;

        UndoRedoManager m_UndoRedoManager = null;

        /// <summary>
        /// Model returned by the Model property, taken from the portal in the constructor and
        /// replaced by the Model setter.
        /// </summary>
        IBaseModel m_LayoutModel = null;

        public ucLayoutDesigner()
        {
            InitializeComponent();
            Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackColor = Color.White;
            this.DoubleBuffered = true;

            // Created before the frame loop below because AddFrame registers each frame with this
            // manager and pushes an undo entry.
            m_UndoRedoManager = new UndoRedoManager(this);

            // Get Portal
            CPortal portal = null;
            IPortalModelManagerService modelManager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (modelManager != null)
            {
                ServiceReturn<CPortal> ret = modelManager.GetPortal();
                
                // A failed GetPortal rethrows the service's own exception, so the constructor
                // fails and no designer is built.
                if (ret.Sucess)
                    portal = ret.Object;
                else
                    throw ret.Exception;
            }

            m_LayoutModel = portal.LayoutModel;


            // Create Control
            m_LayoutControl = new ucLayout(portal.LayoutModel);
            // The canvas is added before any frame is loaded because AddFrame reads its Size to
            // set each frame's borders.
            this.Controls.Add(m_LayoutControl);
            m_LayoutControl.Location = new Point(0, 0);
            
            m_LayoutControl.AllowDrop = true;
            m_LayoutControl.DragEnter += new DragEventHandler(LayoutControl_DragEnter);
            m_LayoutControl.DragDrop += new DragEventHandler(LayoutControl_DragDrop);
            m_LayoutControl.MouseClick += new MouseEventHandler(LayoutControl_MouseClick);

            // Property changes on the canvas itself mark the designer dirty, just as frame
            // property changes do.
            m_LayoutControl.OnPropertyChanged +=new EventHandler(LayoutControl_OnPropertyChanged);
            m_LayoutControl.SizeChanged += new EventHandler(m_LayoutControl_SizeChanged);

            // Unhooks the designer's handlers from a frame when it leaves the canvas, so a frame
            // removed by Delete, Frame_OnControlDelete or DeleteFrameControl no longer calls back
            // into the designer.
            m_LayoutControl.ControlRemoved += new ControlEventHandler(LayoutDesigner_ControlRemoved);
            
            AllowDrop = true;
            // Lets the panel scroll when the canvas grows larger than the visible area.
            AutoScroll = true;
            // Clicks on the panel outside the canvas select the canvas itself (see
            // LayoutDesigner_MouseClick).
            MouseClick += new MouseEventHandler(LayoutDesigner_MouseClick);

            // Add frames
            foreach (IPortalLayoutFrame frame in portal.LayoutModel.FrameCollection)
                AddFrame(frame);

            // Loading existing frames is not an edit, so the flag is reset here; this also raises
            // DirtyChanged with the clean state.
            IsDirty = false;
        }

        private void m_LayoutControl_SizeChanged(object sender, EventArgs e)
        {
            
        }

        #region IModelDesigner Members

        /// <summary>
        /// The setter casts the value to IPortalLayout and rebuilds the canvas from it; a model of
        /// any other type throws InvalidCastException after the field has already been replaced.
        /// </summary>
        public IBaseModel Model
        {
            get
            {
                return m_LayoutModel;
            }
            set
            {
                m_LayoutModel = value;
                ResetContent((IPortalLayout)value);
            }
        }

        public string ModelType
        {
            get { return "LayoutDesigner"; }
        }

        public bool AllowUndo
        {
            get { return true; }
        }

        /// <summary>
        /// Undo and Redo hand off to the UndoRedoManager and report true whatever it does.
        /// </summary>
        public bool Undo()
        {
            m_UndoRedoManager.Undo();
            return true;
        }

        public bool AllowRedo
        {
            get { return true; }
        }

        public bool Redo()
        {
            m_UndoRedoManager.Redo();
            return true;
        }

        public bool AllowCut
        {
            get { return false; }
        }

        public bool Cut()
        {
            return false;
        }

        public bool AllowCopy
        {
            get { return false; }
        }

        /// <summary>
        /// Places a clone of the selected frame on the clipboard; returns false when no frame is
        /// selected.
        /// </summary>
        public bool Copy()
        {
            return SelectedFrameToClipboard();
        }

        public bool AllowPaste
        {
            get { return false; }
        }

        /// <summary>
        /// Reads the "Frame" entry stored by SelectedFrameToClipboard and adds it through
        /// AddFrameControl. That method throws when a second Application, Menu or Language frame
        /// would be added; the exception is shown in a message box, and true is returned either
        /// way.
        /// </summary>
        public bool Paste()
        {
            try
            {
                if (oXClipBoard.ContainsData("Frame"))
                {
                    ucFrame frame = (ucFrame)oXClipBoard.GetObject("Frame");
                    AddFrameControl(frame);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, cydeNex.Language.GetString("STR_PAGE_LAYOUT"));
            }
            return true;
        }

        public bool AllowDelete
        {
            get { return true; }
        }

        /// <summary>
        /// Only the first selected frame in canvas order is deleted per call, because the loop
        /// stops there. Removing the control first raises ControlRemoved, which unhooks its
        /// handlers before RemoveFrame updates the model and the undo history.
        /// </summary>
        public bool Delete()
        {
            Control toDelete = null;
            foreach (Control control in m_LayoutControl.Controls)
            {
                if (control is ucFrame && ((ucFrame)control).IsSelected)
                {
                    m_LayoutControl.Controls.Remove(control);
                    toDelete = control;
                    break;
                }
            }
            
            if (toDelete != null)
            {
                RemoveFrame((ucFrame)toDelete);
            }
            return true;
        }

        /// <summary>
        /// Saving here only clears the dirty flag and reports success.
        /// </summary>
        public bool Save()
        {

            IsDirty = false;
            return true;
        }

        /// <summary>
        /// Always reads as null and ignores writes; selection is tracked through SelectedObject.
        /// </summary>
        public object SelectedElement
        {
            get
            {
                return null; 
            }
            set { }
        }

        public event System.ComponentModel.CancelEventHandler Saving;

        public event EventHandler Saved;

        #endregion

        #region IWindowContent Members
 
        public Control Control
        {
            get { return this; }
        }
        /// <summary>
        /// Unsubscribing with a new delegate works because delegates compare equal by target and
        /// method. The new window also receives the localized layout title.
        /// </summary>
        public IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
                if (m_WorkspaceWindow != null)
                    m_WorkspaceWindow.WindowSelected -= new EventHandler(WorkspaceWindow_WindowSelected);

                m_WorkspaceWindow = value;

                if (m_WorkspaceWindow != null)
                    m_WorkspaceWindow.WindowSelected += new EventHandler(WorkspaceWindow_WindowSelected);

                if (m_WorkspaceWindow != null)
                    m_WorkspaceWindow.Title = cydeNex.Language.GetString("STR_PAGE_LAYOUT");
            }
        }

        /// <summary>
        /// When this window is activated, the toolbox is narrowed to the layout group so only frame
        /// items can be dragged in.
        /// </summary>
        void WorkspaceWindow_WindowSelected(object sender, EventArgs e)
        {
            IToolBoxPad toolBoxPad = oXWorkSpace.WorkSpace.Pads["ToolboxPad"] as IToolBoxPad;
            if (toolBoxPad != null)
            {
                toolBoxPad.DisableAllGroups();
                toolBoxPad.EnableGroup("STR_PAGE_LAYOUT", true);
            }
        }

        #endregion

        #region IModelDesigner members
 
        /// <summary>
        /// DirtyChanged is raised on every assignment, even when the value does not change, e.g.
        /// calling Save on a clean designer still fires it.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                if(DirtyChanged != null)
                    DirtyChanged(this, new EventArgs());
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool IsViewOnly
        {
            get { return false; }
        }

        public event EventHandler DirtyChanged;
 
        #endregion

        /// <summary>
        /// Raises OnClose and always returns true, so this designer never vetoes closing.
        /// </summary>
        public bool CloseContent()
        {
            if (OnClose != null)
                OnClose(this, new EventArgs());
            return true;
        }

        public event EventHandler OnClose;

        #region Events

        //Drag and Drop for new Controls
        void LayoutControl_DragEnter(object sender, DragEventArgs e)
        {
            // Accepts a toolbox item only for the five frame types below. Application, Menu and
            // Language frames are accepted only while none of that kind exists in the portal's
            // frame collection. Information and HtmlPage frames are unlimited. Any other type
            // leaves Effect unchanged.
            if (e.Data.GetDataPresent(typeof(DragTolboxItem)))
            {
                DragTolboxItem dragTolboxItem = (DragTolboxItem)e.Data.GetData(typeof(DragTolboxItem));
                if (dragTolboxItem.TolboxItem.Type == typeof(PortalLayoutFrameApplication) && !IsApplicationFramePresent())
                {
                    e.Effect = DragDropEffects.Move;
                }
                else if (dragTolboxItem.TolboxItem.Type == typeof(PortalLayoutFrameMenu) && !IsMenuFramePresent())
                {
                    e.Effect = DragDropEffects.Move;
                }
                else if (dragTolboxItem.TolboxItem.Type == typeof(PortalLayoutFrameLanguage) && !IsLanguageFramePresent())
                {
                    e.Effect = DragDropEffects.Move;
                }
                else if (dragTolboxItem.TolboxItem.Type == typeof(PortalLayoutFrameInformation))
                {
                    e.Effect = DragDropEffects.Move;
                }
                else if (dragTolboxItem.TolboxItem.Type == typeof(PortalLayoutFrameHtmlPage))
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
        }
        /// <summary>
        /// Creates the model frame from the dropped toolbox item, adds it to the portal model, sets
        /// its properties, then builds its view with AddFrame and marks the designer dirty.
        /// </summary>
        void LayoutControl_DragDrop(object sender, DragEventArgs e)
        {
            DragTolboxItem dragTolboxItem = (DragTolboxItem)e.Data.GetData(typeof(DragTolboxItem));
  
            if (dragTolboxItem != null)
            { 
                IPortalLayoutFrame frame = (IPortalLayoutFrame)dragTolboxItem.TolboxItem.CreateInstance();
                
                CPortal portal = null;
                IPortalModelManagerService modelManager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
                if (modelManager != null)
                {
                    ServiceReturn<CPortal> ret = modelManager.GetPortal();
                    if (ret.Sucess)
                        portal = ret.Object;
                    else
                        throw ret.Exception;
                }
                // The new frame enters the portal's collection before its view exists.
                portal.LayoutModel.FrameCollection.Add(frame);
                
                //Generate GUID
                IGUIDService guidService = (IGUIDService)oXPortalServices.Services.GetService(typeof(IGUIDService));

                // Set Properties
                frame.FramePosition = m_LayoutControl.PointToClient(new Point(e.X, e.Y));
                // Position and size live on the model because AddFrame reads FramePosition and
                // FrameSize to place the view. The drop point arrives in screen coordinates and is
                // converted to canvas coordinates, e.g. a drop at screen (500,300) on a canvas
                // whose client origin is at screen (200,100) yields (300,200).
                frame.BackgroundColor = Color.White;
                ((IBaseModel)frame).UMID = guidService.GetGUID();

                AddFrame(frame);
                IsDirty = true;
            }
        }
        
        //Selected and Deselect
        void Frame_OnControlSelected(object sender, EventArgs e)
        {
            //Deselect other controls
            foreach (Control control in m_LayoutControl.Controls)
            {
                // Every Resizable except the sender is deselected, including the sub-frames inside
                // info frames, so only the clicked frame stays selected. The cast requires every
                // child of SubFramesPanel to be a ucSubFrameInfo.
                if (control is Resizable)
                {
                    if (control != sender)
                    {
                        ((Resizable)control).DeselectControl();

                        if (control is ucFrameInfo)
                        {
                            foreach (Control controlChild in ((ucFrameInfo)control).SubFramesPanel.Controls)
                            {
                                ((ucSubFrameInfo)controlChild).DeselectControl();
                            }
                        }
                    }
                }
            }
            // The selected frame becomes the property grid object, and listeners are told after
            // the deselection pass.
            m_SelectedObject = sender;
            if (SelectedGridObjectChanged != null)
                SelectedGridObjectChanged(this, new EventArgs());
        }
        //Property Changed . IsDirt
        void Frame_OnPropertyChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }
        //Deselect and Remove
        void Frame_OnControlDelete(object sender, EventArgs e)
        {
            // Finds the frame that asked to be deleted among the canvas children, removes it, then
            // updates the model and undo history through RemoveFrame; a sender not on the canvas
            // is ignored.
            Control toDelete = null;
            foreach (Control control in m_LayoutControl.Controls)
            {
                if (control is ucFrame)
                {
                    if (control == sender)
                    {
                        m_LayoutControl.Controls.Remove(control);
                        toDelete = control;
                        break;
                    }
                }
            }
            if (toDelete != null)
            {
                RemoveFrame((ucFrame)toDelete);
            }
        }

        /// <summary>
        /// Mirrors the subscriptions made in AddFrame and AddFrameControl, including the two extra
        /// events on info frames.
        /// </summary>
        void LayoutDesigner_ControlRemoved(object sender, ControlEventArgs e)
        {
            Control control = e.Control;
            if (control is ucFrame)
            {
                ((ucFrame)control).OnControlSelected -= new EventHandler(Frame_OnControlSelected);
                ((ucFrame)control).OnPropertyChanged -= new EventHandler(Frame_OnPropertyChanged);
                ((ucFrame)control).OnControlDelete -= new EventHandler(Frame_OnControlDelete);

                if (control is ucFrameInfo)
                {
                    ((ucFrameInfo)control).OnSubFrameCollectionChanged -= new EventHandler(LayoutDesigner_OnSubFrameCollectionChanged);
                    ((ucFrameInfo)control).OnSubFrameSelected -= new EventHandler(LayoutDesigner_OnSubFrameSelected);
                }
            }
        }

        /// <summary>
        /// Attached only to the canvas, so sender is the canvas: clicking empty canvas deselects
        /// all frames and selects the canvas.
        /// </summary>
        void LayoutControl_MouseClick(object sender, MouseEventArgs e)
        {
            //Deselect other controls
            foreach (Control control in m_LayoutControl.Controls)
            {
                if (control is Resizable)
                    ((Resizable)control).DeselectControl();
            }
            m_SelectedObject = sender;
            if (SelectedGridObjectChanged != null)
                SelectedGridObjectChanged(this, new EventArgs());
        }

        /// <summary>
        /// Here sender is the outer panel, so the canvas is named explicitly as the selection.
        /// </summary>
        void LayoutDesigner_MouseClick(object sender, MouseEventArgs e)
        {
            //Deselect other controls
            foreach (Control control in m_LayoutControl.Controls)
            {
                if (control is Resizable)
                    ((Resizable)control).DeselectControl();
            }
            m_SelectedObject = m_LayoutControl;
            if (SelectedGridObjectChanged != null)
                SelectedGridObjectChanged(this, new EventArgs());
        }

        void LayoutControl_OnPropertyChanged(object sender, EventArgs e)
        {
            IsDirty = true;
        }

        /// <summary>
        /// A sub-frame becomes the selection, and then every direct child of the canvas that is
        /// Resizable is deselected.
        /// </summary>
        void LayoutDesigner_OnSubFrameSelected(object sender, EventArgs e)
        {
            m_SelectedObject = sender;
            if (SelectedGridObjectChanged != null)
                SelectedGridObjectChanged(this, new EventArgs());

            foreach (Control control in m_LayoutControl.Controls)
            {
                if (control is Resizable)
                {
                    ((Resizable)control).DeselectControl();
                }
            }
        }

        /// <summary>
        /// After an info frame's sub-frames change, the property grid pad is pointed back at this
        /// designer, as AddFrame and RemoveFrame do after frame changes.
        /// </summary>
        void LayoutDesigner_OnSubFrameCollectionChanged(object sender, EventArgs e)
        {
            // Retrive PropertyGrid Pad
            IPropertyGridPad propertyPad = (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
            propertyPad.PropertyGridObject = this;
        }
        
        #endregion

        #region IPropertyGridObject Members

        /// <summary>
        /// Lists the selectable objects in canvas order, with each info frame's sub-frames right
        /// after it and the canvas last. For example, a menu frame followed by an info frame
        /// holding two sub-frames (both frames Resizable) yields [menu, info, sub1, sub2, canvas].
        /// </summary>
        public IEnumerable GetObjects()
        {
            List<object> l = new List<object>();

            foreach (Control control in m_LayoutControl.Controls)
            {
                if (control is Resizable)
                    l.Add(control);
                if (control is ucFrameInfo)
                {
                    foreach (Control controlChild in ((ucFrameInfo)control).SubFramesPanel.Controls)
                    {
                        if (controlChild is ucSubFrameInfo)
                        {
                            l.Add(controlChild);
                        }
                    }
                }
            }

            l.Add(m_LayoutControl);

            return l;
        }

        public event EventHandler SelectedGridObjectChanged;

        /// <summary>
        /// The setter deselects the previous Resizable and selects the new one; null clears the
        /// selection. Assigning the current object again deselects and reselects it, and the change
        /// event is raised every time.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                return m_SelectedObject;
            }
            set
            {
                if (m_SelectedObject != null)
                {
                    if (m_SelectedObject is Resizable)
                    {
                        ((Resizable)m_SelectedObject).DeselectControl();
                    }
                }
                m_SelectedObject = value;
                if (m_SelectedObject != null)
                {
                    if (m_SelectedObject is Resizable)
                    {
                        ((Resizable)m_SelectedObject).SelectControl();
                    }
                }
                if (SelectedGridObjectChanged != null)
                    SelectedGridObjectChanged(this, new EventArgs());

            }
        }
        #endregion

        #region Get Framed
        /// <summary>
        /// Scans the current portal's frames for an Application frame. Returns false when no model
        /// manager service exists and rethrows when GetPortal fails; the Menu and Language checks
        /// below follow the same pattern.
        /// </summary>
        private bool IsApplicationFramePresent()
        {
            // Get Portal
            CPortal portal= null;
            IPortalModelManagerService modelManager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (modelManager != null)
            {
                ServiceReturn<CPortal> ret = modelManager.GetPortal();
                if (ret.Sucess)
                    portal = ret.Object;
                else
                    throw ret.Exception;
            }
            else
                return false;

            foreach (IPortalLayoutFrame frame in portal.LayoutModel.FrameCollection)
            {
                if (frame is IPortalLayoutFrameApplication)
                    return true;
            }
            return false;
        }
        private bool IsMenuFramePresent()
        {
            // Get Portal
            CPortal portal = null;
            IPortalModelManagerService modelManager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (modelManager != null)
            {
                ServiceReturn<CPortal> ret = modelManager.GetPortal();
                if (ret.Sucess)
                    portal = ret.Object;
                else
                    throw ret.Exception;
            }
            else
                return false;

            foreach (IPortalLayoutFrame frame in portal.LayoutModel.FrameCollection)
            {
                if (frame is IPortalLayoutFrameMenu)
                    return true;
            }
            return false;
        }
        private bool IsLanguageFramePresent()
        {
            // Get Portal
            CPortal portal = null;
            IPortalModelManagerService modelManager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (modelManager != null)
            {
                ServiceReturn<CPortal> ret = modelManager.GetPortal();
                if (ret.Sucess)
                    portal = ret.Object;
                else
                    throw ret.Exception;
            }
            else
                return false;

            foreach (IPortalLayoutFrame frame in portal.LayoutModel.FrameCollection)
            {
                if (frame is IPortalLayoutFrameLanguage)
                    return true;
            }
            return false;
        }
        #endregion
        #region Helpers
        /// <summary>
        /// Builds the view for a model frame by testing its interfaces in order, with the first
        /// match winning; a frame matching none is skipped and nothing is added. A view whose
        /// ModelName still equals its class's default name gets a name from the naming service,
        /// based on the layout's frame collection.
        /// </summary>
        private void AddFrame(IPortalLayoutFrame frame)
        {
            ucFrame ucFrame = null;
            // Location and size are copied from the model before the view exists and applied after
            // it joins the canvas.
            Point location = new Point(frame.FramePosition.X, frame.FramePosition.Y);
            Size size = new Size(frame.FrameSize.Width, frame.FrameSize.Height);

            INamingService namingService = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
            
            if (frame is IPortalLayoutFrameApplication)
            {
                ucFrame = new ucFrameApplication((IPortalLayoutFrameApplication)frame);
                if (ucFrame.ModelName == (typeof(PortalLayoutFrameApplication).Name))
                    ucFrame.ModelName = namingService.GetName(((IPortalLayout)m_LayoutModel).FrameCollection);
            }
            else if (frame is IPortalLayoutFrameMenu)
            {
                ucFrame = new ucFrameMenu((IPortalLayoutFrameMenu)frame);
                if (ucFrame.ModelName == (typeof(PortalLayoutFrameMenu).Name))
                    ucFrame.ModelName = namingService.GetName(((IPortalLayout)m_LayoutModel).FrameCollection);
            }
            else if (frame is IPortalLayoutFrameLanguage)
            {
                ucFrame = new ucFrameLanguage((IPortalLayoutFrameLanguage)frame);
                if (ucFrame.ModelName == (typeof(PortalLayoutFrameLanguage).Name))
                    ucFrame.ModelName = namingService.GetName(((IPortalLayout)m_LayoutModel).FrameCollection);
            }
            else if (frame is IPortalLayoutFrameHtmlPage)
            {
                ucFrame = new ucFrameHTML((IPortalLayoutFrameHtmlPage)frame);
                if (ucFrame.ModelName == (typeof(PortalLayoutFrameHtmlPage).Name))
                    ucFrame.ModelName = namingService.GetName(((IPortalLayout)m_LayoutModel).FrameCollection);
            }
            else if (frame is IPortalLayoutFrameInformation)
            {
                ucFrame = new ucFrameInfo((IPortalLayoutFrameInformation)frame);
                if (ucFrame.ModelName == (typeof(PortalLayoutFrameInformation).Name))
                    ucFrame.ModelName = namingService.GetName(((IPortalLayout)m_LayoutModel).FrameCollection);


                ((ucFrameInfo)ucFrame).OnSubFrameCollectionChanged += new EventHandler(LayoutDesigner_OnSubFrameCollectionChanged);
                ((ucFrameInfo)ucFrame).OnSubFrameSelected += new EventHandler(LayoutDesigner_OnSubFrameSelected);
            }

            if (ucFrame != null)
            {
                //Set Borders
                Rectangle borders = new Rectangle(new Point(0, 0), m_LayoutControl.Size);
                // Borders span the canvas as it is now, e.g. an 800x600 canvas gives
                // Rectangle(0,0,800,600); later canvas resizes do not update them here.
                ucFrame.SetBorders(borders);

                ucFrame.OnControlSelected += new EventHandler(Frame_OnControlSelected);
                ucFrame.OnPropertyChanged += new EventHandler(Frame_OnPropertyChanged);
                ucFrame.OnControlDelete += new EventHandler(Frame_OnControlDelete);

                // The frame joins the canvas before its Location and Size are set.
                m_LayoutControl.Controls.Add(ucFrame);
                //Scroll Down
                this.ScrollControlIntoView(ucFrame);

                ((Control)ucFrame).Location = location;
                ((Control)ucFrame).Size = size;
                
                // Register Undo Redo
                m_UndoRedoManager.AddObject(ucFrame);
                // Every call pushes an add entry, including calls made while loading frames in the
                // constructor and in ResetContent.
                FrameAddUndoRedo addFrame = new FrameAddUndoRedo(ucFrame);
                m_UndoRedoManager.AddToUndo(addFrame);
                
                // Retrive PropertyGrid Pad
                IPropertyGridPad propertyPad = (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
                // Pointing the pad at the designer lets it see the new frame through GetObjects.
                propertyPad.PropertyGridObject = this;
            }
        }
        /// <summary>
        /// The caller must already have taken the control off the canvas. This removes the model
        /// frame if it is still in the collection, deregisters the view, records a removal entry
        /// for undo, and clears the selection, which raises SelectedGridObjectChanged.
        /// </summary>
        private void RemoveFrame(ucFrame ucFrame)
        {
            // Get Portal
            CPortal portal = null;
            IPortalModelManagerService modelManager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (modelManager != null)
            {
                ServiceReturn<CPortal> ret = modelManager.GetPortal();
                if (ret.Sucess)
                    portal = ret.Object;
                else
                    throw ret.Exception;
            }

            // Remove Model
            if (portal.LayoutModel.FrameCollection.Contains(ucFrame.Frame))
                portal.LayoutModel.FrameCollection.Remove(ucFrame.Frame);


            // Undo Redo
            m_UndoRedoManager.RemoveObject(ucFrame);
            FrameRemoveUndoRedo removeFrame = new FrameRemoveUndoRedo(ucFrame);
            m_UndoRedoManager.AddToUndo(removeFrame);


            // Retrive PropertyGrid Pad
            IPropertyGridPad propertyPad = (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
            propertyPad.PropertyGridObject = this;

            SelectedObject = null;
        }
        
        /// <summary>
        /// The loop does not stop at a match, so if several frames report IsSelected, the last one
        /// in canvas order is copied. The clone is stored under the "Frame" key that Paste reads.
        /// </summary>
        private bool SelectedFrameToClipboard()
        {
            Control selected = null;
            foreach (Control control in m_LayoutControl.Controls)
            {
                if (control is ucFrame)
                {
                    if (((ucFrame)control).IsSelected)
                        selected = control;
                }
            }
            if (selected != null)
            {
                oXClipBoard.SetObject("Frame", ((ucFrame)selected).Clone());
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties the canvas, hands it the new layout, then rebuilds one view per model frame
        /// through AddFrame.
        /// </summary>
        private void ResetContent(IPortalLayout Layout)
        {
            m_LayoutControl.Controls.Clear();
            m_LayoutControl.SetLayout(Layout);

            foreach (IPortalLayoutFrame frame in Layout.FrameCollection)
                AddFrame(frame);
        }

        #endregion
     
        //Delete Frame
        public void DeleteFrameControl(ucFrame frame)
        {
            // Remove Control
            if (m_LayoutControl.Controls.Contains(frame))
                m_LayoutControl.Controls.Remove(frame);

            // Get Portal
            CPortal portal = null;
            // Unlike RemoveFrame, DeleteFrameControl removes the control itself if present and
            // only deregisters it from the undo manager, pushing no removal entry; a failed
            // GetPortal rethrows after the control is already gone.
            IPortalModelManagerService modelManager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (modelManager != null)
            {
                ServiceReturn<CPortal> ret = modelManager.GetPortal();
                if (ret.Sucess)
                    portal = ret.Object;
                else
                    throw ret.Exception;
            }

            // Remove Model
            if (portal.LayoutModel.FrameCollection.Contains(frame.Frame))
                portal.LayoutModel.FrameCollection.Remove(frame.Frame);


            // Undo Redo
            m_UndoRedoManager.RemoveObject(frame);


            // Retrive PropertyGrid Pad
            IPropertyGridPad propertyPad = (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
            propertyPad.PropertyGridObject = this;

            SelectedObject = null;
        }
        //Add Frame
        public void AddFrameControl(ucFrame frame)
        {
            // The single-instance checks run against the control passed in and throw a localized
            // error naming the frame type before anything is changed, so a rejected frame leaves
            // the canvas and model untouched.
            if (frame is IPortalLayoutFrameApplication)
            {
                if (IsApplicationFramePresent())
                {
                    throw new Exception(string.Format(cydeNex.Language.GetString("STR_MULTIPLE_FRAMES_ERROR"), typeof(PortalLayoutFrameApplication).Name));
                }
            }
            if (frame is IPortalLayoutFrameLanguage)
            {
                if (IsLanguageFramePresent())
                {
                    throw new Exception(string.Format(cydeNex.Language.GetString("STR_MULTIPLE_FRAMES_ERROR"), typeof(PortalLayoutFrameLanguage).Name));
                }
            }
            if (frame is IPortalLayoutFrameMenu)
            {
                if (IsMenuFramePresent())
                {
                    throw new Exception(string.Format(cydeNex.Language.GetString("STR_MULTIPLE_FRAMES_ERROR"), typeof(PortalLayoutFrameMenu).Name));
                }
            }

            // The control is added as is, with no undo entry pushed, unlike AddFrame, and its
            // model frame is appended to the portal further down.
            m_LayoutControl.Controls.Add(frame);

            m_UndoRedoManager.AddObject(frame);

            frame.OnControlSelected += new EventHandler(Frame_OnControlSelected);
            frame.OnPropertyChanged += new EventHandler(Frame_OnPropertyChanged);
            frame.OnControlDelete += new EventHandler(Frame_OnControlDelete);
            if (frame is ucFrameInfo)
            {
                ((ucFrameInfo)frame).OnSubFrameCollectionChanged += new EventHandler(LayoutDesigner_OnSubFrameCollectionChanged);
                ((ucFrameInfo)frame).OnSubFrameSelected += new EventHandler(LayoutDesigner_OnSubFrameSelected);
            }

            // Get Portal
            CPortal portal = null;
            IPortalModelManagerService modelManager = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            if (modelManager != null)
            {
                ServiceReturn<CPortal> ret = modelManager.GetPortal();
                
                if (ret.Sucess)
                    portal = ret.Object;
                else
                    throw ret.Exception;
            }
            // The frame's model object joins the portal's collection only after the control is on
            // the canvas and wired up.
            portal.LayoutModel.FrameCollection.Add(frame.Frame);

            // Retrive PropertyGrid Pad
            IPropertyGridPad propertyPad = (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
            propertyPad.PropertyGridObject = this;
        }

        #region IUndoRedoManager Members

        /// <summary>
        /// Exposes the same manager that Undo and Redo call into.
        /// </summary>
        public UndoRedoManager Manager
        {
            get { return m_UndoRedoManager; }
        }

        #endregion

        #region IPropertyGridObject Members

        /// <summary>
        /// Always null, so no value-change callback is offered to the property grid.
        /// </summary>
        public PropertyGridValueEventHandler PropertyGridValueChanged
        {
            get { return null; }
        }

        #endregion
    }
}
