using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Base of the controls that start a process transition (the buttons): a click posts back to
    /// this control, which copies the page's editors into the page's row and hands the
    /// transition to the process handler.
    /// </summary>
    public class ASPActionControl : ASPPortalControl, IActionControl, IPostBackEventHandler
    {
        public ASPActionControl()
        {
        }

        public string Process
        {
            get { return ViewState["Process"] != null ? (string)ViewState["Process"] : string.Empty; }
            set { ViewState["Process"] = value; }
        }

        public string Node
        {
            get { return ViewState["Node"] != null ? (string)ViewState["Node"] : string.Empty; }
            set { ViewState["Node"] = value; }
        }

        public string Transition
        {
            get { return ViewState["Transition"] != null ? (string)ViewState["Transition"] : string.Empty; }
            set { ViewState["Transition"] = value; }
        }

        public void StartTransition()
        {
            // A postback that names this control skips the page's own copy of the edited values.
            if (Parent != null)
                foreach (Control control in Parent.Controls)
                    if (control is AspEditControl)
                        (control as AspEditControl).SetRowCellValue();
            welveNor.ProcessHandler.Process(Process, Node, Transition, ParentPage);
        }

        public bool HasPermission()
        {
            return welveNor.ProcessHandler.HasPermission(Process, Node, Transition, ParentPage);
        }

        /// <summary>
        /// Makes a click on the child control post back to this control with the argument.
        /// </summary>
        protected virtual void RegisterPostbackEvent(WebControl childControl, string eventArgument)
        {
            childControl.Attributes.Add("onclick", Page.ClientScript.GetPostBackEventReference(this, eventArgument));
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            StartTransition();
        }
    }
}
