/*
 * Main application form implementing IWorkspace. It keeps the open window contents, the registered
 * pads and the config pads, and leaves their placement on screen to a swappable IWorkspaceLayout.
 * PrepareToShow runs after pads are registered; it adds the status bar, builds the main menu with
 * one View entry per pad, hosts the toolbars and installs the first registered layout. Each
 * layout's ActivWindowChanged is raised again as this form's own event, except while
 * CloseAllWindowContents runs. Closing the form, whether by Exit or by the window's close button,
 * goes through Exit, which may ask to save and may cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    public partial class Workspace : Form, IWorkspace
    {
        private WindowContentCollection m_Views;
        private PadContentCollection m_Pads;
        private IWorkspaceLayout m_WorkspaceLayout;
        private ConfigPadCollection m_ConfigPads;
				/// <summary>
				/// True during CloseAllWindowContents, which silences the active-window
				/// notifications sent as each window closes; a single notification is sent at the
				/// end.
				/// </summary>
				private bool closeAll = false;
				/// <summary>
				/// Guards against re-entry: Exit calls Close, which runs OnClosing, which would
				/// otherwise call Exit again.
				/// </summary>
				private bool inClose = false;

        public Workspace()
        {
						InitializeComponent();
						
            m_Pads = new PadContentCollection();
            m_Views = new WindowContentCollection();
				    m_ConfigPads = new ConfigPadCollection();
        }

        #region IWorkspace Members

        public string Title{
					  get{
							 return this.Text;
						}
						set{
							  this.Text = value;
						}
				}

        public WindowContentCollection WindowContents
        {
            get
            {
                return m_Views;
            }
            set
            {
                m_Views = value;
            }
        }

        public PadContentCollection Pads
        {
            get
            {
                return m_Pads;
            }
            set
            {
                m_Pads = value;
            }
        }

        public IWorkspaceLayout WorkspaceLayout
        {
            get
            {
                return m_WorkspaceLayout;
            }
            set
            {
                // The old layout is unsubscribed and detached before the swap; removing a newly
                // created delegate works because delegates compare by target and method. Assigning
                // null detaches the current layout and attaches nothing.
                if (m_WorkspaceLayout != null){
									  m_WorkspaceLayout.ActivWindowChanged -= new EventHandler(WorkspaceLayoutActivWindowChanged);
                    m_WorkspaceLayout.Detach();
                }
                m_WorkspaceLayout = value;
                OnWorkspaceLayoutChanged();
            }
        }

				public IWorkspaceWindow ActivWindow
				{
					get{
							 if (m_WorkspaceLayout == null) return null;
							 return m_WorkspaceLayout.ActivWindow;
					}
				}
				

        public IWorkspaceWindow ShowWindowContent(IWindowContent widowContent)
        {
					  IWorkspaceWindow workspaceWindow = null;
            // Without a layout the content is still recorded in WindowContents and null is
            // returned.
            if (m_WorkspaceLayout != null)
							  workspaceWindow = m_WorkspaceLayout.ShowWindowContent(widowContent);
            m_Views.Add(widowContent);
						if (workspaceWindow != null)
							  workspaceWindow.SelectWindow();
						this.OnWindowContentOpened(new WindowContentEventArgs(widowContent));
					  return workspaceWindow;
        }

        public void ShowPad(IPadContent padContent)
        {
            if (m_WorkspaceLayout != null)
                m_WorkspaceLayout.ShowPad(padContent);
            m_Pads.Add(padContent);
        }


        public void CloseWindowContent(IWindowContent windowContent)
        {
            if (m_Views.Contains(windowContent))
            {
                m_Views.Remove(windowContent);
            }
			      // The closed hook runs and the content is disposed even when it was not in
			      // WindowContents.
			      this.OnWindowContentClosed(new WindowContentEventArgs(windowContent));
            windowContent.Dispose();
						windowContent = null;
        }

        public void CloseAllWindowContents()
        {
					  try{
								closeAll = true;
								// The loop walks a copy so it is unaffected if m_Views changes as
								// windows close. Any exception stops the loop and is shown in a
								// message box; the finally block clears closeAll and raises one
								// active-window notification.
								List<IWindowContent> vies = new List<IWindowContent>(m_Views);
								foreach (IWindowContent content in vies){
					          content.WorkspaceWindow.CloseWindow(false);
								}
					  }
						catch (Exception ex){
								MessageBox.Show(ex.ToString());
						}
						finally{
							  closeAll = false;
							  WorkspaceLayoutActivWindowChanged(this, EventArgs.Empty);
						}
        }


        public bool IsDirty
        {
            get
            {
                // Returns true as soon as any content is dirty; with no contents it is false.
                List<IWindowContent> vies = new List<IWindowContent>(m_Views);
                foreach (IWindowContent content in vies)
                {
                    if (content.IsDirty) return true;
                }
                return false;
            }
            set
            {
                // The setter writes the same flag to every open content.
                List<IWindowContent> vies = new List<IWindowContent>(m_Views);
                foreach (IWindowContent content in vies)
                {
                    content.IsDirty = value;
                }
            }
        }

        public void RedrawAllComponents()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Backing delegate for ActivWindowChanged, kept as a field so
        /// WorkspaceLayoutActivWindowChanged can invoke it directly.
        /// </summary>
        private EventHandler ActivWindowChangedEvent;
        public event EventHandler ActivWindowChanged
        {
            add { ActivWindowChangedEvent = (EventHandler)Delegate.Combine(ActivWindowChangedEvent, value); }
            remove { ActivWindowChangedEvent = (EventHandler)Delegate.Remove(ActivWindowChangedEvent, value); }
        }

        public void AddConfigPad(string configPath, IConfigPad configPad)
        {
					  m_ConfigPads.Add(configPath, configPad);
        }
			  public ConfigPadCollection ConfigPads
			  {
					  get{
							  return m_ConfigPads;
						}
			  }

        public bool Exit()
        {
            DialogResult result = DialogResult.No;
					  bool saveOK = true;
            // The save prompt appears only when something is dirty, and Cancel is its default
            // button. Yes runs the SavePortal command and stops if it reports failure, Cancel
            // returns false, and No goes on without saving.
            if (oXWorkSpace.WorkSpace.IsDirty || oXPortalManager.Manager.IsDirty)
            {
                string mess = cydeNex.Language.GetString("STR_SAVE_THE_CHANGES");
                result = MessageBox.Show(mess, oXWorkSpace.WorkSpace.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
            }
						if (result == DialogResult.Yes){
							  saveOK = (bool)PortalBuilder.Base.tellaRio.Factory.ExecudeCommand("SavePortal", null);
						}
            else if (result == DialogResult.Cancel)
            {
                return false;
            }
						if (!saveOK) return false;
            // Closes contents one at a time from the front. A content with no window is just
            // dropped from the list. If a content is still listed after CloseWindow, its close was
            // refused and Exit returns false, and the contents already closed stay closed.
            while (oXWorkSpace.WorkSpace.WindowContents.Count > 0)
            {
                IWindowContent content = oXWorkSpace.WorkSpace.WindowContents[0];
                if (content.WorkspaceWindow == null)
                {
                    oXWorkSpace.WorkSpace.WindowContents.Remove(content);
                    continue;
                }

                content.WorkspaceWindow.CloseWindow(false);
                if (oXWorkSpace.WorkSpace.WindowContents.IndexOf(content) >= 0) return false;
            }
						// When Exit is reached from OnClosing, inClose is already true and the
						// form is already closing, so Close is not called again.
						if (!inClose){
							  inClose = true;
							  try{ this.Close(); }
							  finally{ inClose = false; }
						}
            return true;
        }
				

				
        #endregion
			

         #region IDE service members
        public void PrepareToShow()
        {
            PortalBuilder.IDEServices.IStatusbarService statusbarservice = (PortalBuilder.IDEServices.IStatusbarService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.IDEServices.IStatusbarService));
            if (statusbarservice != null)
            {
                this.Controls.Add(statusbarservice.Control);
                statusbarservice.SetMessage("Ready.");
            }

            PortalBuilder.Base.IMenuService menuservice = (PortalBuilder.Base.IMenuService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.Base.IMenuService));
						// Pad items are registered before BuildMainMenu so they appear under the
						// View menu; this depends on pads being added beforehand.
						foreach (IPadContent item in Pads){
							  string path = "PortalBuider\\MainMenu\\View\\" + item.PadName + "\\";
							  menuservice.AddMenuCommand(path, new PadMenuItem(item));
						}
            MenuStrip mainMenu = menuservice.BuildMainMenu("PortalBuider\\MainMenu\\");
            mainMenu.Dock = DockStyle.Top;
            this.Controls.Add(mainMenu);
						MainMenuStrip = mainMenu;			
            PortalBuilder.IDEServices.IToolBarService toolbarservice = (PortalBuilder.IDEServices.IToolBarService)PortalBuilder.IDEServices.oXIDEServices.Services.GetService(typeof(PortalBuilder.IDEServices.IToolBarService));
						toolbarservice.HostControl = toolStripContainer1.TopToolStripPanel;
            // The first registered layout becomes the initial one, so at least one layout must be
            // registered.
            IWorkspaceLayout layout = oXWorkSpace.Create(oXWorkSpace.Layouts[0]);
            this.WorkspaceLayout = layout;
        }

        public Form MainForm
        {
            get { return this; }
        }

				public IPadContent GetPadContent(string padName){
					  return m_Pads[padName];
				}

				public IPadContent GetPadContent(Type padType){
					  return m_Pads.GetPadContent(padType);
				}

		    public void ShowConfig(){
					  using (FormConfig Config = new FormConfig())
					  Config.ShowDialog(this);
			  }
        #endregion


			  protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
			  {
				  base.OnClosing(e);
				  // If Exit is already closing the form, the close goes ahead; otherwise Exit runs
				  // and the close is cancelled when it refuses.
				  if (this.inClose) return;
				  this.inClose = true;
				  e.Cancel = !Exit();
				  this.inClose = false;
			  }

				private void OnWorkspaceLayoutChanged(){
					  if (m_WorkspaceLayout != null){
							  m_WorkspaceLayout.Attach(this);
					      m_WorkspaceLayout.ActivWindowChanged += new EventHandler(WorkspaceLayoutActivWindowChanged);
						}
				}
				
				protected virtual void OnWindowContentClosed(WindowContentEventArgs e){
				}
				
				protected virtual void OnWindowContentOpened(WindowContentEventArgs e){
				}
				
                private void WorkspaceLayoutActivWindowChanged(object sender, EventArgs e){
					  // Passed on with this form as sender; skipped while closeAll is set or when
					  // there are no subscribers.
					  if (closeAll || ActivWindowChangedEvent == null) return;
					  ActivWindowChangedEvent(this,e);
            }


                protected override void OnLoad(EventArgs e){
						base.OnLoad(e);
						// Sends a first notification so subscribers can match the active window
						// once the form loads.
						this.WorkspaceLayoutActivWindowChanged(this, EventArgs.Empty);
			    }



                protected override void OnControlAdded(ControlEventArgs e){
					    base.OnControlAdded(e);
					  // A layout control added straight to the form is moved into the tool-strip
					  // container's content panel, so it fills the area below the toolbars.
					  if (e.Control is IWorkspaceLayout){
							  this.Controls.Remove(e.Control);
							  this.toolStripContainer1.ContentPanel.Controls.Add(e.Control);
						}
				}

                #region IWorkspaceDialogHost Members

                public IWorkspaceDialog CreateDialog(IDialogContent dialogContent)
                {
                    // Delegates to the current layout, so a layout must already be set.
                    return this.WorkspaceLayout.CreateDialog(dialogContent);
                }

                #endregion
			
			
    }
}
