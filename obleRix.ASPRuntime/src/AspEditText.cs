/*
 * A multi-line text editor cell that keeps its text in a field until its inner TextBox exists,
 * then mirrors it there. OnInit builds the TextBox once and caps its length from the bound data
 * column's metadata. The data-binding overrides move values between the bound row item and the box
 * in both directions. Text reads from the box once it exists and otherwise from the stored field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PortalBuilder.Proxy;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.ASP
{
    public class AspEditText : AspEditControl,PortalBuilder.Model.IEditText
    {
        /// <summary>
        /// Stays null until OnInit, so every member that may run earlier checks it before use.
        /// </summary>
        TextBox m_TextBox = null;
        /// <summary>
        /// Holds text assigned before the TextBox exists; OnInit copies it into the new box.
        /// </summary>
        string m_TextValue = "";

        public AspEditText()
        {
        }
        ~AspEditText()
        { 
        
        }


        /// <summary>
        /// The field is always updated; the box only receives the value once it has been created.
        /// </summary>
        public string TextValue
        {
            get 
            {
                return this.m_TextValue; 
            }
            set 
            {
                this.m_TextValue = value;
                   
                if(this.m_TextBox!=null)
                this.m_TextBox.Text = this.m_TextValue;   
            }
        }
          
        protected override void OnInit(EventArgs e)
        {
           
            base.OnInit(e);
            if (this.m_TextBox == null)
            {
                this.m_TextBox = new TextBox();
                this.m_TextBox.TextMode = TextBoxMode.MultiLine;
                this.m_TextBox.Text = this.m_TextValue;
                // Looks up the column definition for this control's DataGroup and DataColumn to
                // limit the input length.
                IPortalModelManagerService oPrivateModelManager = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
                ServiceReturn<IDGColumn> oSReturn = null;
                      oSReturn=oPrivateModelManager.GetDGColumn(this.DataGroup, this.DataColumn);
                if (oSReturn.Sucess)
                {
                    string strLength = oSReturn.Object.Length;
                    int iLength = 0;
                    // A failed parse leaves iLength at 0, which TextBox treats as no limit: a
                    // Length of "200" gives MaxLength 200, while "" or "n/a" gives 0.
                    int.TryParse(strLength, out iLength);
                    this.m_TextBox.MaxLength = iLength;
                }
            }

            // Runs even when the box already existed, so the box is attached on each OnInit call.
            this.Controls.Add(this.m_TextBox);
        }

        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            if (this.m_TextBox != null)
            {
                this.ApplyStyleToChildControl(this.m_TextBox);
                this.ApplyBorderStyleToChildControl(this.m_TextBox);
            }
        }

        protected override void GetRowCellValue()
        {
            object oValue = this.GetBindValue();
            // A null bound value clears the box, so no text from a previous row remains.
            this.m_TextBox.Text = oValue != null ? oValue.ToString() : string.Empty;
        }
        protected override void SetBindValue(object value)
        {
            base.SetBindValue(value);
            // Unlike GetRowCellValue, a null here leaves the box's current text unchanged.
            if (value!= null)
                this.m_TextBox.Text = value.ToString();
        }
        public override void SetRowCellValue()
        {
            base.SetRowCellValue();
            // The base call runs first, and then the row item receives whatever the user typed.
            this.RowItem.Value = this.m_TextBox.Text;
        }
        public override string Text
        {
            get
            {
                return this.m_TextBox != null ? this.m_TextBox.Text : this.m_TextValue;
            }
            set
            {
                // TextValue also updates the box when it exists, so Text and the box stay in step.
                base.Text = value;
                this.TextValue = value;
            }
        }
    }
}
