/*
 * Base for data-bound view controls that add a second, source binding on top of the inherited one.
 * It exposes the source data group, the source value and text columns and the IsBind flag, and
 * each forwards to the model and refreshes after a write. RuntimeValue is hidden from the property
 * grid here, and subclasses supply the rendering.
 */
using PortalBuilder.Model;
using System.ComponentModel;
using System.Drawing.Design;

namespace PageDesigner
{
    public abstract class HTMLViewControl : HTMLDataBindControl, IViewControl
    {
        public HTMLViewControl(IViewControl viewControl)
            : base(viewControl)
        { }

        [Browsable(false)]
        public IViewControl ViewControl
        {
            // An as-cast: this is null when m_Control is not an IViewControl, and the properties
            // below then throw NullReferenceException.
            get
            {
                return this.m_Control as IViewControl;
            }
        }

        [Browsable(false)]
        public override string RuntimeValue
        {
            get { return base.RuntimeValue; }
            set { base.RuntimeValue = value; }
        }

        [Category("Binding")]
        [Editor("PortalBuilder.Editors.DataGridPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        virtual public string SourceDataGroup
        {
            get
            {
                // An explicit cast: a model that does not implement ISourceBind throws
                // InvalidCastException here and in the other source properties.
                return ((ISourceBind)ViewControl).SourceDataGroup;
            }
            set
            {
                ((ISourceBind)ViewControl).SourceDataGroup = value;
                OnRefresh();
            }
        }

        [Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor)), System.ComponentModel.Browsable(false)]
        public string SourceDataColumn
        {
            get
            {
                // This is read through IViewControl directly rather than through ISourceBind, and
                // it is hidden from the grid.
                return ViewControl.SourceDataColumn;
            }
            set
            {
                ViewControl.SourceDataColumn = value;
                OnRefresh();
            }
        }

        [Category("Binding")]
        virtual public bool IsBind
        {
            get
            {
                return ((ISourceBind)ViewControl).IsBind;
            }
            set
            {
                ((ISourceBind)ViewControl).IsBind = value;
                OnRefresh();
            }
        }

        [Category("Binding")]
        [Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        virtual public string SourceValueColumn
        {
            get
            {
                return ((ISourceBind)ViewControl).SourceValueColumn;
            }
            set
            {
                ((ISourceBind)ViewControl).SourceValueColumn = value;
                OnRefresh();
            }
        }

        [Category("Binding")]
        [Editor("PortalBuilder.Editors.DataGridColumnPropertyNameEditor, obleRix.Editors", typeof(UITypeEditor))]
        virtual public string SourceTextColumn
        {
            get
            {
                return ((ISourceBind)ViewControl).SourceTextColumn;
            }
            set
            {
                ((ISourceBind)ViewControl).SourceTextColumn = value;
                OnRefresh();
            }
        }
    }

}
