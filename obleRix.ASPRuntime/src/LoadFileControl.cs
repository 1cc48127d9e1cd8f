/*
 * A file-upload widget made of a FileUpload and a LoadFileButton. When the button is clicked, the
 * posted file is saved under ~/STORAGE_FOLDER/ with a generated name, and that name is kept in
 * ViewState as FileID. The FileLodaed event is then raised. The child controls are created in the
 * constructor, wired in OnInit, and added to Controls in OnLoad.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using PortalBuilder;
using System.IO;
using System.Drawing.Design;
using System.Drawing.Imaging;
using PortalBuilder.Base;
using PortalBuilder.Proxy;
using PortalBuilder.PortalServices;




namespace PortalBuilder.ASP
{
    public class LoadFileControl : WebControl
    {

        /// <summary>
        /// Raised only after a file has been saved and FileID has been set, so handlers can read
        /// FileID.
        /// </summary>
        public event EventHandler FileLodaed;

        FileUpload m_FileUpload = null;
        LoadFileButton m_LoadButton = null;
        public LoadFileControl()
        {
            m_FileUpload = new FileUpload();
            m_LoadButton = new LoadFileButton();
        }
        ~LoadFileControl()
        {
        }

        /// <summary>
        /// Persisted in ViewState so the saved name survives postbacks; returns an empty string
        /// until a file has been loaded.
        /// </summary>
        public string FileID
        {
            get
            {
                return this.ViewState["FileID"] != null ? (string)this.ViewState["FileID"] : string.Empty;
            }
            set
            {
                this.ViewState["FileID"] = value;
            }
        }
        public void Init(EventArgs e)
        {
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (this.m_FileUpload == null)
                this.m_FileUpload = new FileUpload();
            if (this.m_LoadButton == null)
                this.m_LoadButton = new LoadFileButton();
            this.m_LoadButton.LoadFileClick += new EventHandler(m_LoadButton_LoadFileClick);
            // Hooks page LoadComplete so that child controls are ensured after every control's
            // Load has run.
            this.Page.LoadComplete += new EventHandler(Page_LoadComplete);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
           
            // The children are added during Load, so the FileUpload can only be read in event
            // handlers that run after this point.
            this.Controls.Add(this.m_FileUpload);
            this.Controls.Add(this.m_LoadButton);
        }
        void m_LoadButton_LoadFileClick(object sender, EventArgs e)
        {
            // Clicks with no posted file do nothing and raise no event.
            if (this.m_FileUpload.HasFile)
            {
                string extentionName = Path.GetExtension(this.m_FileUpload.FileName);

                IGUIDService oService = (IGUIDService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IGUIDService));
                // If the service returns null or empty, the uploaded file's own name is used as
                // the base name instead.
                string strFolderName = oService.GetGUID(12);
                if (string.IsNullOrEmpty(strFolderName))
                    strFolderName = this.m_FileUpload.FileName;

                // The extension is appended to the base name, so "a.png" saved under base name X
                // becomes X.png, while FileID keeps just X.
                string strFileName = strFolderName + extentionName;
                string path = HttpContext.Current.Server.MapPath("~/STORAGE_FOLDER/") + strFileName;
                this.m_FileUpload.SaveAs(path);
                this.FileID = strFolderName;
                if (this.FileLodaed != null)
                    this.FileLodaed(this, EventArgs.Empty);

            }

        }

        void Page_LoadComplete(object sender, EventArgs e)
        {
            this.EnsureChildControls();
        }
    }
}
