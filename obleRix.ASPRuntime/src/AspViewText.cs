/*
 * Shows a bound value in a read-only multi-line TextBox inside the portal div. OnInit creates the
 * box once, fills it with any TextValue set so far and adds it to Controls. CreateChildControls
 * then copies size, colors, font, state and border onto it. Text, TextValue and GetBindValue all
 * write into the box, so whichever runs last decides what it shows.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspViewText : AspViewControl, IViewText
    {
        private TextBox m_TextBox=null;
        private string m_TextValue="";

        public AspViewText()
            : base()
        {
        }

        ~AspViewText()
        {
            
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // Guards against adding a second box; a TextValue set before Init lives in m_TextValue
            // and is copied in here.
            if (m_TextBox == null)
            {
                m_TextBox = new TextBox();
                m_TextBox.ReadOnly = true;
                m_TextBox.TextMode = TextBoxMode.MultiLine;
                m_TextBox.Text = m_TextValue;
                this.Controls.Add(m_TextBox);
            }
        }

        protected override void CreateChildControls()
        {
            
            base.CreateChildControls();
            
            // Styling is skipped if OnInit has not yet created the box.
            if (m_TextBox!=null)
            {
                ApplyStyleToChildControl(m_TextBox);
                ApplyBorderStyleToChildControl(m_TextBox);
            }
        }

        protected override object GetBindValue()
        {
            object obj = base.GetBindValue();
            // Reading Value refreshes the box as a side effect, showing null as empty text; this
            // needs OnInit to have created the box first.
            m_TextBox.Text = obj!=null?obj.ToString():string.Empty;

            return obj;
        }

        #region IViewText 成员

        public string TextValue
        {
            get
            {
                return m_TextValue;
            }
            set
            {
                  m_TextValue = value;
                 
                // Before OnInit the value is only kept in m_TextValue, which OnInit copies into
                // the box.
                if (m_TextBox != null) m_TextBox.Text = m_TextValue;
            }
        }

      

        #endregion

        #region IPortalControl 成员

        

        /// <summary>
        /// Reads the displayed box text; the setter stores to ViewState and to the box, so a value
        /// set here is what this getter returns.
        /// </summary>
        public override string Text
        {
            get 
            {
                return m_TextBox != null ? m_TextBox.Text : m_TextValue;
            }
            set
            {
                // base.Text keeps the value in ViewState, and TextValue puts it into the field and
                // the box.
                base.Text = value;
                TextValue = value;
            }
        }

        #endregion
    }
}
