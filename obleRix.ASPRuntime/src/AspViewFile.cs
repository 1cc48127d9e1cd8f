/*
 * Shows a bound file value through a child AspViewFileCell. OnInit creates and adds the cell,
 * CreateChildControls applies this control's style to it, and on postback OnLoad re-reads the
 * bound value, which GetBindValue also copies into the cell's FileID. The cell must exist before
 * GetBindValue runs, so OnInit has to come before OnLoad, as it does in the normal page lifecycle.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
using System.IO;
using System.Web.UI.HtmlControls;

namespace PortalBuilder.ASP
{
    public class AspViewFile : AspViewControl, IViewFile
    {
        #region IViewFile Members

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

        /// <summary>
        /// Set in OnInit and null until then; GetBindValue and CreateChildControls rely on it being
        /// created by that point.
        /// </summary>
        AspViewFileCell m_FileCell = null;

        public AspViewFile()
            : base()
        {
        }

        ~AspViewFile()

        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (this.Page.IsPostBack)
            {
                Value = GetBindValue();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // The null check keeps a repeated OnInit from adding a second cell.
            if (m_FileCell == null)
            {
                m_FileCell = new AspViewFileCell();

                this.Controls.Add(m_FileCell);
            }
        }

        protected override void EnsureChildControls()
        {
            base.EnsureChildControls();
        }
        
        protected override void CreateChildControls()
        {
            base.CreateChildControls();

            if (m_FileCell != null)

                ApplyStyleToChildControl(m_FileCell);
           
        }

        protected override object GetBindValue()
        {
            object bindValue = base.GetBindValue();
 
            // A null bound value gives an empty FileID. Any other value is cast to string, so a
            // non-string value throws InvalidCastException.
            m_FileCell.FileID = bindValue != null ? (string)bindValue : "";

            return bindValue;
        }

        #region Members Span

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }

        #endregion
    }


    
}
