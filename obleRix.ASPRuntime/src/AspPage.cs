using System.Collections.Generic;
using System.Web.UI;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// The page panel that a generated page holds inside its form (aspmodel:AspPage and its
    /// insert, select and preview kinds); the page's controls are its children.
    /// </summary>
    public class AspPage : ASPPortalControl, IPortalPage, IRequestPermissions2, IControlValues
    {
        public AspPage()
        {
        }

        public string PageName
        {
            get { return ModelName; }
            set { ModelName = value; }
        }

        /// <summary>
        /// The portal controls among the page's children.
        /// </summary>
        public IPortalControlCollection PortalControls
        {
            get
            {
                PortalControlCollection controls = new PortalControlCollection(this);
                foreach (Control control in Controls)
                    if (control is IPortalControl)
                        controls.Add(control as IPortalControl);
                return controls;
            }
        }

        public bool AllowPrinting
        {
            get { return ViewState["AllowPrinting"] != null && (bool)ViewState["AllowPrinting"]; }
            set { ViewState["AllowPrinting"] = value; }
        }

        /// <summary>
        /// No permissions of its own: BasePage asks the model service for the permissions of the
        /// page's UMID.
        /// </summary>
        public List<int> Permissions
        {
            get { return new List<int>(); }
        }

        public List<IRequestPermissionItem> PermissionItems
        {
            get { return new List<IRequestPermissionItem>(); }
        }

        /// <summary>
        /// The IDs of the page's portal controls, which the generator gives their model names.
        /// </summary>
        public IEnumerable<string> ControlNames
        {
            get
            {
                foreach (Control control in Controls)
                    if (control is IPortalControl)
                        yield return control.ID;
            }
        }

        public object this[string controlName]
        {
            get { return ControlValue(controlName); }
        }

        public object ControlValue(string controlName)
        {
            AspDataBindControl control = FindControl(controlName) as AspDataBindControl;
            return control == null ? null : control.Value;
        }

        public string ControlText(string controlName)
        {
            ASPPortalControl control = FindControl(controlName) as ASPPortalControl;
            return control == null ? string.Empty : control.Text;
        }
    }
}
