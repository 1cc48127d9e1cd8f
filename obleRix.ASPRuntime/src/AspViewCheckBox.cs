/*
 * Read-only check box view: OnInit adds a disabled CheckBox, reading the bound value sets its
 * checked state, and the Checked property converts to and from Value with IsChecked. The compiler
 * and builder classes map CViewCheckBox models to the aspmodel:AspViewCheckBox tag.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
namespace PortalBuilder.ASP
{
    public class AspViewCheckBox  :AspViewControl,IViewCheckBox 
    {
        CheckBox m_CheckBox =null;
        public AspViewCheckBox()
        {
            
        }
        ~AspViewCheckBox()
        {
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (m_CheckBox  ==null)
            {
                m_CheckBox   =new CheckBox();
                // The box is disabled so the user cannot change the shown value.
                m_CheckBox.Enabled =false;
                this.Controls.Add(m_CheckBox );
            }
        }
        protected  override void EnsureChildControls()
        {
            base.EnsureChildControls();

        }
       protected override void CreateChildControls()
       {
           base.CreateChildControls();
           if (m_CheckBox != null)
           {
               ApplyStyleToChildControl(m_CheckBox );
               ApplyBorderStyleToChildControl(m_CheckBox);
           }
       }
       protected override object GetBindValue()
       {
           object bindValue = base.GetBindValue();
           // Reading the bound value also updates the displayed check state, so the box follows
           // whatever the base class returns.
           m_CheckBox.Checked = IsChecked(bindValue);
           return  bindValue;
       }
       /// <summary>
       /// A null value reads as unchecked; a non-bool value is checked only when its text parses
       /// as true.
       /// </summary>
       private static bool IsChecked(object value)
       {
           bool parsed;
           // bool.TryParse ignores case, so "True" and "true" check the box, while "1", "yes" or
           // an empty string leave it unchecked.
           return value is bool ? (bool)value : (value != null && bool.TryParse(value.ToString(), out parsed) && parsed);
       }
       protected override void Render(HtmlTextWriter writer)
       {
           base.Render(writer);
       }
       #region IVewText 成员
       public bool Checked
       {
           get
           {
               return IsChecked(Value);
           }
           set
           {
              // The bool is stored in Value as is and read back through IsChecked.
              Value=value ;
           }
       }

       #endregion
    }

    #region Compaileor
    public class AspViewCheckBoxCompiler : AspViewControlCompiler
    {
      
        #region ASPXModelCompailer 成员
        public AspViewCheckBoxCompiler()
        {
        }
        public override string ASPXTag
        {
            get { return "aspmodel:AspViewCheckBox"; }
        }

        public override string ModelType
        {
            get { return typeof(CViewCheckBox).Name; }
        }

       
        #endregion
     
    }
    #endregion
    #region Compaileor Builder
    public class AspViewCheckBoxCompilerBulder : ASPXModelCompailerBuider
    {
        public AspViewCheckBoxCompilerBulder()
        {
        }
        #region ASPXModelCompailerBuider 成员

        protected override string ModelType
        {
            get { return typeof(CViewCheckBox).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new AspViewCheckBoxCompiler();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            // Constructor values are ignored; the compiler is built the same way as without them.
            return new AspViewCheckBoxCompiler();
        }

        #endregion
    }
    #endregion
}
