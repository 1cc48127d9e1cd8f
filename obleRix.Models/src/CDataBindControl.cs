using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Base of the controls bound to one column of a data group; Value is the bound value and
    /// RuntimeValue a value the runtime fills in.
    /// </summary>
    [Serializable]
    public class CDataBindControl : CPortalControl, IDataBindControl
    {
        protected string m_DataGroup = string.Empty;
        protected string m_DataColumn = string.Empty;
        protected object m_Value = null;
        protected string m_RuntimeValue = string.Empty;

        public CDataBindControl()
        {
        }

        public string DataGroup
        {
            get { return m_DataGroup; }
            set { m_DataGroup = value; }
        }

        public string DataColumn
        {
            get { return m_DataColumn; }
            set { m_DataColumn = value; }
        }

        public object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public string RuntimeValue
        {
            get { return m_RuntimeValue; }
            set { m_RuntimeValue = value; }
        }
    }
}
