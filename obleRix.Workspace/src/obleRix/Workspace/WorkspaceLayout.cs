using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using WeifenLuo.WinFormsUI;
using Pixel.Hooks;
using PortalBuilder.Base;
using PortalBuilder.HelpEngine;
using PortalBuilder.IDE;
namespace obleRix.Workspace
{
    using static PortalBuilder.IDE.oXWorkSpace;
    using static PortalBuilder.IDE.cydeNex;
    [WorkspaceLayoutAttribute(@"DockingLayout", typeof(WorkspaceLayout))]
    public class WorkspaceLayout : UserControl, IWorkspaceLayout
    {
        #region Private-Variablen

        private DockPanel m_DockPanel;
        private IWorkspace m_Workspace = null;
        private Dictionary<String, WorkspacePad> m_PadContentHash = null;
        private KeyboardHookComponent m_Keyboard = null;
        private IWorkspaceWindow oldSelectedWindow = null;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Konstruktor/Destruktor

        public WorkspaceLayout()
        {
            InitializeComponent();
            Dock = DockStyle.Fill;
            m_PadContentHash = new Dictionary<string, WorkspacePad>();
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Gibt den aktuell selektierten Workspace zurück.
        /// </summary>
        public IWorkspaceWindow ActivWindow
        {
            get 
            {
                IWorkspaceWindow temp = m_DockPanel.ActiveDocument as IWorkspaceWindow;

                if ((temp != null) && (!temp.IsDisposed))
                    return temp;
                else
                    return null;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Wird ausgelöst, wenn der aktuell selektierte Workspace gewechselter wird.
        /// </summary>
        public event EventHandler ActivWindowChanged;

        #endregion

        #region Implementierung nach IWorkspaceLayout

        /// <summary>
        /// Verbindet das Layout mit dem Workspace
        /// </summary>
        /// <param name="workspace">Der Workspace</param>
        public void Attach(IWorkspace workspace)
        {
            m_Workspace = workspace;

            if (m_Workspace != null)
            {
                m_Workspace.MainForm.Controls.Add(this);
                m_Workspace.MainForm.FormClosed += new FormClosedEventHandler(MainForm_FormClosed);

                BringToFront();

                LoadWorkspaceLayoutConfiguration();

                // Alle erhaltene PadContents darstellen (sofern noch kein PadContent angezeigt wird).
                foreach (IPadContent pad in m_Workspace.Pads)
                    ShowPad(pad);

                // Alle erhaltene WindowContents darstellen.
                foreach (IWindowContent windowContent in m_Workspace.WindowContents)
                    ShowWindowContent(windowContent);

                // Bestimmte Funktionen dieses Fensters aktivieren bzw. verknüpfen.
                m_DockPanel.ActiveDocumentChanged += new EventHandler(ActiveMdiChanged);
                m_DockPanel.ActiveContentChanged += new EventHandler(ActiveContentChanged);
                

                ActiveMdiChanged(this, EventArgs.Empty);


                m_Keyboard = new KeyboardHookComponent();
                m_Keyboard.OnKeyPress += new KeyboardHookHandler(m_Keyboard_OnKeyPress);
                m_Keyboard.Install();

            }
        }

        /// <summary>
        /// Löst das Layout vom Workspace
        /// </summary>
        public void Detach()
        {
            // Bestimmte Funktionen dieses Fensters deaktivieren bzw. Verknüpfungen lösen
            m_DockPanel.ActiveDocumentChanged -= new EventHandler(ActiveMdiChanged);
            m_DockPanel.ActiveContentChanged -= new EventHandler(ActiveContentChanged);
                      
            foreach (IPadContent pad in m_Workspace.Pads)
                UnloadPad(pad);

            // Alle WorkspaceWindows (Doc) vom Layout-Fenster trennen.
            foreach (IWindowContent windowContent in m_Workspace.WindowContents)
                windowContent.WorkspaceWindow = null;

            m_Workspace.MainForm.Controls.Remove(this);
            m_Workspace.MainForm.FormClosed -= new FormClosedEventHandler(MainForm_FormClosed);
            m_Workspace = null;

            m_Keyboard.OnKeyPress -= new KeyboardHookHandler(m_Keyboard_OnKeyPress);
            m_Keyboard.UnInstall();
            m_Keyboard.Dispose();
            m_Keyboard = null;
            
           
        }

        /// <summary>
        /// Schließt ein PadContent
        /// </summary>
        /// <param name="padContent"></param>
        public void HidePad(IPadContent padContent)
        {
            // Ist das notwendige PadContent vorhanden?
            if (m_PadContentHash.ContainsKey(padContent.PadName))
                m_PadContentHash[padContent.PadName].DockHandler.Hide();
        }

        /// <summary>
        /// Gibt zurück ob ein Pad sichtbar ist.
        /// </summary>
        /// <param name="padContent"></param>
        /// <returns></returns>
        public bool IsPadVisible(IPadContent padContent)
        {
            if (m_PadContentHash.ContainsKey(padContent.PadName))
                return !m_PadContentHash[padContent.PadName].IsHidden;
            else
                return false;
        }

        /// <summary>
        /// Aktiviert das PadContent.
        /// </summary>
        /// <param name="padContent">Das PadContent</param>
        public void ActivatePad(IPadContent padContent)
        {
            ActivatePad(padContent.PadName);
        }

        /// <summary>
        /// Aktiviert ein PadContent
        /// </summary>
        /// <param name="padName">Name des Pad.</param>
        public void ActivatePad(String padName)
        {
            // Ist das notwendige PadContent vorhanden?
            if (m_PadContentHash.ContainsKey(padName))
                m_PadContentHash[padName].Show();
        }

        public void UnloadPad(IPadContent padContent)
        {
            if (m_PadContentHash.ContainsKey(padContent.PadName))
            {
                WorkspacePad pad = m_PadContentHash[padContent.PadName];
                m_PadContentHash.Remove(padContent.PadName);
                pad.Close();
                pad.Dispose();
            }
        }

        /// <summary>
        /// Redraws all visual components of the layout
        /// </summary>
        public void RedrawAllComponents()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stellt ein PadContent dar.
        /// </summary>
        /// <param name="padContent">Das PadContent</param>
        public void ShowPad(IPadContent padContent)
        {
            try
            {
                if (padContent == null)
                    return;

                // Ist das notwendige PadContent nicht vorhanden, müssen wir es neu anlegen.
                if (!m_PadContentHash.ContainsKey(padContent.PadName))
                {
                    if (!padContent.IsInitialize)
                        padContent.Initialize();

                    WorkspacePad pad = new WorkspacePad(padContent);
                    DockState dockState=DockState.DockRight;

                    if (padContent is IToolBoxPad)
                        dockState = DockState.DockLeft;

                    if (padContent is IOutputPad)
                        dockState = DockState.DockBottomAutoHide;


                    pad.Show(m_DockPanel, dockState);

                    m_PadContentHash.Add(padContent.PadName, pad);
                }
                else
                {
                    m_PadContentHash[padContent.PadName].DockHandler.Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Stellt ein WindowContent dar.
        /// </summary>
        /// <param name="windowContent">Der WindowContent.</param>
        /// <returns>Gibt den erstellten IWorkspaceWindow zurück.</returns>
        public IWorkspaceWindow ShowWindowContent(IWindowContent windowContent)
        {
            WorkspaceWidow wsWindow = null;

            try
            {
                if (windowContent.WorkspaceWindow != null && windowContent.WorkspaceWindow is WorkspaceWidow)
                {
                    WorkspaceWidow win = windowContent.WorkspaceWindow as WorkspaceWidow;

                    if (!win.IsDisposed)
                    {
                        win.Show(m_DockPanel);
                        return win;
                    }
                }
                                    

                // Ist WindowContent noch nicht angezeigt worden, müssen wir ein neues WorkspaceWidow erstellen. 
                wsWindow = new WorkspaceWidow(windowContent);
                wsWindow.WindowClosed += new EventHandler(wsWindow_WindowClosed);
                wsWindow.Show(m_DockPanel, DockState.Document);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                wsWindow = null;
            }
                   

            return wsWindow;
        }

        /// <summary>
        /// Wird ausgelöst wenn der aktive Arbeitsbereich geändert wird.
        /// </summary>
        /// <param name="e">Ereignisparameter.</param>
        public virtual void OnActiveWorkspaceWindowChanged(EventArgs e)
        {
            IWorkspaceWindow newSelectedWindow = ActivWindow;

            if (oldSelectedWindow == null && newSelectedWindow == null)
            {
                if (this.ActivWindowChanged != null)
                {
                    this.ActivWindowChanged(this, e);
                }
            }


            // Selektion hat sich nicht geändert, also Abbruch
            if (oldSelectedWindow == newSelectedWindow)
                return ;


            // Ereignis auslösen: neue WorkSpaceWindow ist selektiert worden.
            if (newSelectedWindow == null || newSelectedWindow.WindowContent != null)
            {
                if (this.ActivWindowChanged != null)
                {
                    this.ActivWindowChanged(this, e);
                }
            }


            // Ereignis auslösen, damit bisheriges WorkspaceWindow benachrichtigt wird und entsprechend sein WindowContent aktualisiert.
            if (oldSelectedWindow != null)
            {
                oldSelectedWindow.OnWindowDeselected(EventArgs.Empty);
            }

            // Neues WorkspaceWindow sichern.
            oldSelectedWindow = newSelectedWindow;

            // Ereignis auslösen, damit selektiertes WorkspaceWindow benachrichtigt wird und entsprechend sein WindowContent aktualisiert.
            if (oldSelectedWindow != null && oldSelectedWindow.WindowContent != null && oldSelectedWindow.WindowContent.Control != null)
            {
                oldSelectedWindow.OnWindowSelected(EventArgs.Empty);
            }
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Erstellt einen IWorkspaceDialog für den registrierten Dialog-Inhalt.
        /// </summary>
        /// <param name="dialogContent">Dialog-Inhalt für den ein Dialog erstellt werden soll.</param>
        /// <returns>Liefert eine Referenz auf ein IWorkspaceDialog, welches der Methode ShowDialog ein reflektierbares Objekt liefert.</returns>
        public IWorkspaceDialog CreateDialog(IDialogContent dialogContent)
        {
            return new WorkspaceDialog(dialogContent);
        }

        #endregion

        #region Ereignisbehandlung

        /// <summary>
        /// Wird aufgerufen, wenn der selektierte Workspace geändert wird.
        /// </summary>
        /// <param name="sender">Die Ereignisquelle.</param>
        /// <param name="e">EventArgs.</param>
        private void ActiveMdiChanged(object sender, EventArgs e)
        {
            // Neuen Workspace-Status bekanntgeben (lokal).
            OnActiveWorkspaceWindowChanged(e);
        }

        /// <summary>
        /// Wird aufgerufen, wenn der selektierte Content geändert wird.
        /// </summary>
        /// <param name="sender">Die Ereignisquelle.</param>
        /// <param name="e">EventArgs.</param>
        private void ActiveContentChanged(object sender, EventArgs e)
        {
            OnActiveWorkspacePadChanged(e);
        }

        /// <summary>
        /// Wird ausgelöst, wenn ein WorkspaceWindow sein Window mit dem WindowContent schließt.
        /// </summary>
        /// <param name="sender">The event-sender.</param>
        /// <param name="e">Parameter.</param>
        private void wsWindow_WindowClosed(object sender, EventArgs e)
        {
            WorkspaceWidow wsWindow = (WorkspaceWidow)sender;

            // WorkspaceWindow vom EventHandler ausklinken!
            wsWindow.WindowClosed -= new EventHandler(wsWindow_WindowClosed);

            if (wsWindow.WindowContent != null)
            {
                // WindowContent müssen geschlossen (ausgetragen) werden (den Window Verbindung sind dabei gelöst).
                m_Workspace.CloseWindowContent(wsWindow.WindowContent);

                // Eintrag im ActiveWindow-Cache löschen.
                if (wsWindow == oldSelectedWindow)
                {
                    oldSelectedWindow = null;
                }

                // Das entsprechende WindowContent darf keine Referenz auf das alte WorkspaceWindow halten. 
                wsWindow.Dispose();
            }
            ActiveMdiChanged(this, null);

        }

        #endregion

        #region EventOverrides

        /// <summary>
        /// Wird bein Laden des Steuerelements aufgerufen.
        /// </summary>
        /// <param name="e">EventArgs-Parameter.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #endregion

        private void LoadWorkspaceLayoutConfiguration()
        {
            try
            {
                String t = AppDomain.CurrentDomain.BaseDirectory;
                string configFile = Path.Combine(t, "Workspacelayout.config");
                if (File.Exists(configFile))
                    m_DockPanel.LoadFromXml(configFile, new DeserializeDockContent(GetContent));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private WeifenLuo.WinFormsUI.IDockContent GetContent(string padContentName)
        {
            WeifenLuo.WinFormsUI.IDockContent pad = null;
            try
            {
                String name=padContentName;

                if (m_PadContentHash.ContainsKey(padContentName))
                    pad = m_PadContentHash[padContentName];


                IPadContent pc = oXWorkSpace.WorkSpace.GetPadContent(padContentName);
                if (pc != null)
                {
                    if (!pc.IsInitialize)
                        pc.Initialize();

                    WorkspacePad wSpad = new WorkspacePad(pc);

                    m_PadContentHash.Add(pc.PadName, wSpad);
                    return wSpad;
                }
            }
            catch { }

            return pad;
        }
        
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                String t = AppDomain.CurrentDomain.BaseDirectory;
                string configFile = Path.Combine(t, "Workspacelayout.config");
                m_DockPanel.SaveAsXml(configFile);
            }
            catch {}
        }

        /// <summary>
        /// Wird ausgelöst wenn der aktive Arbeitsbereich geändert wird.
        /// </summary>
        /// <param name="e">Ereignisparameter.</param>
        private void OnActiveWorkspacePadChanged(EventArgs e)
        {
            WorkspacePad wpad = m_DockPanel.ActiveContent as WorkspacePad;
            if((wpad!=null)&&(wpad.PadContent is IPropertyGridObject))
            {
                IPropertyGridObject pgo = wpad.PadContent as IPropertyGridObject;
                IPropertyGridPad pgp = oXWorkSpace.WorkSpace.Pads["PropertyGridPad"] as IPropertyGridPad;
                
                if (pgp != null)
                    pgp.PropertyGridObject = pgo;
            }
        }

        private void m_Keyboard_OnKeyPress(object sender, KeybordHookEventArgs e)
        {
            if (e.Key == System.Windows.Forms.Keys.F1)
            {
                if (m_DockPanel.ActiveContent is WorkspaceWidow)
                {
                    WorkspaceWidow win = m_DockPanel.ActiveContent as WorkspaceWidow;
                    oXHelpEngine.Engine.Show(win.WindowContent, "");

                }
                else if (m_DockPanel.ActiveContent is WorkspacePad)
                {
                    WorkspacePad pad = m_DockPanel.ActiveContent as WorkspacePad;
                    oXHelpEngine.Engine.Show(pad.PadContent, "");
                }
            }
           
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Gibt die verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen.</param>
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
            m_DockPanel = new DockPanel();
            SuspendLayout();
            // 
            // m_DockPanel
            // 
            m_DockPanel.ActiveAutoHideContent = null;
            m_DockPanel.Dock = DockStyle.Fill;
            m_DockPanel.DocumentStyle = DocumentStyles.DockingWindow;
            m_DockPanel.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            m_DockPanel.Location = new Point(0, 0);
            m_DockPanel.Name = "m_DockPanel";
            m_DockPanel.Size = new Size(175, 150);
            m_DockPanel.TabIndex = 0;
            // 
            // WorkspaceLayout
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.FromArgb(215, 215, 215);
            Controls.Add(m_DockPanel);
            Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            Name = "WorkspaceLayout";
            Size = new Size(175, 150);
            ResumeLayout(false);
        }

        #endregion
    }
}
