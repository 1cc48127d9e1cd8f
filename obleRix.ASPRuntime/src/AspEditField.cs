/*
 * Edit field that picks its inner editor from the data type of the bound column and relays values
 * between that editor, the bound value and the row item. OnInit asks the portal model service for
 * the column of DataGroup and DataColumn and creates an integer, float, date, boolean or string
 * editor. CreateChildControls then hands that editor to ApplyStyleToChildControl and
 * ApplyBorderStyleToChildControl. The compiler classes write CEditField models, and through a
 * second builder CCheckBox models, as aspmodel:AspEditField tags.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Proxy;
using PortalBuilder.Model; 
using PortalBuilder.PortalServices;
using PortalBuilder.Base;

namespace PortalBuilder.ASP
{
    public class AspEditField : AspEditControl, IEditField
    {
       internal IEditFieldControl m_EditFieldControl=null;
        public AspEditField()
        {

        }

    
		
        protected  override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The null check keeps a repeated OnInit from creating and adding a second editor.
            if (m_EditFieldControl == null)
            {
                String sDataType = "String";
                IPortalModelManagerService modalService = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
                ServiceReturn<IDGColumn> sret = null;
                sret = modalService.GetDGColumn(DataGroup, DataColumn);
                // A failed lookup or a missing column falls back to the string editor.
                if (sret.Sucess && sret.Object!=null)
                    sDataType = sret.Object.DataType;
                else
                    sDataType = "String";
                // Matching is exact and case-sensitive: "Int32" gets the integer editor, while
                // "int32", "Decimal" or "String" all get the string editor.
                switch (sDataType)
                {
                    case "Int32":
                        m_EditFieldControl = new IntEditFieldControl();
                        break;
                    case "Float":
                        m_EditFieldControl = new FloatEditFieldControl();
                        break;
                    case "DateTime" :
                        m_EditFieldControl = new DateEditField();
                        break;
                    case "Boolean":
                        m_EditFieldControl = new BooleanEditFieldControl();
                        break;
                    default :
                        m_EditFieldControl = new StringEditFieldControl();
                        break;
                }
                this.Controls.Add(m_EditFieldControl as WebControl);
            }
        }
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            if (m_EditFieldControl != null)
            {
                ApplyStyleToChildControl(m_EditFieldControl as WebControl);
                ApplyBorderStyleToChildControl(m_EditFieldControl as WebControl);
            }
        }
      
        /// <summary>
        /// Both value methods below use the editor directly, so they rely on OnInit having created
        /// it.
        /// </summary>
        protected override void GetRowCellValue()
        {
            m_EditFieldControl.Value = GetBindValue();
        }
        protected override void SetBindValue(object value)
        {
            base.SetBindValue(value);
            m_EditFieldControl.Value = value;
        }
      
        /// <summary>
        /// The editor's value is copied to the row item, when there is one, and then stored as the
        /// bound value, which SetBindValue also writes back into the editor.
        /// </summary>
        public override void SetRowCellValue()
        {
            base.SetRowCellValue();
            if (RowItem  != null)
                RowItem.Value = m_EditFieldControl.Value;
            SetBindValue(m_EditFieldControl.Value);
        }
     
        protected override void RenderChildren(HtmlTextWriter writer)
        {
            base.RenderChildren(writer);
        }
       public override   String Text
       {
           get
           {
               // Reads the editor's text once OnInit has created it; before that, the text set here.
               return m_EditFieldControl != null ? m_EditFieldControl.Text : base.Text;
           }
           set 
           {
             base.Text= value;
           }
       }

    }

    #region Compaileor
    public class EditFieldCompailer : EditControlCompailer
    {
      
        #region ASPXModelCompailer 成员
        public EditFieldCompailer()
        {
        }
        public override string ASPXTag
        {
            get { return "aspmodel:AspEditField"; }
        }

        public override string ModelType
        {
            get { return "CEditField"; }
        }

       
        #endregion
     
    }
    #endregion
    #region Compaileor Builder
    public class EditFieldCompailerBuilder : ASPXModelCompailerBuider
    {
        public EditFieldCompailerBuilder()
        {
        }
        #region ASPXModelCompailerBuider 成员

        protected override string ModelType
        {
            get { return "CEditField"; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new EditFieldCompailer();
        }

        /// <summary>
        /// Constructor values are not used; the result is the same as Build().
        /// </summary>
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }

        #endregion
    }

    public class CheckBoxEditFieldCompailerBuilder : ASPXModelCompailerBuider
    {
        public CheckBoxEditFieldCompailerBuilder()
        {
        }
        #region ASPXModelCompailerBuider 成员

        protected override string ModelType
        {
            // CCheckBox models are compiled with the same compiler as CEditField, so they also
            // become AspEditField tags.
            get { return typeof(CCheckBox ).Name; }
        }

        protected override ASPXModelCompailer Build()
        {
            return new EditFieldCompailer();
        }

        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return Build();
        }

        #endregion
    }
    #endregion

}
