/*
 * Provides validator controls that take part in ASP.NET page validation and show their text only
 * when validation fails. The base validator adds itself to the page's validator list during init.
 * From then on the page drives Validate, and rendering reads IsValid. The error state and message
 * live in view state, so they survive postbacks. The mandatory validator checks that the edit
 * control named by ControlID holds a non-blank value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspBaseValidator : ASPPortalControl, IBaseValidator
    {
        protected Label m_Label = null;
        public AspBaseValidator()
            : base()
        {

           
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Adding itself here is what makes Page.Validate call Validate on this control;
            // without it IsValid would keep its default of true.
            this.Page.Validators.Add(this);
        }
        protected override void CreateChildControls()
        {
            this.Controls.Clear();

            base.CreateChildControls();

            // The label is built once and reused. It is never added to Controls; RenderContents
            // renders it by hand.
            if (m_Label == null)
                m_Label = new Label();            

            ApplyStyleToChildControl(m_Label);
            
            
                
           
        }

        /// <summary>
        /// Assumes webControl is a Label, because it is cast and its Text assigned; this class only
        /// passes m_Label.
        /// </summary>
        protected override void ApplyStyleToChildControl(System.Web.UI.WebControls.WebControl webControl)
        {
        

            base.ApplyStyleToChildControl(webControl);

            (webControl as Label).Text = this.Text ;
            ApplyBorderStyleToChildControl(webControl);
        }
        #region IBaseValidator Members

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // Text is shown only when invalid, so a valid validator renders an empty label.
            if (IsValid)
                m_Label.Text = string.Empty;
            else
                m_Label.Text = Text;
            m_Label.RenderControl(writer);
            base.RenderContents(writer);
        }
        public string ErrorMessage
        {
            get
            {
                return this.ViewState["ErrorMessage"] != null ? (string)this.ViewState["ErrorMessage"] : string.Empty;
            }
            set
            {
                this.ViewState["ErrorMessage"] = value;
            }
        }

        public bool IsValid
        {
            get
            {
                // Unset view state counts as valid, so a validator that was never validated reads
                // as true.
                return this.ViewState["IsValid"] != null ? (bool)this.ViewState["IsValid"] : true;
            }
            set
            {
                this.ViewState["IsValid"] = value;
            }
        }

        /// <summary>
        /// Does nothing here; subclasses override it to set IsValid.
        /// </summary>
        public virtual void Validate()
        {
           
        }

        #endregion
    }      
    public class AspMandatoryValidator : AspBaseValidator, IMandatoryFileldValidator
    {
        public AspMandatoryValidator()
            : base()
        {
        }

        #region IMandatoryFileldValidator Members

        public string ControlID
        {
            get
            {
                return this.ViewState["ControlID"] != null ? (string)this.ViewState["ControlID"] : string.Empty;
            }
            set
            {
                this.ViewState["ControlID"] = value;
            }
        }
        #endregion

        public override void Validate()
        {
            base.Validate();
            // Resets to valid first. If ControlID finds nothing, or finds a control that is not an
            // IEditControl, the result stays true.
            IsValid = true;
            Control ctrl = this.Parent.FindControl(ControlID);
            if (ctrl is IEditControl)
            {
                IEditControl editCtrl = ctrl as IEditControl;

                object val = editCtrl.Value;
                if (val != null)
                {
                    // Whitespace counts as empty: a value of "  " trims to "" and sets IsValid to
                    // false.
                    string str = val.ToString().Trim();
                    IsValid = !String.IsNullOrEmpty(str);
                }
                else
                    IsValid = false;
            }
        }
    }
}
