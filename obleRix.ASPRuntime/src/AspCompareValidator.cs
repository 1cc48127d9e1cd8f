/*
 * Page validator that compares the value of one data-bound control with either another control's
 * value or a constant, using the operator given in Operator. Validate looks up both controls in
 * the parent, wraps their values in ObjectValue, and when no compare control is set builds the
 * right-hand value from CompareValue. A runtime placeholder is resolved through the proxy; any
 * other text is converted to the left value's type. The nested ObjectValue supplies the comparison
 * operators, and all settings live in ViewState so they survive postbacks.
 */
using System;
using PortalBuilder.Model;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    public class AspCompareValidator : AspBaseValidator, ICompareValidator
    {
        public AspCompareValidator() { }
        ~AspCompareValidator() { }

        public override void Validate()
        {
            base.Validate();
            // IsValid is reset to true after the base check, so only the comparison below decides
            // the result.
            IsValid = true;

            // Both IDs are looked up in the parent, so the validator must sit in the same naming
            // container as the controls.
            System.Web.UI.Control ControlObj = this.Parent.FindControl(ControlID);
            System.Web.UI.Control CompareControlObj = this.Parent.FindControl(CompareControlID);

            ObjectValue obj1 = null;
            ObjectValue obj2 = null;
            // A control that is missing or is not an IDataBindControl leaves its ObjectValue null.
            if (ControlObj is IDataBindControl)
            {
                IDataBindControl DataBindControlObj = ControlObj as IDataBindControl;
                obj1 = new ObjectValue(DataBindControlObj.Value);
            }
            if (CompareControlObj is IDataBindControl)
            {
                IDataBindControl DataBindControlObj = CompareControlObj as IDataBindControl;
                obj2 = new ObjectValue(DataBindControlObj.Value);
            }
            // With no compare control, CompareValue supplies the right side; for example "10"
            // against an int field is converted to the int 10.
            if (string.IsNullOrEmpty(CompareControlID))
            {
                object objvalue = CompareValue;
                if (RuntimeDatabindValues.IsRuntimeValue(CompareValue))
                {
                    objvalue = oXPortalProxy.Proxy.RuntimeValues.GetRunTimeValue(CompareValue);
                    obj2 = new ObjectValue(objvalue);
                }
                else
                    obj2 = new ObjectValue(Convert.ChangeType(CompareValue, obj1.Type));
            }

            // Operator is trimmed, so " >= " still matches; any other symbol, including an empty
            // one, fails validation.
            switch (Operator.Trim())
            {
                case "=":
                    IsValid = obj1 == obj2;
                    break;
                case ">=":
                    IsValid = obj1 >= obj2;
                    break;
                case ">":
                    IsValid = obj1 > obj2;
                    break;
                case "!=":
                    IsValid = obj1 != obj2;
                    break;
                case "<=":
                    IsValid = obj1 <= obj2;
                    break;
                case "<":
                    IsValid = obj1 < obj2;
                    break;
                default:
                    IsValid = false;
                    break;
            }
        }

        #region ICompareValidator 成员
        public string ControlID
        {
            // Each setting falls back to an empty string when it has not been stored in ViewState.
            get { return this.ViewState["ControlID"] != null ? (string)this.ViewState["ControlID"] : string.Empty; }
            set { this.ViewState["ControlID"] = value; }
        }

        public string CompareControlID
        {
            get { return this.ViewState["CompareControlID"] != null ? (string)this.ViewState["CompareControlID"] : string.Empty; }
            set { this.ViewState["CompareControlID"] = value; }
        }

        public string CompareValue
        {
            get { return this.ViewState["CompareValue"] != null ? (string)this.ViewState["CompareValue"] : string.Empty; }
            set { this.ViewState["CompareValue"] = value; }
        }

        public string Operator
        {
            get { return this.ViewState["Operator"] != null ? (string)this.ViewState["Operator"] : string.Empty; }
            set { this.ViewState["Operator"] = value; }
        }

        #endregion

        /// <summary>
        /// Wraps a raw value so that Validate can compare two values with overloaded operators.
        /// </summary>
        internal class ObjectValue
        {
            public ObjectValue(object obj)
            {
                m_Obj = obj;
            }
            public object m_Obj = null;

            internal Type Type
            {
                get
                {
                    return m_Obj.GetType();
                }
            }

            private bool IsDate { get { return Type == typeof(DateTime); } }

            private bool IsString { get { return Type == typeof(DateTime); } }

            private bool IsBool { get { return Type == typeof(bool); } }

            private bool IsDecimal
            {
                get
                {
                    if (Type == typeof(int) || Type == typeof(float) || Type == typeof(double))
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Parses the value's text; text that does not parse yields 0, so "abc" compares as 0.
            /// </summary>
            private decimal Decimal
            {
                get
                {
                    decimal decrlt = new decimal(0);
                    decimal.TryParse(m_Obj.ToString(), out decrlt);
                    return decrlt;
                }
            }

            /// <summary>
            /// Unparseable text yields DateTime.MinValue, because TryParse overwrites the initial
            /// Now when it fails.
            /// </summary>
            private DateTime DateTime
            {
                get
                {
                    DateTime dtresult = DateTime.Now;
                    DateTime.TryParse(m_Obj.ToString(), out dtresult);
                    return dtresult;
                }
            }

            /// <summary>
            /// Unparseable text yields false, because TryParse overwrites the initial true when it
            /// fails.
            /// </summary>
            private bool Bool
            {
                get
                {
                    bool bln = true;
                    bool.TryParse(m_Obj.ToString(), out bln);
                    return bln;
                }
            }

            /// <summary>
            /// Equality uses the wrapped object's own Equals, so an int 5 and a double 5.0 are not
            /// equal.
            /// </summary>
            public static bool operator ==(ObjectValue x, ObjectValue y)
            {
                return x.m_Obj.Equals(y.m_Obj);
            }
            public static bool operator !=(ObjectValue x, ObjectValue y)
            {
                // Static object.Equals treats two null wrapped values as equal.
                return !object.Equals(x.m_Obj, y.m_Obj);
            }

            /// <summary>
            /// Values of different runtime types are never greater. Otherwise both readings are
            /// tried: for the ints 7 and 3, Decimal gives 7 &gt; 3. For two DateTime values, both
            /// Decimal readings are 0, so the DateTime reading decides.
            /// </summary>
            public static bool operator >(ObjectValue x, ObjectValue y)
            {
                if (x.Type != y.Type)
                    return false;
                if (x.Decimal > y.Decimal || x.DateTime > y.DateTime)
                    return true;
                return false;
            }

            /// <summary>
            /// Mirror of the greater-than operator, with the same rule that differing types give
            /// false.
            /// </summary>
            public static bool operator <(ObjectValue x, ObjectValue y)
            {
                if (x.Type != y.Type)
                    return false;
                if (x.Decimal < y.Decimal || x.DateTime < y.DateTime)
                    return true;
                return false;
            }
            public static bool operator >=(ObjectValue x, ObjectValue y)
            {
                // Unparseable readings collapse to 0 or MinValue, so two same-type values that
                // parse as neither, such as two words, always satisfy >= and <=.
                if (x.Type != y.Type)
                    return false;
                if (x > y || (x.Decimal == y.Decimal && x.DateTime == y.DateTime))
                    return true;
                return false;
            }

            public static bool operator <=(ObjectValue x, ObjectValue y)
            {
                if (x.Type != y.Type)
                    return false;
                if (x < y || (x.Decimal == y.Decimal && x.DateTime == y.DateTime))
                    return true;
                return false;
            }
        }
    }
}
