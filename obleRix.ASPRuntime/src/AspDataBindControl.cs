/*
 * Adds data binding to a portal control. DataGroup names a data group kept in session and
 * DataColumn names a column in it, while Value reads and writes a bound value in ViewState. When
 * no value is stored, GetBindValue falls back to GetDefaultValue. That method prefers a
 * RuntimeValue expression resolved by ASPHelper, then the column's default from the session group,
 * and otherwise returns null. GetBindValue and SetBindValue are virtual so subclasses can mirror
 * the value into child controls.
 */
using System;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class AspDataBindControl : ASPPortalControl, IDataBindControl
    {
        public AspDataBindControl()
        {
        }

        #region IDataBindControl 成员

        public string DataGroup
        {
            get 
            {
                if (this.ViewState["DataGroup"] != null)
                 return (string)this.ViewState["DataGroup"];
                return string.Empty;
            }
            set
            {
                  // Trimmed on set, so " Orders " is stored as "Orders"; a null value fails at
                  // Trim.
                  ViewState["DataGroup"] = value.Trim();
            }
        }

        public string DataColumn
        {
            get 
            {
                if (this.ViewState["DataColumn"] != null)
                    return (string)this.ViewState["DataColumn"];
                return string.Empty;
            }
            set
            {
                  ViewState["DataColumn"] = value.Trim(); 
            }
        }

        #endregion

        #region IViewControl 成员

        public object Value
        {
            get
            {
                return GetBindValue();
            }
            set
            {
               SetBindValue(value);
            }
        }

        #endregion

        #region IDataBindControl 成员
        /// <summary>
        /// A non-empty RuntimeValue takes priority even when a session data group exists.
        /// </summary>
        protected virtual object  GetDefaultValue()
        {
            if(!string.IsNullOrEmpty(RuntimeValue))
            {
                return ASPHelper.GetRunTimeValue(RuntimeValue);
            }
            // The session key is the DataGroup name; a missing entry or one that is not an
            // IDataGroup gives null, so the method returns null.
            IDataGroup  data = this.Page.Session[DataGroup] as IDataGroup;
            if(data!=null)
                return data.DGColumns[DataColumn].DefaultValue;
            return null;
        }
        protected virtual object GetBindValue()
        {
            // A stored value wins; if the stored entry reads as null, the default is computed
            // again on every read.
            return  this.ViewState["Value"]!=null?this.ViewState["Value"]:GetDefaultValue() ;          
        }

        protected virtual void SetBindValue(object value)
        {
            this.ViewState["Value"] = value;        
        }

        #endregion

        #region IDataBindControl 成员


        public  string  RuntimeValue
        {
            get
            {
                if (this.ViewState["RuntimeValue"] != null)
                    return (string)this.ViewState["RuntimeValue"];
                return string.Empty;
            }
            set
            {
                ViewState["RuntimeValue"] = value;
            }
        }

        #endregion
    }
}
