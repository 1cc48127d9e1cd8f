/*
 * Wraps a data-bound model control for the page designer, exposing its binding properties to the
 * property grid and forwarding each read and write to that model. Writes to DataGroup, DataColumn
 * and Value are followed by OnRefresh, while RuntimeValue is passed through without it. DataColumn
 * and RuntimeValue are virtual, and subclasses override them to change their attributes.
 */
using PortalBuilder.Model;
using System.ComponentModel;
using System.Drawing.Design;

namespace PageDesigner
{
    public abstract class HTMLDataBindControl
        : HTMLControl, IDataBindControl
    {
        [System.ComponentModel.Browsable(false)]
        public IDataBindControl DbControl
        {
            // An as-cast: this yields null when m_Control is not an IDataBindControl, and every
            // member below then throws NullReferenceException.
            get { return this.m_Control as IDataBindControl; }
        }
        public HTMLDataBindControl(IDataBindControl dataBindControl)
            : base(dataBindControl)
        { }

        #region IDataBindControl Members

        [System.ComponentModel.Browsable(false)]
        public string DataGroup
        {
            get
            {
                return DbControl.DataGroup;
            }
            set
            {
                DbControl.DataGroup = value;
                OnRefresh();
            }
        }

        /// <summary>
        /// Shown under the Binding category; HTMLEditField overrides this property to use a
        /// different column editor.
        /// </summary>
        [Category("Binding")]
        [Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        virtual public string DataColumn
        {
            get
            {
                return DbControl.DataColumn;
            }
            set
            {
                DbControl.DataColumn = value;
                OnRefresh();
            }
        }

        

        public object Value
        {
            get
            {
                return DbControl.Value;
            }
            set
            {
                DbControl.Value = value;
                OnRefresh();
            }
        }

        [Category("Binding")]
        [Editor("PortalBuilder.Editors.RuntimeValuePropertyEditor, obleRix.Editors", typeof(UITypeEditor))]
        virtual public string RuntimeValue
        {
            get
            {
                return DbControl.RuntimeValue;
            }
            set
            {
                // Unlike the other setters here, no OnRefresh call follows this write.
                DbControl.RuntimeValue = value;
            }
        }
        #endregion
    }
}
