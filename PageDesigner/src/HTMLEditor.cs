/*
 * Hosts a browser control in design mode and keeps a portal page model and its HTML view in step.
 * Each model control gets an HTMLControl wrapper, built by a factory and stored in a dictionary.
 * The page wrapper's HTML is a format string, and the joined markup of every control wrapper is
 * placed into it before the result is pasted into the document. Mouse, key and drag-drop events
 * pick an element, move or resize it, and write the new position or size back to its wrapper. The
 * document is then rebuilt and the element selected again. Adding or removing a control updates
 * the page's control list, the dictionary and the undo manager together, and Save stores the page
 * in the portal's page collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.IO;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using mshtml;
using HtmlElement = mshtml.HtmlElement;
using HtmlElementEventArgs = mshtml.HtmlElementEventArgs;
using HtmlElementEventHandler = mshtml.HtmlElementEventHandler;

using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.Base.Undo;
using PortalBuilder.Base.Inercept;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PageDesigner
{
    /// <summary>
    /// The editor is the page designer, the property-grid source and the workspace window content
    /// at once. Loading happens when the workspace window is selected, and the load ends by setting
    /// that window's title, so WorkspaceWindow and Model must both be assigned before the window is
    /// first selected.
    /// </summary>
    public class HTMLEditor : UserControl, IPageModelDesigner, IModelDesigner, IWindowContent, IPropertyGridObject
    {

        #region Methods to track the mouse position

        /// <summary>
        /// Win32 import that moves the system cursor to absolute screen coordinates; it returns
        /// false when the call fails.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        public static extern bool SetCursorPos(int X, int Y);

        #endregion Metods to track the mouse position

        #region Private fielids
       
        /// <summary>
        /// Built in the constructor around OnPropertyGridValueChanged.
        /// </summary>
        private PropertyGridValueEventHandler m_PropertyGridValueChanged = null;

        /// <summary>
        /// The page being edited. It is set through Model, which also clears IsPageLoaded, so the
        /// next window selection builds the page again from scratch.
        /// </summary>
        private IPortalPage m_PortalPage = null;
        /// <summary>
        /// Fetched in the constructor and used to show the selected control's X and Y; CloseContent
        /// sets it to null.
        /// </summary>
        private IStatusbarService statusBar = null;
        
        /// <summary>
        /// Wrapper over the browser document. Its mouse events drive selection, and GetElementById
        /// finds a control's element by the control's UMID.
        /// </summary>
        private mshtml.HtmlDocument m_winHTML = null;  // the main document
        /// <summary>
        /// The MSHTML document under m_winHTML. Design mode is switched on here, and its selection
        /// object supplies the text and control ranges used for pasting and selecting.
        /// </summary>
        private HTMLDocument m_document = null;
        /// <summary>
        /// Element of the selected control. SelectElement moves the DragEnd, KeyDown, KeyUp and
        /// Drag handlers onto it whenever the selection changes. DragEnter sets it to null for
        /// toolbox drags, which makes DragOver return early.
        /// </summary>
        private HtmlElement m_winHtmlElement = null;    // HtmlElement from controller point of www
        private IHTMLElement3 he3 = null;
        private WebBrowserEx webBrowser = null;

        // private fields for drag drop
        private Point m_DragOffest = new Point(0, 0);

        // Context menu for right button
        private ContextMenuStrip myCustomContextMenu;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem cyneviaToolStripMenuItem;
        private bool endDragging = false;

        // Selected controls
        private List<HTMLControl> m_SelectedControls = new List<HTMLControl>();

        // test identif
        private int i = 0;

        /// <summary>
        /// Wrappers for the page and its controls. Clicks look up an element's id among these keys,
        /// while SelectElement finds the element by the wrapper's UMID, so key, id and UMID must
        /// agree for a control to be selectable. LoadPortalPage keys entries by ID;
        /// AddPortalControl, AddHTMLControl and both delete paths use UMID.
        /// </summary>
        private Dictionary<string, HTMLControl> m_Controls = new Dictionary<string, HTMLControl>();

        // IPageModelDesigner
        private bool IsPageLoaded = false;
        /// <summary>
        /// Created around this editor. Every wrapper is registered with AddObject when added and
        /// removed with RemoveObject. Add and delete record ControlAddUndoRedo or
        /// ControlRemoveUndoRedo items only while RequireUndo is true.
        /// </summary>
        private UndoRedoManager m_UndoRedoManager = null;


        // IModelDesigner
        private bool m_IsDirty = false;
        private bool m_IsReadOnly = false;
        private bool m_IsViewOnly = false;

        // workspace window
        private IWorkspaceWindow m_WorkspaceWindow = null;

        // for the undo redo
        private bool m_AllowUndo = true;
        private bool m_AllowRedo = true;
        private bool m_AllowCut = true;
        private bool m_AllowCopy = true;
        /// <summary>
        /// Paste recomputes this from whether the clipboard holds a "PortalControl" entry, so
        /// AllowPaste reports the state found by the last Paste call.
        /// </summary>
        private bool m_AllowPaste = true;
        private bool m_AllowDelete = true;

        /// <summary>
        /// Written only by SelectElement; the SelectedHtmlControl setter routes through
        /// SelectElement instead of storing directly.
        /// </summary>
        private HTMLControl m_SelectedHtmlControl = null;
        
        #endregion Private fields

        #region Constructor and HTML Document real stuf

        /// <summary>
        /// Builds the designer layout and then points the browser at a blank page. Document, its
        /// mouse handlers and design mode all depend on the browser having a document.
        /// </summary>
        public HTMLEditor()
        {
            // voiind Page Editor is creating
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            webBrowser.Navigate("about:blank");
            m_winHTML = webBrowser.Document;
            m_winHTML.MouseUp += new HtmlElementEventHandler(m_winHTML_MouseUp);
            m_winHTML.MouseDown += new HtmlElementEventHandler(m_winHTML_MouseDown);
            m_winHTML.MouseMove += new HtmlElementEventHandler(m_winHTML_MouseMove);
            m_document = m_winHTML.DomDocument as HTMLDocument;
            // Design mode lets the user move and resize elements in place. MouseUp later reads the
            // resulting inline style values back into the wrappers.
            m_document.designMode = "On";

            webBrowser.RegisterDragDrop();

            this.AllowDrop = true;
            webBrowser.AllowWebBrowserDrop = true;

            // The browser and this control both hook DragEnter and DragDrop (the control's own
            // hooks are in InitializeComponent), so a drop is handled whichever of them receives
            // it.
            webBrowser.DragEnter += new DragEventHandler(HTMLEditor_DragEnter);
            webBrowser.DragDrop += new DragEventHandler(HTMLEditor_DragDrop);

            // Check for the image directory and create it if it is missing.
            string imageDir = oXPortalManager.Manager.PortalDirectory + @"Images\Pages\";
            // Creates the folder that image drops copy files into, so File.Copy in
            // HTMLEditor_DragDrop does not fail on a missing directory.
            if (!Directory.Exists(imageDir))
                Directory.CreateDirectory(imageDir);

            m_PropertyGridValueChanged = new PropertyGridValueEventHandler(OnPropertyGridValueChanged);
            m_UndoRedoManager = new UndoRedoManager(this);
            webBrowser.DragOver += new DragEventHandler(HTMLEditor_DragOver);
            statusBar = oXIDEServices.Services.GetService<IStatusbarService>();
       }
        
        /// <summary>
        /// Acts only during a left-button drag of an element that is already selected in the
        /// editor. Toolbox drags null m_winHtmlElement in DragEnter, so they return at the first
        /// check.
        /// </summary>
        private void HTMLEditor_DragOver(object sender, DragEventArgs e)
        {
            if (m_winHtmlElement == null)
                return;

	        if (MouseButtons != MouseButtons.Left)
	            return ;

           Point p = new Point(e.X , e.Y);
           
           if (SelectedHtmlControl != null)
           {
               // Moves the wrapper so the grab point stays under the pointer. Example: grabbed
               // 10,5 inside the element, pointer at 200,120, so the wrapper gets X=190, Y=115 and
               // the status bar shows "X=190;Y=115".
               p.X = p.X - m_DragOffest.X ;
               p.Y = p.Y - m_DragOffest.Y ;

               SelectedHtmlControl.X = p.X ;
               SelectedHtmlControl.Y = p.Y ;

               statusBar.SetMessage(string.Format("X={0};Y={1}", p.X, p.Y));
           }

           // Repaints the browser so the moved element is drawn while the drag is still going on.
           webBrowser.Update();
           return ;
           
        }
        
        #endregion Constructor and HTML Document real stuf

        #region IModelDesigner interface

        private void m_winHTML_MouseMove(object sender, HtmlElementEventArgs e)
        {

        }


        /// <summary>
        /// Shows the custom context strip at the event's x and y and returns true.
        /// </summary>
        private bool iEvent_oncontextmenu(IHTMLEventObj pEvtObj)
        {
            myCustomContextMenu.Show(pEvtObj.x, pEvtObj.y);
            return true;
        }

        /// <summary>
        /// The workspace hosts the editor itself as the window's content.
        /// </summary>
        public Control Control
        {
            get { return this; }
        }

        /// <summary>
        /// The setter unsubscribes from the previous window before storing and subscribing to the
        /// new one. Each assignment therefore leaves at most one WindowSelected subscription, and a
        /// replaced window no longer triggers loads. Removing a freshly built delegate works
        /// because delegates compare equal by target and method.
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
                    m_WorkspaceWindow.WindowSelected -= new EventHandler(value_WindowSelected);

                m_WorkspaceWindow = value;

                if (m_WorkspaceWindow != null)
                    m_WorkspaceWindow.WindowSelected += new EventHandler(value_WindowSelected);

            }
        }

        /// <summary>
        /// The first selection after a model change builds the page through LoadPortalPage. Later
        /// selections only rebind the property grid to this editor and reset the toolbox groups.
        /// DoEvents lets pending messages, such as the focus change, run before the load pastes
        /// into the document selection.
        /// </summary>
        private void value_WindowSelected(object sender, EventArgs e)
        {
            webBrowser.Focus();
            Application.DoEvents();

            if (!IsPageLoaded)
                LoadPortalPage(Model as IPortalPage);
            else
            {
                PropertyGridPad.PropertyGridObject = this as IPropertyGridObject;
                webBrowser.Focus();
                SetupTheToolBox();
            }
        }


        /// <summary>
        /// The setter raises DirtyChanged on every assignment, even when the value does not change.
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
                OnDirtyChanged();
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return m_IsReadOnly;
            }
            set
            {
                m_IsReadOnly = value;
            }
        }

        public bool IsViewOnly
        {
            get
            {
                return m_IsViewOnly;
            }
            set
            {
                m_IsViewOnly = value;
            }
        }

        public event EventHandler DirtyChanged;

        /// <summary>
        /// Raises DirtyChanged with the editor as sender when handlers are attached.
        /// </summary>
        public void OnDirtyChanged()
        {
            if (DirtyChanged != null)
                DirtyChanged(this, EventArgs.Empty);
        }
        /// <summary>
        /// Always allows the window to close and drops the status bar reference.
        /// </summary>
        public bool CloseContent()
        {

            statusBar = null;
            return true;

        }

        #endregion

        #region Helpers

        /// <summary>
        /// Designer layout. The browser's own context menu and shortcuts are turned off and
        /// replaced by the custom strip. PreviewKeyDown is wired here, and it drives the arrow-key
        /// and Delete handling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myCustomContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cyneviaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webBrowser = new PageDesigner.WebBrowserEx();
            this.myCustomContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // myCustomContextMenu
            // 
            this.myCustomContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cyneviaToolStripMenuItem});
            this.myCustomContextMenu.Name = "myCustomContextMenu";
            this.myCustomContextMenu.Size = new System.Drawing.Size(121, 26);
            // 
            // cyneviaToolStripMenuItem
            // 
            this.cyneviaToolStripMenuItem.Name = "cyneviaToolStripMenuItem";
            this.cyneviaToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.cyneviaToolStripMenuItem.Text = "Cynevia";
            // 
            // webBrowser
            // 
            this.webBrowser.ContextMenuStrip = this.myCustomContextMenu;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(448, 383);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.ContextMenuShowEvent += new PageDesigner.ShowContextMenuHandler(this.webBrowser_ContextMenuShowEvent);
            this.webBrowser.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.webBrowser_PreviewKeyDown);
            // 
            // HTMLEditor
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.Controls.Add(this.webBrowser);
            this.Name = "HTMLEditor";
            this.Size = new System.Drawing.Size(448, 383);
            this.Load += new System.EventHandler(this.HTMLEditor_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.HTMLEditor_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.HTMLEditor_DragEnter);
            this.myCustomContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Looked up by name among the workspace pads on every access. A registered pad of another
        /// type makes the cast throw.
        /// </summary>
        IPropertyGridPad PropertyGridPad
        {
            get
            {
                return (IPropertyGridPad)oXWorkSpace.WorkSpace.Pads["PropertyGridPad"];
            }
        }

        /// <summary>
        /// Same lookup as PropertyGridPad, for the pad named "ToolboxPad".
        /// </summary>
        IToolBoxPad ToolboxPad
        {
            get
            {
                return (IToolBoxPad)oXWorkSpace.WorkSpace.Pads["ToolboxPad"];
            }
        }
        #endregion Helpers

        #region IPageModelDesigner

        private void HTMLEditor_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Clearing the flag makes the next WindowSelected run the full LoadPortalPage instead of
        /// only rebinding the grid.
        /// </summary>
        private void OnPortalPageChnged()
        {
            IsPageLoaded = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Full build: unhooks and unregisters the old wrappers, empties the body, builds fresh
        /// wrappers for the page and each control, and pastes the page HTML with all control markup
        /// placed at {0}. Example: page markup "&lt;div&gt;{0}&lt;/div&gt;" with controls
        /// "&lt;a/&gt;" and "&lt;b/&gt;" gives "&lt;div&gt;&lt;a/&gt;&lt;b/&gt;&lt;/div&gt;".
        /// Because string.Format is used, any literal brace in the page markup must be doubled or
        /// the call throws.
        /// </summary>
        private void LoadPortalPage(IPortalPage page)
        {
            // While hidden, nothing is built and IsPageLoaded stays false, but the grid binding
            // and title below still run, so m_PortalPage must already be set for that path.
            if (Visible)
            {
                if (page != null)
                {
                    foreach (HTMLControl oldControl in m_Controls.Values)
                    {
                        oldControl.Refresh -= new EventHandler(htmlControl_Refresh);
                        m_UndoRedoManager.RemoveObject(oldControl);
                    }
                    m_Controls.Clear();
                    HtmlElement body = webBrowser.Document.CreateElement("BODY");
                    webBrowser.Document.Body.InnerHtml = string.Empty;
                    HTMLControl pageHTMLControl = oXFactory<HTMLControl, HTMLControlBuilder>.Factory.Create(page.Type, new object[] { page });
                    string html = pageHTMLControl.GetHTMLString();

                    string temp = "" ;
                    pageHTMLControl.Refresh += new EventHandler(htmlControl_Refresh);
                    m_Controls.Add(pageHTMLControl.ID, pageHTMLControl);

                    // Every wrapper created here, the page wrapper included, is registered with
                    // the undo manager so its changes can be tracked.
                    m_UndoRedoManager.AddObject(pageHTMLControl);
                    foreach (IPortalControl control in page.PortalControls)
                    {
                        HTMLControl htmlControl = oXFactory<HTMLControl, HTMLControlBuilder>.Factory.Create(control.Type, new object[] { control });
                        temp += htmlControl.GetHTMLString();
                        htmlControl.Refresh += new EventHandler(htmlControl_Refresh);
                        m_Controls.Add(htmlControl.ID, htmlControl);

                        m_UndoRedoManager.AddObject(htmlControl);
                    }
                    html = string.Format(html, temp);
                    IHTMLTxtRange range = getTextRange();
                    // Pastes at the current document selection, which getTextRange obtains; the
                    // body was emptied just before.
                    range.pasteHTML(html);

                    // After pasting, the page wrapper's element becomes the selection, which also
                    // hooks its element events and refreshes the property grid.
                    foreach (HTMLControl hc in m_Controls.Values)
                    {
                        if (hc is HTMLPage)
                            SelectElement(hc);
                    }
                    SetupTheToolBox();
                }
                IsPageLoaded = true;
                m_PortalPage = page;
            }

            PropertyGridPad.PropertyGridObject = this as IPropertyGridObject;
            m_WorkspaceWindow.Title = m_PortalPage.PageName;
        }

        
        /// <summary>
        /// Sets toolbox groups by page kind, starting from DisableAllGroups each time so unnamed
        /// groups stay off. A plain page gets static, action and data, with upload and validators
        /// explicitly off. A preview page gets data, action, static and validators.
        /// </summary>
        private void SetupTheToolBox()
        {
            if (!(m_PortalPage is IPortalInsertPage) && !(m_PortalPage is IPortalSelectPage) && !(m_PortalPage is IPortalPreviewPage))
            {
                ToolboxPad.DisableAllGroups();
                ToolboxPad.EnableGroup("STATIC_GROUP", true);
                ToolboxPad.EnableGroup("ACTION_GROUP", true);
                ToolboxPad.EnableGroup("UPLOAD_GROUP", false);
                ToolboxPad.EnableGroup("DATA_GROUP", true);
                ToolboxPad.EnableGroup("STR_VALIDATORS_CONTROLS_GROUP", false) ;
            }
            else
            {
                // Select pages are tested before insert pages, so a page implementing both takes
                // this branch. Both branches enable the same seven groups, including
                // STR_VIEW_GROUP and EDIT_GROUP.
                if (m_PortalPage is IPortalSelectPage)
                {
                    ToolboxPad.DisableAllGroups();
                    ToolboxPad.EnableGroup("STATIC_GROUP", true);
                    ToolboxPad.EnableGroup("ACTION_GROUP", true);
                    ToolboxPad.EnableGroup("UPLOAD_GROUP", true);
                    ToolboxPad.EnableGroup("DATA_GROUP", true);
                    ToolboxPad.EnableGroup("STR_VIEW_GROUP", true);
                    ToolboxPad.EnableGroup("EDIT_GROUP", true);
                    ToolboxPad.EnableGroup("STR_VALIDATORS_CONTROLS_GROUP", true);
                }
                else
                {
                    if (m_PortalPage is IPortalInsertPage)
                    {
                        ToolboxPad.DisableAllGroups();
                        ToolboxPad.EnableGroup("STATIC_GROUP", true);
                        ToolboxPad.EnableGroup("ACTION_GROUP", true);
                        ToolboxPad.EnableGroup("EDIT_GROUP", true);
                        ToolboxPad.EnableGroup("UPLOAD_GROUP", true);
                        ToolboxPad.EnableGroup("DATA_GROUP", true);
                        ToolboxPad.EnableGroup("STR_VIEW_GROUP", true);
                        ToolboxPad.EnableGroup("STR_VALIDATORS_CONTROLS_GROUP", true);
                    }
                    else
                    {
                        if (m_PortalPage is IPortalPreviewPage)
                        {
                            ToolboxPad.DisableAllGroups();
                            ToolboxPad.EnableGroup("DATA_GROUP", true);
                            ToolboxPad.EnableGroup("ACTION_GROUP", true);
                            ToolboxPad.EnableGroup("STATIC_GROUP", true);
                            ToolboxPad.EnableGroup("STR_VALIDATORS_CONTROLS_GROUP", true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reload the whole page. After the existing control insert operations.
        /// We need to reloaded the document.
        /// </summary>
        /// <param name="page"></param>
        private void LoadPortalPageHTML(IPortalPage page)
        {
            // Rebuilds the document from the existing wrappers without recreating them, so
            // positions, sizes and image paths stored on the wrappers are what appear. Unlike
            // LoadPortalPage it selects nothing; callers select again afterwards because the old
            // elements are replaced. The body is cleared even when the control is hidden.
            webBrowser.Document.Body.InnerHtml = string.Empty;

            // Create the page. 
            if (Visible)
            {
                if (page != null)
                {
                    HtmlElement body = webBrowser.Document.CreateElement("BODY");
                    webBrowser.Document.Body.InnerHtml = string.Empty;


                    // Pase HTML to the whole Page.
                    HTMLControl pageHTMLControl = m_Controls[page.UMID];
                    string html = pageHTMLControl.GetHTMLString();

                    string temp = "";
                    // Control markup is joined in the dictionary's enumeration order. Any HTMLPage
                    // is skipped so the page markup is not placed inside itself.
                    foreach (HTMLControl hc in m_Controls.Values)
                    {
                        if (hc is HTMLPage)
                            continue;

                        pageHTMLControl = hc;
                        temp += pageHTMLControl.GetHTMLString();
                    }

                    html = string.Format(html, temp);
                    IHTMLTxtRange range = getTextRange();
                    range.pasteHTML(html);
                    SetupTheToolBox() ;
                }
                IsPageLoaded = true;
                m_PortalPage = page;
            }

            PropertyGridPad.PropertyGridObject = this as IPropertyGridObject;
            m_WorkspaceWindow.Title = m_PortalPage.PageName;
        }
        /// <summary>
        /// AppendChild with an element that is already in the document moves it under the page
        /// element instead of copying it.
        /// </summary>
        private void appendPageControl(HTMLControl control)
        {
            HtmlElement pageHElem = m_winHTML.GetElementById(m_PortalPage.UMID);
            pageHElem.AppendChild(m_winHTML.GetElementById(control.UMID));
        }

        /// <summary>
        /// Returns null when no element carries the control's UMID as its id.
        /// </summary>
        private HtmlElement getHtmlElement(HTMLControl control)
        {
            return m_winHTML.GetElementById(control.UMID);
        }

        /// <summary>
        /// Pastes one control at the current selection and hooks its Refresh, keyed by ID. It
        /// neither adds the control to the page model nor registers it for undo.
        /// </summary>
        private void insertControl(HTMLControl htmlControl)
        {
            IHTMLTxtRange range = getTextRange();
            string html = htmlControl.GetHTMLString();
            range.pasteHTML(htmlControl.GetHTMLString());
            HtmlElement shape = m_winHTML.Body;
            htmlControl.Refresh += new EventHandler(htmlControl_Refresh);
            m_Controls.Add(htmlControl.ID, htmlControl);
        }

        /// <summary>
        /// Gets the text range from the document
        /// </summary>
        /// <returns></returns>
        private IHTMLTxtRange getTextRange()
        {
            IHTMLSelectionObject selection;
            IHTMLTxtRange range = null;
            // When the selection type is "Control", createRange gives a control range, so the
            // IHTMLTxtRange cast yields null. Any exception is shown in a message box, and null is
            // returned.
            try
            {
                selection = m_document.selection;
                if (IsStatedTag(selection.type, "text") || IsStatedTag(selection.type, "none"))
                    range = selection.createRange() as IHTMLTxtRange;
                else
                    range = selection.createRange() as IHTMLTxtRange;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace + "\n" + ex.Message);
            }
            return range;
        }

        /// <summary>
        /// Helper method to check if the current selected item is of right item
        /// </summary>
        /// <param name="tagText"></param>
        /// <param name="tagType"></param>
        /// <returns></returns>
        private bool IsStatedTag(string tagText, string tagType)
        {
            // Case-insensitive comparison under the current culture, so "Control" matches
            // "control". Equal strings give true.
            return !(string.Compare(tagText, tagType, true) != 0);
        }

        #endregion IPageModelDesigner
       
        #region Page Designer events
        /// <summary>
        /// Handles the event from the portal controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void htmlControl_Refresh(object sender, EventArgs e)
        {
            // A wrapper raises Refresh after its model changed, and the whole document is rebuilt
            // from the wrappers. For a sender that is not a page, its element is selected again,
            // because the rebuild replaced it. The editor is marked dirty in both cases.
            HTMLControl con = sender as HTMLControl;
            if (con is IPortalPage)
            {
                LoadPortalPageHTML(m_PortalPage);
            }
            else
            {
                LoadPortalPageHTML(m_PortalPage);
                SelectElement(con) ;
            }

            IsDirty = true;
        }

        /// <summary>
        /// Moves the four element handlers from the old element to the new one, which is found by
        /// UMID, so only the selected element raises them. m_SelectedHtmlControl is updated first,
        /// so it holds the new value even when a later step throws. If no element has that id, the
        /// DomElement access throws, and the catch restores a selection instead: the current
        /// control selection, or else the text range.
        /// </summary>
        private void SelectElement(HTMLControl con)
        {
           
            try
            {
                if (m_winHtmlElement != null)
                {
                    m_winHtmlElement.DragEnd -= new HtmlElementEventHandler(m_winHtmlElement_DragEnd);
                    m_winHtmlElement.KeyDown -= new HtmlElementEventHandler(m_winHtmlElement_KeyDown);
                    m_winHtmlElement.KeyUp -= new HtmlElementEventHandler(m_winHtmlElement_KeyUp);

                    m_winHtmlElement.Drag -= new HtmlElementEventHandler(m_winHtmlElement_Drag);
                }
                m_SelectedHtmlControl = con;
                m_winHtmlElement = m_winHTML.GetElementById(con.UMID);
                if (m_winHtmlElement != null)
                {
                    m_winHtmlElement.DragEnd += new HtmlElementEventHandler(m_winHtmlElement_DragEnd);
                    m_winHtmlElement.KeyDown += new HtmlElementEventHandler(m_winHtmlElement_KeyDown);
                    m_winHtmlElement.KeyUp += new HtmlElementEventHandler(m_winHtmlElement_KeyUp);

                    m_winHtmlElement.Drag += new HtmlElementEventHandler(m_winHtmlElement_Drag);
                }
                // Selecting through a control range makes design mode treat the element as one
                // object with resize handles, instead of placing a text caret inside it.
                IHTMLElement2 e2 = m_winHtmlElement.DomElement as IHTMLElement2;
                IHTMLControlRange ctRange = e2.createControlRange() as IHTMLControlRange;
                ctRange.select();
                m_winHtmlElement.Focus();
                OnSelectedGridObjectChanged();
            }
            catch (Exception)
            {
                if (m_document.selection.type == "Control")
                {
                    IHTMLControlRange ctRange = GetAllControls();
                    ctRange.select();
                }
                else
                {
                    IHTMLTxtRange range = getTextRange();
                    range.select(); ;
                }
            }
        }
        /// <summary>
        /// Redraws one control without a full rebuild. It takes the current control selection,
        /// removes items past the first, and replaces the first item's outerHTML with the wrapper's
        /// fresh markup. If the selection is not a control, nothing happens. The replaced element
        /// is new, so callers select it again.
        /// </summary>
        private void Update(HTMLControl con)
        {
            IHTMLControlRange ctRanger = GetAllControls();
            if (ctRanger != null)
            {
                for (int i = 1; i < ctRanger.length; i++)
                {
                    ctRanger.remove(1);
                }
                ctRanger.item(0).outerHTML = con.GetHTMLString();
            }
        }
        
 
        /// <summary>
        /// Returns a control range only when the selection type is "control" in any casing. Any
        /// other type, or an exception, gives null.
        /// </summary>
        private IHTMLControlRange GetAllControls()
        {
            IHTMLSelectionObject selection;
            IHTMLControlRange ctrlrange = null;
            try
            {
                selection = m_document.selection;
                HTMLBody body = m_document.body as HTMLBody;
                if (IsStatedTag(selection.type, "control"))
                    ctrlrange = selection.createRange() as IHTMLControlRange;
            }
            catch (Exception)
            {
                ctrlrange = null;
            }
            return ctrlrange;
        }


        /// <summary>
        /// Climbs through Parent while Id is null, so a click on inner content selects the
        /// enclosing control. An id that is not a key in m_Controls ends the climb without
        /// selecting anything, and so does a null element.
        /// </summary>
        private void SelectHTMLElement(HtmlElement winHtmlElement)
        {
            if (winHtmlElement == null)
                return;

            if (winHtmlElement.Id != null)
            {
                if (m_Controls.ContainsKey(winHtmlElement.Id))
                {
                    SelectElement(m_Controls[winHtmlElement.Id]);
                }
            }
            else
                SelectHTMLElement(winHtmlElement.Parent);
        }
        #endregion Page Designer events

        #region Mouse Events on Document

        /// <summary>
        /// Right-click opens the IDE context menu only when the element under the pointer resolves
        /// to the selected control's UMID. Right-clicking another control therefore neither selects
        /// it nor shows the menu. Any other button selects whatever control lies under the pointer.
        /// </summary>
        private void m_winHTML_MouseDown(object sender, HtmlElementEventArgs e)
        {
            if (e.MouseButtonsPressed == MouseButtons.Right)
            {
                HtmlElement me = m_winHTML.GetElementFromPoint(e.MousePosition);
                string umid = GetElementUMID(me);

                if (SelectedHtmlControl != null)
                {
                    if (umid == SelectedHtmlControl.UMID)
                    {
                        IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
                        menuService.ShowContextMenu("PortalBulder\\PageDesigner\\ConextMenu\\", SelectedHtmlControl, this, e.MousePosition);
                    }

                }
            }
            else
                SelectHTMLElement(m_winHTML.GetElementFromPoint(e.MousePosition));
        }

        /// <summary>
        /// Nearest id up the parent chain, or an empty string when no ancestor has one.
        /// </summary>
        private string GetElementUMID(HtmlElement el)
        {
            if (el == null)
                return string.Empty;
            if (el.Id != null)
                return el.Id;
            else
                return GetElementUMID(el.Parent);
        }

        /// <summary>
        /// Restores editing when the key is released, undoing the change made on key down.
        /// </summary>
        private void m_winHtmlElement_KeyUp(object sender, HtmlElementEventArgs e)
        {
            he3 = (IHTMLElement3)m_winHtmlElement.DomElement;
            he3.contentEditable = "true";

        }

        /// <summary>
        /// Holds the selected element non-editable from key down until key up, so the key press
        /// acts while the element cannot take text.
        /// </summary>
        private void m_winHtmlElement_KeyDown(object sender, HtmlElementEventArgs e)
        {
            he3 = (IHTMLElement3)m_winHtmlElement.DomElement;
            he3.contentEditable = "false";
        }

        /// <summary>
        /// After any mouse release with a control selected, reads the element's inline style back
        /// into its wrapper. Example: posWidth 150 becomes "150", giving Unit 150px for Width, and
        /// left "120px" gives X=120. The page wrapper takes only the size. If any step throws, the
        /// catch shows the stack trace and the rebuild is skipped.
        /// </summary>
        private void m_winHTML_MouseUp(object sender, HtmlElementEventArgs e)
        {
            try
            {


                if (SelectedHtmlControl != null)
                {
                    string umid = SelectedHtmlControl.UMID;
                    IHTMLElement ce = m_winHTML.GetElementById(umid).DomElement as IHTMLElement;

                    UnitConverter converter = new UnitConverter();

                    m_Controls[umid].Width = (Unit)converter.ConvertFromInvariantString(ce.style.posWidth.ToString());
                    m_Controls[umid].Height = (Unit)converter.ConvertFromInvariantString(ce.style.posHeight.ToString());

                    Unit left = (Unit)converter.ConvertFromInvariantString(ce.style.left.ToString());
                    Unit top = (Unit)converter.ConvertFromInvariantString(ce.style.top.ToString());

                    if ( !(SelectedHtmlControl is HTMLPage) )
                    {
                        m_Controls[umid].X = (int)left.Value ;
                        m_Controls[umid].Y = (int)top.Value;
                    }
                    // The rebuild draws the markup from the updated wrapper, and the selection is
                    // then moved onto the fresh element.
                    LoadPortalPageHTML(m_PortalPage);
                    SelectElement(m_Controls[umid]);
                    endDragging = false;
                    IsDirty = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace);
            }
        }
        /// <summary>
        /// OffsetMousePosition is the pointer position relative to the element, which DragOver
        /// subtracts.
        /// </summary>
        private void m_winHtmlElement_Drag(object sender, HtmlElementEventArgs e)
        {
            if (m_winHtmlElement != null)
            {
                m_DragOffest = new Point(e.OffsetMousePosition.X, e.OffsetMousePosition.Y);
            }
        }

        #endregion Mouse events on Document
        
        #region Drag Ends

        /// <summary>
        /// Only marks the page dirty; the new position itself is written on mouse up.
        /// </summary>
        private void m_winHtmlElement_DragEnd(object sender, HtmlElementEventArgs e)
        {
            try
            {
                IsDirty = true;


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace);
            }
        }

        /// <summary>
        /// Arrow keys move the selected control by one unit, clamp it inside the page, redraw it
        /// and select it again; Delete removes it. The page itself is never moved by keys. Example:
        /// a control at X=0 with Left pressed goes to X=-1, is clamped back to 0, and stays at the
        /// edge. The clamp runs before Update so the redrawn markup holds the clamped value.
        /// </summary>
        private void webBrowser_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (SelectedHtmlControl != null && !(SelectedHtmlControl is IPortalPage) )
            {
                string umid = SelectedHtmlControl.UMID;
                switch (e.KeyCode)
                {
                    case Keys.Right:
                        m_Controls[umid].X += 1;
                        IsOutsideThePageForm(m_Controls[umid]);
                        Update(m_Controls[umid]);
                        SelectElement(m_Controls[umid]);
                        break;
                    case Keys.Left:
                        m_Controls[umid].X -= 1;
                        IsOutsideThePageForm(m_Controls[umid]);
                        Update(m_Controls[umid]);
                        SelectElement(m_Controls[umid]);
                        break;
                    case Keys.Up:
                        m_Controls[umid].Y -= 1;
                        IsOutsideThePageForm(m_Controls[umid]);
                        Update(m_Controls[umid]);
                        SelectElement(m_Controls[umid]);
                        break;
                    case Keys.Down:
                        m_Controls[umid].Y += 1;
                        IsOutsideThePageForm(m_Controls[umid]);
                        Update(m_Controls[umid]);
                        SelectElement(m_Controls[umid]);
                        break;
                    case Keys.Delete:
                        DeleteElement(m_Controls[umid]);
                        break;
                    default:
                        break;

                }
            }
        }

        #endregion Drag Ends

        #region Delete , Copy, Cut Elements

        private void DeleteElement(HTMLControl htmlControl)
        {
            DeletePortalControl(htmlControl);
        }

        /// <summary>
        /// For a wrapper, the copy is taken from its HostControl model. The clipboard receives the
        /// result of Clone under "PortalControl", not the control object passed in.
        /// </summary>
        private void CopyElement(IPortalControl portalControl)
        {
            IPortalControl pc = null;
            if (portalControl is HTMLControl)
            {
                pc = (portalControl as HTMLControl).HostControl;
            }
            else
            {
                pc = portalControl;
            }

            pc = pc.Clone() as IPortalControl;
            oXClipBoard.SetObject("PortalControl", pc);
        }

        /// <summary>
        /// Puts a copy on the clipboard the same way as CopyElement, then removes the original
        /// through Delete.
        /// </summary>
        private void CutElement(IPortalControl portalControl)
        {
            IPortalControl pc = null;
            if (portalControl is HTMLControl)
            {
                pc = (portalControl as HTMLControl).HostControl;
            }
            else
            {
                pc = portalControl;
            }

            pc = pc.Clone() as IPortalControl;
            oXClipBoard.SetObject("PortalControl", pc);

            Delete(portalControl);
        }
        #endregion Delete , Copy, Cut Elements
       
        #region Drag Drop
        /// <summary>
        /// A toolbox item whose type is an IPortalControl gets the Copy effect, and other toolbox
        /// items get None. Either way the selected element is cleared so DragOver ignores the drag.
        /// HTML data offered with Move, or with Copy and Move together, keeps its effect; any other
        /// data gets None.
        /// </summary>
        private void HTMLEditor_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DragTolboxItem)))
            {
                DragTolboxItem item = (DragTolboxItem)e.Data.GetData(typeof(DragTolboxItem));
                if (item.TolboxItem.IsTypeOf(typeof(IPortalControl)))
                    e.Effect = DragDropEffects.Copy;
                else
                    e.Effect = DragDropEffects.None;
                m_winHtmlElement = null;
            }
            else
            {
                if (e.Data.GetDataPresent("HTML Format")
                    && ((e.AllowedEffect == DragDropEffects.Move)
                        || (e.AllowedEffect == (DragDropEffects.Copy | DragDropEffects.Move))))
                {
                    if (SelectedHtmlControl != null)
                    {
                        if (MouseButtons != MouseButtons.Left)
                            return ;
                        Point p = new Point(SelectedHtmlControl.X, SelectedHtmlControl.Y);
                        Point p1 = this.PointToScreen(p);
                    }
                }
                else
                    e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Handles toolbox drops only; for other data GetData returns null and nothing happens. The
        /// control is placed relative to the page and clamped into it. Example: drop at 300,200
        /// with the page at 20,10 gives 280,190.
        /// </summary>
        private void HTMLEditor_DragDrop(object sender, DragEventArgs e)
        {
            DragTolboxItem item = (DragTolboxItem)e.Data.GetData(typeof(DragTolboxItem));

            if (item != null)
            {
                IPortalControl ctrl = (IPortalControl)item.TolboxItem.CreateInstance();

                ctrl.X = e.X - m_PortalPage.X;
                ctrl.Y = e.Y - m_PortalPage.Y;

                IsOutsideThePageForm(ctrl);
                AddPortalControl(ctrl);
                if (ctrl is IImage)
                {
                    // Image Control
                    using (OpenFileDialog newFile = new OpenFileDialog())
                    {

                    newFile.RestoreDirectory = true;

                    // For an image control, the user picks a file. Cancelling leaves the image
                    // without a path, but the control stays added.
                    if (newFile.ShowDialog(this) == DialogResult.OK)
                    {
                        // The image is kept in the portal's page images by its file name, as the
                        // image picker and the web runtime take it.
                        string ImagePath = Path.GetFileName(newFile.FileName);
                        // The copy overwrites an existing file, so two images with the same file
                        // name from different folders share one stored file.
                        File.Copy(newFile.FileName, oXPortalManager.Manager.PortalDirectory + @"Images\Pages\" + ImagePath, true);

                        (m_Controls[ctrl.UMID] as HTMLImage).ImagePath = ImagePath;

                        LoadPortalPageHTML(m_PortalPage);
                    }
                    }
                }

                // Selects the new wrapper by its UMID key. SelectHTMLElement then resolves the
                // selected element back through its id.
                SelectElement(m_Controls[ctrl.UMID]);
                SelectHTMLElement(m_winHtmlElement);

                IsDirty = true;

            }
        }
        #endregion Drag Drop
       
        #region HTMLControl SelectedObject utils
        /// <summary>
        /// Clamps the position so the control's box fits inside the page, comparing Unit values
        /// regardless of unit type, and always returns true. Example: page width 800 and a control
        /// 200 wide at X=700 gives X=600. A control wider than the page ends with a negative X:
        /// width 900 gives X=-100.
        /// </summary>
        private bool IsOutsideThePageForm(IPortalControl con)
        {
            if (con.X < 0)
                con.X = 0 ;
            if (con.X + con.Width.Value > m_PortalPage.Width.Value)
                con.X = (int)(m_PortalPage.Width.Value - con.Width.Value);
            if (con.Y < 0)
                con.Y = 0;
            if (con.Y + con.Height.Value > m_PortalPage.Height.Value)
                con.Y = (int)(m_PortalPage.Height.Value - con.Height.Value);
            
            return true;
        }
        #endregion
        
        #region IPropertyObjectGrid implement

        /// <summary>
        /// The setter goes through SelectElement. Passing null clears the stored selection; the
        /// lookup then throws inside SelectElement's try, and its catch restores the browser
        /// selection.
        /// </summary>
        private HTMLControl SelectedHtmlControl
        {
            get
            {
                return m_SelectedHtmlControl;
            }
            set
            {
               SelectElement(value); 
            }
        }

        /// <summary>
        /// Gives the property grid every wrapper, the page included, or an empty list when no page
        /// is loaded.
        /// </summary>
        public IEnumerable GetObjects()
        {
            ArrayList list = new ArrayList();
            if (m_PortalPage != null)
            {
                list.AddRange(m_Controls.Values);
            }
            return list;
        }

        public event EventHandler SelectedGridObjectChanged;

        /// <summary>
        /// Assigning an object that is not an HTMLControl selects null.
        /// </summary>
        public object SelectedObject
        {
            get
            {
                return SelectedHtmlControl;
            }
            set
            {
                SelectedHtmlControl = value as HTMLControl; 
            }
        }
        /// <summary>
        /// Shows the selected control's position on the status bar, then notifies the property grid
        /// listeners.
        /// </summary>
        private void OnSelectedGridObjectChanged()
        {
            if (SelectedHtmlControl != null)
            {
                statusBar.SetMessage(string.Format("X={0};Y={1}", SelectedHtmlControl.X, SelectedHtmlControl.Y));

            }
            if (SelectedGridObjectChanged != null)
                SelectedGridObjectChanged(this, EventArgs.Empty);
        }

        public PropertyGridValueEventHandler PropertyGridValueChanged
        {
            get
            {
                return null;
            }
        }

        private void OnPropertyGridValueChanged(object sender, PropertyGridValueChangedArgs e)
        {

        }
        private void webBrowser_ContextMenuShowEvent(object sender, CShowContextMenuArgs args)
        {
            try
            {
            }
            catch (Exception ex)
            {
                throw ex;
            }
           
        }

        /// <summary>
        /// A wrapper is deleted directly. A plain model control is mapped to its wrapper by UMID,
        /// and a missing key throws. The result is always true.
        /// </summary>
        public bool Delete(IPortalControl portalControl)
        {
            if (portalControl is HTMLControl)
                DeleteElement(portalControl as HTMLControl);

            else
            {
                DeleteElement(m_Controls[portalControl.UMID]);
            }
            return true;
        }

        /// <summary>
        /// Returns the selected wrapper; assigning has no effect.
        /// </summary>
        public object SelectedElement
        {
            get
            {
                return SelectedHtmlControl ;
            }
            set
            {
            }
        }
        
        /// <summary>
        /// Add, Copy and Cut delegate to their private counterparts and always report true.
        /// </summary>
        public bool Add(IPortalControl portalControl)
        {
            AddPortalControl(portalControl); 
            return true;
        }

        public bool Copy(IPortalControl portalControl)
        {
            CopyElement(portalControl);
            return true;
        }

        public bool Cut(IPortalControl portalControl)
        {
            CutElement(portalControl);
            return true;
        }
        #endregion

        #region IModelDesigner members
        /// <summary>
        /// Gets or sets the model on this model designer.
        /// </summary>
        public IBaseModel Model
        {
            get
            {
                return m_PortalPage;
            }
            set
            {
                // The cast throws for a model that is not an IPortalPage; null passes through.
                m_PortalPage = (IPortalPage)value;

                OnPortalPageChnged();
            }
        }

        public string ModelType
        {
            get { return "PortalPage"; }
        }

        #endregion IModelDesigner members

        #region IModelDesigner implementation

        #region Save

        /// <summary>
        /// Handlers of Saving can cancel, and then false is returned with nothing stored. The page
        /// replaces its entry keyed by UMID when this very instance is already in the collection,
        /// and is appended otherwise. The portal manager is marked dirty, so writing the portal out
        /// is left to the portal-level save.
        /// </summary>
        public bool Save()
        {
            CancelEventArgs e = new CancelEventArgs(false);

            if (Saving != null)
                Saving(this, e);
            if (e.Cancel)
                return false;

            IPortalPage oldPage = null;
            // Interfaces cannot overload ==, so this compares references, and only the same page
            // object counts as found.
            foreach (IPortalPage page in oXPortalManager.Manager.Portal.PageControlModel.Pages)
            {
                if (page == m_PortalPage)
                    oldPage = page;
            }

            if (oldPage != null)
            {
                oXPortalManager.Manager.Portal.PageControlModel.Pages[oldPage.UMID] = m_PortalPage;
            }
            else
                oXPortalManager.Manager.Portal.PageControlModel.Pages.Add(m_PortalPage);

            if (Saved != null)
                Saved(this, EventArgs.Empty);

            IsDirty = false;
            PortalBuilder.IDE.oXPortalManager.Manager.IsDirty = true ;

            return true;
        }
        /// <summary>
        /// This is user controlled function where are properly handled the operation which are OK to be undo/redo
        /// </summary>
        /// <param name="control"></param>
        public void AddPortalControl(IPortalControl control)
        {

            // Gives the control a new GUID as its UMID and a name unique among the page's controls
            // for its type. It adds the control to the page model, wraps and registers it, opens
            // its property editor, then rebuilds the document. Any failure is shown in a message
            // box, and the steps already done are kept.
            try
            {
                IGUIDService guidService = (IGUIDService)oXPortalServices.Services.GetService(typeof(IGUIDService));
                control.UMID = guidService.GetGUID();
                INamingService namingService = (INamingService)oXIDEServices.Services.GetService(typeof(INamingService));
                control.ModelName = namingService.GetName(m_PortalPage.PortalControls, control.Type);

                // Replace the DataGroup. This Methods avoids to use the simbol in the control pressentation which can 
                // complicated the parsing process and the control porpery gris will be releated to the right object.
                string dataGroup = "";
                // The three checks run in sequence, so for a page implementing several of these
                // interfaces the preview page's DataGroup is the one that is kept.
                if (m_PortalPage is IPortalInsertPage)
                {
                    dataGroup = (m_PortalPage as IPortalInsertPage).DataGroup;
                }

                if (m_PortalPage is IPortalSelectPage)
                {
                    dataGroup = (m_PortalPage as IPortalSelectPage).DataGroup;
                }

                if (m_PortalPage is IPortalPreviewPage)
                {
                    dataGroup = (m_PortalPage as IPortalPreviewPage).DataGroup;
                }

                // Only the first matching interface is filled, in the order IDataBindControl,
                // IDGFilter, IPortalGridView, IDynamicFilter. IDynamicFilter takes the group as
                // DataGroupName. An empty group leaves the control unchanged.
                if (control is IDataBindControl)
                {
                    if (!string.IsNullOrEmpty(dataGroup))
                       (control as IDataBindControl).DataGroup = dataGroup;
                }
                else
                {
                    if (control is IDGFilter)
                    {
                        if (!string.IsNullOrEmpty(dataGroup))
                            (control as IDGFilter).DataGroup = dataGroup;
                    }
                    else
                    {
                        if (control is IPortalGridView)
                        {
                            if (!string.IsNullOrEmpty(dataGroup))
                                (control as IPortalGridView).DataGroup = dataGroup;
                        }
                        else
                        {
                            if (control is IDynamicFilter)
                            {
                                if (!string.IsNullOrEmpty(dataGroup))
                                    (control as IDynamicFilter).DataGroupName = dataGroup;
                            }
                        }
                    }
                }

                m_PortalPage.PortalControls.Add(control);
                HTMLControl htmlControl = oXFactory<HTMLControl, HTMLControlBuilder>.Factory.Create(control.Type, new object[] { control });

                m_Controls.Add(htmlControl.UMID, htmlControl);

                m_UndoRedoManager.AddObject(htmlControl);

                try
                {
                    // NoBuilderException is ignored, so a control type without an editor is still
                    // added.
                    oXModelPropertyEditroFactory.ShowPropertyEditor(htmlControl, this as IModelDesigner);
                }
                catch (NoBuilderException)
                {
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                // Refresh is hooked only after the property editor returns, so Refresh events
                // raised while the editor is open do not reach this editor; one rebuild follows
                // instead.
                htmlControl.Refresh += new EventHandler(htmlControl_Refresh);
                LoadPortalPageHTML(m_PortalPage);

                if (m_UndoRedoManager.RequireUndo)
                {

                    ControlAddUndoRedo item = new ControlAddUndoRedo(htmlControl);
                    m_UndoRedoManager.AddToUndo(item);
                }
            }
            catch (System.Exception exp)
            {
                MessageBox.Show(exp.ToString());
            }


        }

        /// <summary>
        /// For an image, the stored file named after the image path's file name is deleted first.
        /// The wrapper is then removed from the dictionary, its events and the undo manager, and
        /// its model from the page, before the document is rebuilt.
        /// </summary>
        public void DeletePortalControl(HTMLControl htmlControl)
        {
            // If it IPortalImge we have to delete the file
            if (htmlControl is HTMLImage)
            {
                HTMLImage image = htmlControl as HTMLImage;
                IImage imageModel = image.Control as IImage;

                string path = imageModel.ImagePath;
                // Full path
                string imagePath = oXPortalManager.Manager.PortalDirectory + "\\Images\\Pages\\" + Path.GetFileName(path);
                if (File.Exists(imagePath))
                    File.Delete(imagePath);
            }

            m_Controls.Remove(htmlControl.UMID);
            htmlControl.Refresh -= new EventHandler(htmlControl_Refresh);
            m_UndoRedoManager.RemoveObject(htmlControl);
            // Removes by model object, whereas DeleteHTMLControl removes by UMID.
            m_PortalPage.PortalControls.Remove(htmlControl.Control);
            LoadPortalPageHTML(m_PortalPage);

            if (m_UndoRedoManager.RequireUndo)
            {

                ControlRemoveUndoRedo item = new ControlRemoveUndoRedo(htmlControl);
                m_UndoRedoManager.AddToUndo(item);
            }
        }


        /// <summary>
        /// Takes an already built wrapper and assigns no id, name or data group and opens no
        /// editor, unlike AddPortalControl. The same undo item is recorded when RequireUndo is
        /// true.
        /// </summary>
        public void AddHTMLControl(HTMLControl htmlControl)
        {

            m_PortalPage.PortalControls.Add(htmlControl.Control);

            m_Controls.Add(htmlControl.UMID, htmlControl);

            htmlControl.Refresh += new EventHandler(htmlControl_Refresh);

            m_UndoRedoManager.AddObject(htmlControl);

            LoadPortalPageHTML(m_PortalPage);

            if (m_UndoRedoManager.RequireUndo)
            {

                ControlAddUndoRedo item = new ControlAddUndoRedo(htmlControl);
                m_UndoRedoManager.AddToUndo(item);
            }
        }


        /// <summary>
        /// Same unregister-and-rebuild steps as DeletePortalControl, but no image file is deleted
        /// and the page list is told the UMID instead of the model.
        /// </summary>
        public void DeleteHTMLControl(HTMLControl htmlControl)
        {

            m_Controls.Remove(htmlControl.UMID);
            htmlControl.Refresh -= new EventHandler(htmlControl_Refresh);
            m_UndoRedoManager.RemoveObject(htmlControl);
            m_PortalPage.PortalControls.Remove(htmlControl.UMID);
            LoadPortalPageHTML(m_PortalPage);

            if (m_UndoRedoManager.RequireUndo)
            {

                ControlRemoveUndoRedo item = new ControlRemoveUndoRedo(htmlControl);

                m_UndoRedoManager.AddToUndo(item);
            }
        }

        /// <summary>
        /// Exposes the undo manager created in the constructor.
        /// </summary>
        public UndoRedoManager Manager
        {
            get { return m_UndoRedoManager; }

        }
        public event CancelEventHandler Saving;

        public event EventHandler Saved;



        #endregion

        #region Undo/Redo implementaiton

        public bool AllowUndo
        {
            get
            {
                return m_UndoRedoManager.AllowUndo ;
            }
        }

        /// <summary>
        /// Runs only when the manager allows undo and marks the page dirty; the result is always
        /// true.
        /// </summary>
        public bool Undo()
        {
            if (AllowUndo)
            {
                m_UndoRedoManager.Undo();
                IsDirty = true;
            }

            return true;
        }

        public bool AllowRedo
        {
            get
            {
                return m_UndoRedoManager.AllowRedo;
            }
        }

        /// <summary>
        /// Mirrors Undo for the redo stack.
        /// </summary>
        public bool Redo()
        {
            if (AllowRedo)
            {
                m_UndoRedoManager.Redo();
                IsDirty = true;
            }
            return true;
        }
        #endregion Undo/Redo implementaiton

        #region Editable modele (Cut, Copy, Paste, Delete) implementation

        public bool AllowCut
        {
            get
            {
                return m_AllowCut;
            }
        }

        /// <summary>
        /// Acts only when a control is selected and passes the selected wrapper's HostControl model
        /// on to CutElement.
        /// </summary>
        public bool Cut()
        {
            if (AllowCut && SelectedHtmlControl != null)
            {
                CutElement((SelectedElement as HTMLControl).HostControl);
            }
            return true;
        }

        public bool AllowCopy
        {
            get
            {
                return m_AllowCopy;
            }
        }

        /// <summary>
        /// Copies the selected wrapper's HostControl model when a control is selected.
        /// </summary>
        public bool Copy()
        {
            if (AllowCopy && SelectedHtmlControl != null)
            {
                CopyElement((SelectedElement as HTMLControl).HostControl);
            }
            return true;
        }

        public bool AllowPaste
        {
            get
            {
                return m_AllowPaste;
            }
        }

        /// <summary>
        /// Places the clipboard control at the page centre before adding it. Example: a page of 800
        /// by 600 gives 400,300. No clamp runs here, so a control larger than half the page can
        /// extend past the page edge.
        /// </summary>
        public bool Paste()
        {
            m_AllowPaste = oXClipBoard.ContainsData("PortalControl");
            if (AllowPaste)
            {
                IPortalControl con = oXClipBoard.GetObject("PortalControl") as IPortalControl;
                con.X = (int)m_PortalPage.Width.Value / 2;
                con.Y = (int)m_PortalPage.Height.Value / 2;

                AddPortalControl(con);
                IsDirty = true;
            }
            return true;
        }

        /// <summary>
        /// True exactly when a control is selected.
        /// </summary>
        public bool AllowDelete
        {
            get
            {
                if (SelectedHtmlControl == null)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// Sends the selected wrapper through Delete and marks the page dirty.
        /// </summary>
        public bool Delete()
        {
            if (AllowDelete)
            {
                Delete((IPortalControl)(SelectedElement as HTMLControl));
                IsDirty = true;
            }
            return true;
        }

        #endregion Editable modele (Cut, Copy, Paste, Delete) implementation


        #endregion

        /// <summary>
        /// Shows the current body markup in a message box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(m_winHTML.Body.InnerHtml);
        }
    }
    
}
