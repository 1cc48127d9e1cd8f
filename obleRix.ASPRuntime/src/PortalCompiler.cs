/*
 * Writes ASPX markup attributes for portal controls and defines one runtime view control. The
 * compilers form a chain in which each override calls its base first, so attributes come out in
 * layers: common ones (colour, bounds, id, flags), then data binding, then font, border and source
 * binding for view controls. Concrete compilers only choose the tag and model type. Builders map a
 * model-type name taken from typeof(...).Name to a new compiler, and AspViewFiled shows a bound
 * value in a read-only text box.
 */
using System;

using System.Web.UI;
using PortalBuilder.Model;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Root of the compiler chain here; it expects m_IBaseModel to be a CPortalControl.
    /// </summary>
    public class PrortalControlCompailer : ASPXModelCompailer
    {
        public PrortalControlCompailer()
        {
        }

        public override void WriteAttributes(ASPXWriter writer)
        {
            CPortalControl portalControl = m_IBaseModel as CPortalControl;
            base.WriteAttributes(writer);
            // The converter's string is replaced by the enum name when the colour is a known
            // colour, so Color.Red is written as "Red".
            string backcolor = "";
            System.Web.UI.WebControls.WebColorConverter converter = new System.Web.UI.WebControls.WebColorConverter();
            backcolor = converter.ConvertToString(portalControl.BackColor);
            if (portalControl.BackColor.IsKnownColor)
                backcolor = portalControl.BackColor.ToKnownColor().ToString();
             
            writer.WriteAttribute("BackColor", backcolor);

            this.WriteBoundsAtributes(writer, portalControl);
            writer.WriteAttribute("STR_ID", portalControl.STR_ID);
          
            writer.WriteAttribute("Enabled", portalControl.Enabled.ToString());
            writer.WriteAttribute("Visible", portalControl.Visible.ToString());
        }
        public override string ASPXTag
        {
            get { return "aspmodel:ASPPortalControl"; }
        }
        public override string ModelType
        {
            get { return "CPortalControl"; }
        }
        /// <summary>
        /// Virtual so a subclass can write bounds differently; X, Y, Width and Height are written
        /// in their ToString forms.
        /// </summary>
        protected virtual void WriteBoundsAtributes(ASPXWriter writer,IPortalControl control)
        {
            writer.WriteAttribute("X", control.X.ToString());
            writer.WriteAttribute("Y", control.Y.ToString());
            writer.WriteAttribute("Width", control.Width.ToString());
            writer.WriteAttribute("Height", control.Height.ToString());
        }
        protected void WriteFontAttributes(ASPXWriter writer, IPortalControl control)
        {
            WebColorConverter converter = new WebColorConverter();
            writer.WriteAttribute("ForeColor", converter.ConvertToString(control.ForeColor));

            writer.WriteAttribute("Font-Bold", control.TextFont.Bold.ToString());
            writer.WriteAttribute("Font-Names", control.TextFont.Name);
            writer.WriteAttribute("Font-Italic", control.TextFont.Italic.ToString());
            // Overline is always written as false, and the model's font value for it is not read.
            writer.WriteAttribute("Font-Overline", "false");
            // The point size is cut to a whole number before formatting, so 9.75 pt becomes 9 and
            // is written as "9pt".
            writer.WriteAttribute("Font-Size", Unit.Point((int)control.TextFont.SizeInPoints).ToString());
            writer.WriteAttribute("Font-Strikeout", control.TextFont.Strikeout.ToString());
            writer.WriteAttribute("Font-Underline", control.TextFont.Underline.ToString());
        }
        protected void WriteTextAttributes(ASPXWriter writer, IPortalControl control)
        {
            writer.WriteAttribute("Text", control.Text);
        }
        /// <summary>
        /// Border colour goes through the web colour converter, while style and width use their
        /// ToString forms.
        /// </summary>
        protected void WriteBoredrAttributes(ASPXWriter writer, IPortalControl control)
        {
            WebColorConverter converter = new WebColorConverter();
            writer.WriteAttribute("BorderColor", converter.ConvertToString(control.BorderColor));
            writer.WriteAttribute("BorderStyle", control.BorderStyle.ToString());
            writer.WriteAttribute("BorderWidth", control.BorderWidth.ToString());
        }
    }
    public class DataBindControlCompailer : PrortalControlCompailer
    {
        public DataBindControlCompailer()
        {
        }
        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspDataBindControl";
            }
        }
        public override string ModelType
        {
            get
            {
                return "CDataBindControl";
            }
        }
        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            // Written after the base attributes, so DataGroup, DataColumn and RuntimeValue follow
            // Visible in the output.
            IDataBindControl control = m_IBaseModel as IDataBindControl;
            writer.WriteAttribute("DataGroup", control.DataGroup);
            writer.WriteAttribute("DataColumn", control.DataColumn);
            writer.WriteAttribute("RuntimeValue", control.RuntimeValue);
        }
    }
    /// <summary>
    /// Abstract layer for view controls. The model must implement both IViewControl and
    /// ISourceBind, since it is cast to each.
    /// </summary>
    public abstract class AspViewControlCompiler : DataBindControlCompailer
    {
        public AspViewControlCompiler()
        {
        }
        public override void WriteAttributes(ASPXWriter writer)
        {
            base.WriteAttributes(writer);
            IViewControl control = m_IBaseModel as IViewControl;
            this.WriteFontAttributes(writer, control);
            this.WriteBoredrAttributes(writer, control);
         
            // SourceDataColumn is read through IViewControl, while the other source attributes
            // come from ISourceBind.
            writer.WriteAttribute("IsBind", ((ISourceBind)control).IsBind.ToString());
            writer.WriteAttribute("SourceDataGroup", ((ISourceBind)control).SourceDataGroup);
            writer.WriteAttribute("SourceDataColumn", control.SourceDataColumn);
            writer.WriteAttribute("SourceTextColumn", ((ISourceBind)control).SourceTextColumn);
            writer.WriteAttribute("SourceValueColumn", ((ISourceBind)control).SourceValueColumn);
         
        }
    }
    public class AspViewTextCompiler : AspViewControlCompiler
    {
        public AspViewTextCompiler()
        {
        }
        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspViewText";
            }
        }
        public override string ModelType
        {
            get
            {
                return typeof(CViewText).Name;
            }
        }
    }
    /// <summary>
    /// Builder keyed on the CViewText type name; both overloads ignore their arguments and return a
    /// new AspViewTextCompiler.
    /// </summary>
    public class AspViewTextCompilerBulder : ASPXModelCompailerBuider
    {
        public AspViewTextCompilerBulder()
        {
        }
        protected override string ModelType
        {
            get
            {
                return typeof(CViewText).Name;
            }
        }
        protected override ASPXModelCompailer Build()
        {
            return new AspViewTextCompiler();
        }
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspViewTextCompiler();
        }
    }

    /// <summary>
    /// Runtime control that shows its bound value as read-only text.
    /// </summary>
    public class AspViewFiled : AspViewControl, IViewField
    {
        private  TextBox m_TextBox = null;
        public AspViewFiled()
        {
        }
        ~AspViewFiled()
        { 
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Creates and adds the text box only when none exists yet.
            if (m_TextBox == null)
            {
                m_TextBox = new TextBox();
                m_TextBox.ReadOnly = true;
              
                this.Controls.Add(m_TextBox);
            }
        }
        protected override void EnsureChildControls()
        {
            base.EnsureChildControls();
        }
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            // Styles are applied only if OnInit has already created the text box.
            if (m_TextBox != null)
            {
                this.ApplyStyleToChildControl(m_TextBox);
                this.ApplyBorderStyleToChildControl(m_TextBox);
            }
        }
        /// <summary>
        /// Fills the text box as a side effect and returns the base value unchanged. A DateTime
        /// shows as a short date in the current culture, null shows as empty, and anything else
        /// uses ToString.
        /// </summary>
        protected override object GetBindValue()
        {
            object result = base.GetBindValue();
            if (result is DateTime)
            {
                DateTime date = (DateTime)result;
                m_TextBox.Text = date.ToShortDateString(); 
            }
            else 
                m_TextBox.Text = result != null ? result.ToString() : string.Empty;

             return result;
        }
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer); 
        }
        /// <summary>
        /// Reads return the text box content set by GetBindValue, while writes go to the base
        /// control's Text and leave the text box unchanged.
        /// </summary>
        public override string Text
        {
            get
            {
                return m_TextBox.Text;
            }
            set
            {
                base.Text = value;
            }
        }
    }
    /// <summary>
    /// Compiles CViewField models to AspViewFiled markup with the full set of view-control
    /// attributes.
    /// </summary>
    public class AspViewFiledCompiler : AspViewControlCompiler
    {
        public AspViewFiledCompiler()
        {
        }
        public override string ASPXTag
        {
            get
            {
                return "aspmodel:AspViewFiled";
            }
        }
        public override string ModelType
        {
            get
            {
                return typeof(CViewField).Name;
            }
        }
    }
    /// <summary>
    /// Builder keyed on the CViewField type name, which matches AspViewFiledCompiler.ModelType.
    /// </summary>
    public class AspViewFiledCompilerBulder : ASPXModelCompailerBuider
    {
        public AspViewFiledCompilerBulder()
        {
        }
        protected override string ModelType
        {
            get
            {
                return typeof(CViewField).Name;
            }
        }
        protected override ASPXModelCompailer Build()
        {
            return new AspViewFiledCompiler();
        }
        protected override ASPXModelCompailer Build(object[] constructorValues)
        {
            return new AspViewFiledCompiler();
        }
    }
}
