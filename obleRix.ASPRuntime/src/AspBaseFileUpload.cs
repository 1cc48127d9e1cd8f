/*
 * Abstract upload control that keeps the edited files as a semicolon-separated ID list in view
 * state and shows one preview per ID, followed by either a new-file button or a file loader.
 * OnInit adds and wires the button and loader, and OnLoad rebuilds the previews from FileID,
 * filling FileID from the bound value when it is empty. Loading a file adds a preview and deleting
 * one removes it. Both then call BuildFileID, which rewrites FileID and pushes it to the row
 * through SetRowCellValue. Subclasses choose the preview control through CreateFilePreviewControl.
 */
using System;
using System.Web.UI;
using System.Collections.Generic;
using System.Web.UI.WebControls;
namespace PortalBuilder.ASP
{
    public abstract class AspBaseFileUpload : AspEditControl
    {
        #region attributes
        private List<BaseFilePreview> m_Files = null;
        private LoadFileControl m_LoadedFile = null;
        private NewFileButton m_NewFileButton = null;
        #endregion

        /// <summary>
        /// 标准构造函数。
        /// </summary>
        public AspBaseFileUpload()
            : base()
        {
            m_Files = new List<BaseFilePreview>();
            m_LoadedFile = new LoadFileControl();
            m_NewFileButton = new NewFileButton();
        }

        /// <summary>
        /// 取得编辑文件 ID 列表，使用分号分隔。
        /// </summary>
        public string FileID
        {
            get
            {
                return ViewState["FileID"] != null ? (String)ViewState["FileID"] : String.Empty;
            }
            set
            {
                ViewState["FileID"] = value;
            }
        }

        /// <summary>
        /// 取得一个布尔值，表示这是否是个新文件。
        /// </summary>
        public Boolean NewFile
        {
            get
            {
                // Without an explicit view-state value, a control whose FileID is empty counts as
                // new, so it renders the loader instead of the button.
                return ViewState["NewFile"] != null ? (Boolean)ViewState["NewFile"] : FileID == String.Empty;
            }
            set
            {
                ViewState["NewFile"] = value;
            }
        }

        #region IEditFile 成员

        public override void SetRowCellValue()
        {
            base.SetRowCellValue();
            RowItem.Value = FileID;
            Value = FileID;
        }

        protected override object GetBindValue()
        {
            object btObj = base.GetBindValue();
            // A null bound value becomes an empty string, which OnLoad casts to String and splits
            // into no IDs.
            if( btObj ==null)
                btObj  = string.Empty ;
            return btObj;
        }

        #endregion

        /// <summary>
        /// 初始化。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (String.IsNullOrEmpty (FileID))
               FileID =(String ) GetBindValue();

            // Previews are added dynamically and so are rebuilt from FileID on every load; empty
            // segments, such as the one after a trailing semicolon, are skipped.
            foreach (var fileid in FileID.Split(';'))
            {
                if (String.IsNullOrEmpty(fileid))
                    continue;
                 BaseFilePreview filePreview = CreateFilePreviewControl(fileid);
                filePreview.DeleteFile += new EventHandler(filePreview_DeleteFile);
                m_Files.Add(filePreview);
                Controls.Add(filePreview);
                filePreview.Init(e);
            }
        }

        void m_LoadedFile_FileLodaed(object sender, EventArgs e)
        {
             BaseFilePreview filePreview = CreateFilePreviewControl(m_LoadedFile.FileID);
            filePreview.DeleteFile += new EventHandler(filePreview_DeleteFile);
            m_Files.Add(filePreview);
            // Clearing NewFile makes the next render show the new-file button again.
            NewFile = false;
            Controls.Add(filePreview);
            filePreview.Init(e);
            BuildFileID();
        }

        void m_NewFileButton_NewFile(object sender, EventArgs e)
        {
            // Setting NewFile makes the next render show the loader in place of the button.
            NewFile = true;
        }

        void filePreview_DeleteFile(object sender, EventArgs e)
        {
              BaseFilePreview aspFileUplaodPreview = sender as BaseFilePreview;
            m_Files.Remove(aspFileUplaodPreview);
            Controls.Remove(aspFileUplaodPreview);
            BuildFileID();
        }

        /// <summary>
        /// 初始化。
        /// </summary>
        /// <param name="e">参数。</param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            m_NewFileButton.NewFile += new EventHandler(m_NewFileButton_NewFile);
            m_LoadedFile.FileLodaed += new EventHandler(m_LoadedFile_FileLodaed);
            Controls.Add(m_NewFileButton);
            Controls.Add(m_LoadedFile);
            m_NewFileButton.Init(e);
            m_LoadedFile.Init(e);
        }

        protected abstract BaseFilePreview CreateFilePreviewControl(string fileID);

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<table>");
            writer.Write("<tr>");
            foreach (BaseFilePreview filePreview in m_Files)
            {
                writer.Write("<td>");
                filePreview.RenderControl(writer);
                writer.Write("</td>");
            }

            // Exactly one of the button and the loader is rendered, in the last cell after the
            // previews.
            if (!NewFile)
            {
                writer.Write("<td>");
                m_NewFileButton.RenderControl(writer);
                writer.Write("</td>");
            }
            else
            {
                writer.Write("<td>");
                m_LoadedFile.RenderControl(writer);
                writer.Write("</td>");
            }
            writer.Write("</tr>");
            writer.Write("</table>");
        }

        /// <summary>
        /// 构造文件ID。
        /// </summary>
        protected void BuildFileID()
        {
            string fileID = string.Empty;
            foreach (BaseFilePreview filePreview in m_Files)
            {
                // Every ID is followed by a semicolon, so previews with IDs 12 and 15 give
                // "12;15;" and no previews give an empty string.
                fileID += filePreview.FileID + ";";
            }
            FileID = fileID;
            SetRowCellValue();
        }

        /// <summary>
        /// 读取控件状态。
        /// </summary>
        /// <param name="savedState"></param>
        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
             // After view state is restored, FileID is replaced by the text of Value, so the list
             // follows Value.
             FileID =Value.ToString ();
        }
    }
}
