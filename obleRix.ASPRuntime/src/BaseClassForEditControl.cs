/*
 * Edit controls for string, integer, floating-point and boolean fields, each exposing its content
 * as an object through IEditFieldControl.Value. The numeric text boxes register a key filter
 * script once per page and attach it to onkeypress, so disallowed keys are cancelled in the
 * browser. Their Value still returns the raw Text string, and no server-side parsing happens here.
 * The boolean control maps Value onto Checked.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// 字符串类型编辑控件
    /// </summary>
    public class StringEditFieldControl : TextBox, IEditFieldControl 
    {

        /// <summary>
        /// 控件值
        /// </summary>
        /// <value>控件值</value>
        public object Value
        {
            get { return Text; }
            // Null is accepted; a non-string value throws InvalidCastException from the cast.
            set { Text = (string)value; }
        }
    }

    /// <summary>
    /// 整数类型编辑控件
    /// </summary>
    public class IntEditFieldControl : TextBox, IEditFieldControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientScriptManager cs = this.Page.ClientScript;
            // The script is registered under this type and the key "FilterNumeric", so several
            // integer boxes on one page emit the function only once.
            if (!cs.IsClientScriptBlockRegistered(typeof(IntEditFieldControl), "FilterNumeric"))
                cs.RegisterClientScriptBlock(typeof(IntEditFieldControl), "FilterNumeric",
                    GetNumberValidatorScript());
            this.Attributes.Add("onkeypress", "FilterNumeric()");

        }

        /// <summary>
        /// The generated function lets control keys (codes below 32) through. It also allows digits
        /// 48–57 when Shift is not held, and the '-' character. Any other key sets
        /// event.returnValue to false, which cancels it. For example, '5' (53) passes and 'a' (97)
        /// is blocked.
        /// </summary>
        protected string GetNumberValidatorScript()
        {
            string vald = "<script> ";
            vald += " function FilterNumeric(){";
            vald += @" var re; ";
            vald += "var ch=String.fromCharCode(event.keyCode);";
            vald += "if (event.keyCode<32)";
            vald += "{";
            vald += "return;";
            vald += "};";
            vald += "if( (event.keyCode<=57)&&(event.keyCode>=48))";
            vald += "{";
            vald += "if (!event.shiftKey)";
            vald += "{";
            vald += "return;";
            vald += "}";
            vald += "}";
            vald += "if ((ch=='-'))";
            vald += "{";
            vald += "return;";
            vald += "}";
            vald += "event.returnValue=false;";
            vald += "}</script>";
            return vald;
        }



        /// <summary>
        /// 控件值
        /// </summary>
        public object Value
        {
            get { return Text; }
            // Any value is stored through ToString, for example 42 becomes "42"; a null value
            // throws.
            set { Text = value.ToString(); }
        }
    }
    /// <summary>
    /// 浮点类型编辑控件
    /// </summary>
    public class FloatEditFieldControl : TextBox, IEditFieldControl
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            ClientScriptManager cs = this.Page.ClientScript;
            // This uses a different key and function name from the integer control, so both
            // scripts can exist on the same page.
            if (!cs.IsClientScriptBlockRegistered(typeof(FloatEditFieldControl), "FilterFloatNumeric"))
                cs.RegisterClientScriptBlock(typeof(FloatEditFieldControl), "FilterFloatNumeric",
                    GetNumberValidatorScript());
            this.Attributes.Add("onkeypress", "FilterFloatNumeric()");

        }
        /// <summary>
        /// Taken from the current language's currency decimal separator, so a culture that uses a
        /// comma allows ',' instead of '.'.
        /// </summary>
        protected string GetDecimalSeparator()
        {
            return oXPortalMultiLang.Lang.Language.NumberFormat.CurrencyDecimalSeparator;
        }
        protected string GetNumberValidatorScript()
        {
            string vald = "<script> ";
            vald += " function FilterFloatNumeric(){";
            vald += @" var re; ";
            vald += "var ch=String.fromCharCode(event.keyCode);";
            vald += "if (event.keyCode<32)";
            vald += "{";
            vald += "return;";
            vald += "};";
            vald += "if( (event.keyCode<=57)&&(event.keyCode>=48))";
            vald += "{";
            vald += "if (!event.shiftKey)";
            vald += "{";
            vald += "return;";
            vald += "}";
            vald += "}";
            // The separator is spliced into a single-quoted script literal. Only '-' and that
            // separator are allowed beyond the digits.
            vald += "if ((ch=='-') ||(ch=='" + this.GetDecimalSeparator() + "'))";
            vald += "{";
            vald += "return;";
            vald += "}";
            vald += "event.returnValue=false;";
            vald += "}</script>";
            return vald;
        }


        /// <summary>
        /// 控件值
        /// </summary>
        public object Value
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value.ToString();
            }
        }
    }

    /// <summary>
    /// 布尔类型编辑控件
    /// </summary>
    public class BooleanEditFieldControl : CheckBox, IEditFieldControl
    {
        public BooleanEditFieldControl()
        {
            // Clears the label so the checkbox renders without text.
            this.Text=string.Empty;
        }
        #region IEditFieldControl 成员

        public object Value
        {
            get { return Checked; }
            set
            {
                // Convert.ChangeType accepts a bool, a number (nonzero gives true), or the strings
                // "True" and "False" in any case. Other strings throw a FormatException, and null
                // throws an InvalidCastException.
                Checked = (bool)System.Convert.ChangeType(value, typeof(bool));
            }
        }

        #endregion
    }
}
