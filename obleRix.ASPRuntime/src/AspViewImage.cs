/*
 * Runtime control that shows an image for a bound file ID through a single AspViewImageCell child.
 * OnInit creates the cell once and CreateChildControls styles it. On postback, OnLoad reads the
 * bound value again, which sets the cell's FileID.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using System.IO;

namespace PortalBuilder.ASP
{
    public class AspViewImage :AspViewControl, IViewFile
    {
        private AspViewImageCell m_FileCell=null;
        public AspViewImage()
        {
        }

        ~AspViewImage()
        {

        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The check stops a repeated init from adding a second cell.
            if (m_FileCell == null)
            {
                m_FileCell = new AspViewImageCell();
                this.Controls.Add(m_FileCell);
            }
            
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e); 

            // The value is rebound here only on postback.
            if (this.Page.IsPostBack)
            {
                    this.Value= GetBindValue();
            }
           

        }

        protected override void EnsureChildControls()
        {
            base.EnsureChildControls();
            
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // Styling is skipped when the cell has not been created yet.
            if( m_FileCell != null)
            ApplyStyleToChildControl(m_FileCell);
        }

        protected override object GetBindValue()
        {
            object value = base.GetBindValue();

            // A null value sets FileID to empty; any other value must be a string, or the cast
            // throws.
            m_FileCell.FileID =(value !=null)? (string)value:"";
            
           return value;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }


        #region IViewFile 成员
        public FileInfo File
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion
    }
}
