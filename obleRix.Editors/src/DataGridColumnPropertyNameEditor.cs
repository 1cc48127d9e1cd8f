/*
 * Drop-down of every column of the control's data group: DataGroup for DataColumn, SourceDataGroup
 * for the Source* column properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;

namespace PortalBuilder.Editors
{
    public class DataGridColumnPropertyNameEditor : NameDropDownEditor
    {
        /// <summary>
        /// The data group named by the instance's DataGroup, or SourceDataGroup when the edited
        /// property is one of its Source* properties; null when it names none.
        /// </summary>
        public static IDataGroup GetDataGroup(ITypeDescriptorContext context)
        {
            string dgProperty = context.PropertyDescriptor.Name.StartsWith("Source") ? "SourceDataGroup" : "DataGroup";
            PropertyInfo property = context.Instance.GetType().GetProperty(dgProperty);
            string dgname = property == null ? null : property.GetValue(context.Instance, null) as string;
            if (string.IsNullOrEmpty(dgname)) return null;
            IPortalModelManagerService pmodelmgr = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
            return pmodelmgr.GetDataGroup(dgname).Object;
        }

        protected override IEnumerable<string> GetNames(ITypeDescriptorContext context)
        {
            IDataGroup dGroup = GetDataGroup(context);
            if (dGroup != null)
                foreach (IDGColumn col in dGroup.DGColumns)
                    yield return col.Name;
        }
    }
}
