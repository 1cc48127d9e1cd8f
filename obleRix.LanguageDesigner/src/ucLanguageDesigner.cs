/*
 * Hosts a grid of language strings inside the workspace and tracks whether it holds unsaved edits.
 * The constructor builds and loads the grid, and a finished cell edit or an OK from the new-string
 * dialog sets IsDirty, which raises DirtyChanged for the host. Save shows status-bar messages,
 * raises Saving, asks the grid to save, and clears IsDirty and raises Saved only when the grid
 * reports success. It then reloads the grid unless an exception was thrown. The undo and clipboard
 * members report being unavailable and return true without acting.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Model;
using System.ComponentModel;
using PortalBuilder.IDE;
using PortalBuilder.IDEControls;
using PortalBuilder.IDEServices;

namespace PortalBuilder.LanguageDesigner
{
    public class ucLanguageDesigner : UserControl, ILanguageModelDesigner
    {
        public ucLanguageDesigner()
        {
            // This must run first, because it creates pnlGrid, which the grid is added to below.
            InitializeComponent();
            this.Dock = DockStyle.Fill;
            m_LanguageGrid = new LanguageDataGrid();
            pnlGrid.Controls.Add(m_LanguageGrid);
            m_LanguageGrid.LoadLanguages();
            m_LanguageGrid.CellEndEdit += new DataGridViewCellEventHandler(m_LanguageGrid_CellEndEdit);
        }

        #region Private Fields
        /// <summary>
        /// Always set through IsDirty rather than directly, so that DirtyChanged is raised.
        /// </summary>
        bool m_IsDirty = false;
        IWorkspaceWindow m_WorkspaceWindow;
        LanguageDataGrid m_LanguageGrid;
        private Panel pnlTop;
        private Panel pnlGrid;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Private methods
        /// <summary>
        /// DataGridView raises CellEndEdit whenever edit mode ends, so leaving a cell without
        /// changing its value still marks the designer dirty.
        /// </summary>
        void m_LanguageGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            IsDirty = true;
        }
        #endregion
        #region IContent Members

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
                // Setting the window retitles it at once with a localized string; a null window is
                // stored and left untitled.
                m_WorkspaceWindow = value;
                OnWorkspaceWindowChanged();
            }
        }

        public bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
            // The event fires on every assignment, even when the value does not change, for
            // example when Save sets false on an already clean designer.
            set
            {
                m_IsDirty = value;
                OnIsDirtyChanged();
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return false;
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public bool IsViewOnly
        {
            get
            {
                return false;
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public event EventHandler DirtyChanged;
        
        #endregion
        #region IWindowContent
        /// <summary>
        /// CloseContent is called from the main Workspace when the 
        /// form is being asked to close
        /// </summary>
        public bool CloseContent()
        {
            return true;  // set if the close was ok!
        }
        #endregion
        #region IModelDesigner Members

        /// <summary>
        /// Always returns null and ignores assignment; saving goes through the grid instead of a
        /// model.
        /// </summary>
        public PortalBuilder.Model.IBaseModel Model
        {
            get { return null; }
            set { }
        }

        public string ModelType
        {
            get { return "LanguageDesigner"; }
        }

        /// <summary>
        /// Every Allow property here is false, and the matching action methods return true without
        /// doing anything.
        /// </summary>
        public bool AllowUndo
        {
            get { return false; }
        }

        public bool Undo()
        {
            return true;
        }

        public bool AllowRedo
        {
            get { return false; }
        }

        public bool Redo()
        {
            return true;
        }

        public bool AllowCut
        {
            get { return false; }
        }

        public bool Cut()
        {
            return true;
        }

        public bool AllowCopy
        {
            get { return false; }
        }

        public bool Copy()
        {
            return true;
        }

        public bool AllowPaste
        {
            get { return false; }
        }

        public bool Paste()
        {
            return true;
        }

        public bool AllowDelete
        {
            get { return false; }
        }

        public bool Delete()
        {
            return true;
        }

        public bool Save()
        {
            // The service lookup may yield null, so every status message below is guarded.
            IStatusbarService Statusbar = (IStatusbarService)oXIDEServices.Services.GetService(typeof(IStatusbarService));
            bool WasSaved = false;
            try
            {
                if (Statusbar != null) 
                    Statusbar.SetMessage("Saving languages.");
                if (OnSaving()) return false;
                // The grid's own result decides the outcome: false leaves IsDirty set, raises no
                // Saved event and returns false.
                if (SaveLanguages())
                {
                    IsDirty = false;
                    OnSaved();
                    WasSaved = true;
                }
                // The reload runs after both a successful and a refused save, but an exception
                // thrown earlier skips it.
                m_LanguageGrid.LoadLanguages();

            }
            catch (Exception ex)
            {
                // Exceptions are shown to the user and reported as a failed save instead of
                // reaching the caller.
                WasSaved = false;
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // Runs on every path, so the status bar always returns to "Ready." after a save
                // attempt.
                if (Statusbar != null) 
                    Statusbar.SetMessage("Ready.");
            }
            return WasSaved;
        }

        public object SelectedElement
        {
            get { return null; }
            set { }
        }

        #endregion

        #region IDesignerModel Members


        public event CancelEventHandler Saving;

        public event EventHandler Saved;
        #endregion
        #region Private methods
        private void OnWorkspaceWindowChanged()
        {
            if (WorkspaceWindow != null)
                WorkspaceWindow.Title = PortalBuilder.IDE.cydeNex.Language.GetString("STR_Language_Designer");
        }

        private void OnIsDirtyChanged()
        {
            if (DirtyChanged != null) DirtyChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns true when any handler set Cancel on the shared arguments.
        /// </summary>
        private bool OnSaving()
        {
            CancelEventArgs eArgs = new CancelEventArgs();
            // Fire the event
            if (Saving != null) Saving(this, eArgs);
            return eArgs.Cancel;
        }

        private void OnSaved()
        {
            // Fire the event
            if (Saved != null) Saved(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
        #region Private methods
        ~ucLanguageDesigner()
        {
        }
        private bool SaveLanguages()
        {
            return m_LanguageGrid.SaveLanguages();
        }
        #endregion
        private PortalBuilder.IDEControls.oXMultilangGroupControl oXMultilangGroupControl1;
        private void btnNewLanguage_Click(object sender, System.EventArgs e)
        {
            NewLanguage();
        }

        /// <summary>
        /// Creates a new language.
        /// </summary>
        private void NewLanguage()
        {
            // The dialog gets the grid so it can work on it directly; its result is not checked
            // and IsDirty is not touched here.
            using (ucNewLanguage newLanguageDlg = new ucNewLanguage(m_LanguageGrid))
            {
                newLanguageDlg.ShowDialog(this);
            }
        }

        private void btnNewString_Click(object sender, System.EventArgs e)
        {
            NewString();
        }

        /// <summary>
        /// Creates a new language string.
        /// </summary>
        private void NewString()
        {
            using (ucNewString newStringDlg = new ucNewString(m_LanguageGrid))
            {
                // Only an OK result marks the designer dirty; the dialog is owned by the form that
                // contains this control.
                if (newStringDlg.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    IsDirty = true;
                }
            }
        }
        #region IModelDesigner Members


        /// <summary>
        /// Each read builds a new one-element array holding a new command.
        /// </summary>
        public IToolBarCommand[] ToolBarCommands
        {
            get
            {
                IToolBarCommand[] Commands = new IToolBarCommand[1];
                Commands[0] = new CommandTest();
                return Commands;
            }
        }

        public string ToolBarID
        {
            get { return "LanguageEditor"; }
        }

        #endregion
        private RibbonMenuButton btnNewLanguage;
        private RibbonMenuButton btnNewString;
        /// <summary>
        /// Windows Forms docks controls in reverse order of addition, so pnlTop, added last, takes
        /// its 35-pixel strip at the top first, and the group control fills the space left below
        /// it. Each button's Click event is wired here to the handler that opens its dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.oXMultilangGroupControl1 = new PortalBuilder.IDEControls.oXMultilangGroupControl();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnNewLanguage = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.btnNewString = new PortalBuilder.IDEControls.RibbonMenuButton();
            this.oXMultilangGroupControl1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // oXMultilangGroupControl1
            // 
            this.oXMultilangGroupControl1.Controls.Add(this.pnlGrid);
            this.oXMultilangGroupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oXMultilangGroupControl1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangGroupControl1.Location = new System.Drawing.Point(0, 35);
            this.oXMultilangGroupControl1.Name = "oXMultilangGroupControl1";
            this.oXMultilangGroupControl1.Size = new System.Drawing.Size(475, 311);
            this.oXMultilangGroupControl1.STR_ID = "STR_STRINGS";
            this.oXMultilangGroupControl1.STRING_ID = "";
            this.oXMultilangGroupControl1.TabIndex = 0;
            this.oXMultilangGroupControl1.TabStop = false;
            this.oXMultilangGroupControl1.Text = "oXMultilangGroupControl1";
            this.oXMultilangGroupControl1.TextAlignment = System.Drawing.StringAlignment.Near;
            this.oXMultilangGroupControl1.TextLineAlignment = System.Drawing.StringAlignment.Center;
            this.oXMultilangGroupControl1.TitleAligment = PortalBuilder.IDEControls.TitleBoxAligment.Top;
            this.oXMultilangGroupControl1.TitleHeight = 25;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnNewString);
            this.pnlTop.Controls.Add(this.btnNewLanguage);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(475, 35);
            this.pnlTop.TabIndex = 1;
            // 
            // pnlGrid
            // 
            this.pnlGrid.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.pnlGrid.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.pnlGrid.Location = new System.Drawing.Point(3, 27);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(469, 281);
            this.pnlGrid.TabIndex = 0;
            // 
            // btnNewLanguage
            // 
            this.btnNewLanguage.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnNewLanguage.BackColor = System.Drawing.Color.Transparent;
            this.btnNewLanguage.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnNewLanguage.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnNewLanguage.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnNewLanguage.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnNewLanguage.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnNewLanguage.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnNewLanguage.FadingSpeed = 35;
            this.btnNewLanguage.FlatAppearance.BorderSize = 0;
            this.btnNewLanguage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewLanguage.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnNewLanguage.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnNewLanguage.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.none;
            this.btnNewLanguage.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Center;
            this.btnNewLanguage.ImageOffset = 2;
            this.btnNewLanguage.IsPressed = false;
            this.btnNewLanguage.KeepPress = false;
            this.btnNewLanguage.Location = new System.Drawing.Point(13, 6);
            this.btnNewLanguage.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnNewLanguage.MenuPos = new System.Drawing.Point(0, 0);
            this.btnNewLanguage.Name = "btnNewLanguage";
            this.btnNewLanguage.Radius = 6;
            this.btnNewLanguage.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.all;
            this.btnNewLanguage.Size = new System.Drawing.Size(134, 23);
            this.btnNewLanguage.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.none;
            this.btnNewLanguage.SplitDistance = 0;
            this.btnNewLanguage.STR_ID = "STR_NewLanguage";
            this.btnNewLanguage.TabIndex = 0;
            this.btnNewLanguage.Text = "STR_NewLanguage";
            this.btnNewLanguage.Title = "";
            this.btnNewLanguage.UseVisualStyleBackColor = true;
            this.btnNewLanguage.Click += new System.EventHandler(this.btnNewLanguage_Click);
            // 
            // btnNewString
            // 
            this.btnNewString.Arrow = PortalBuilder.IDEControls.RibbonMenuButton.e_arrow.None;
            this.btnNewString.BackColor = System.Drawing.Color.Transparent;
            this.btnNewString.ColorBase = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(209)))), ((int)(((byte)(240)))));
            this.btnNewString.ColorBaseStroke = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(187)))), ((int)(((byte)(213)))));
            this.btnNewString.ColorOn = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(78)))));
            this.btnNewString.ColorOnStroke = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(177)))), ((int)(((byte)(118)))));
            this.btnNewString.ColorPress = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnNewString.ColorPressStroke = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btnNewString.FadingSpeed = 35;
            this.btnNewString.FlatAppearance.BorderSize = 0;
            this.btnNewString.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNewString.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnNewString.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnNewString.GroupPos = PortalBuilder.IDEControls.RibbonMenuButton.e_groupPos.none;
            this.btnNewString.ImageLocation = PortalBuilder.IDEControls.RibbonMenuButton.e_imagelocation.Center;
            this.btnNewString.ImageOffset = 2;
            this.btnNewString.IsPressed = false;
            this.btnNewString.KeepPress = false;
            this.btnNewString.Location = new System.Drawing.Point(153, 6);
            this.btnNewString.MaxImageSize = new System.Drawing.Point(0, 0);
            this.btnNewString.MenuPos = new System.Drawing.Point(0, 0);
            this.btnNewString.Name = "btnNewString";
            this.btnNewString.Radius = 6;
            this.btnNewString.ShowBase = PortalBuilder.IDEControls.RibbonMenuButton.e_showbase.all;
            this.btnNewString.Size = new System.Drawing.Size(134, 23);
            this.btnNewString.SplitButton = PortalBuilder.IDEControls.RibbonMenuButton.e_splitbutton.none;
            this.btnNewString.SplitDistance = 0;
            this.btnNewString.STR_ID = "STR_NewString";
            this.btnNewString.TabIndex = 1;
            this.btnNewString.Text = "STR_NewString";
            this.btnNewString.Title = "";
            this.btnNewString.UseVisualStyleBackColor = true;
            this.btnNewString.Click += new System.EventHandler(this.btnNewString_Click);
            // 
            // ucLanguageDesigner
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.oXMultilangGroupControl1);
            this.Controls.Add(this.pnlTop);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ucLanguageDesigner";
            this.Size = new System.Drawing.Size(475, 346);
            this.oXMultilangGroupControl1.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
