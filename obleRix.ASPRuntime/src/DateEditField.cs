/*
 * A date field that shows its value in a label, next to a "..." link that posts back to toggle a
 * DatePopup calendar below it. The value, edit mode and z-index are held in view state, and
 * SaveViewState also packs them with the base state into a dictionary. OnLoad builds the table:
 * the label and button in the first row, and a two-column-wide calendar cell in the second. It
 * then syncs the popup and label with the stored value. RaisePostBackEvent toggles the popup, and
 * the popup's CloseDatePopup event stores the chosen date and hides it. While the popup is open,
 * the parent's z-index is raised to 150 so the calendar overlays neighboring content, and it
 * returns to 100 on close; the parent must therefore be a WebControl.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

namespace PortalBuilder.ASP
{
    public class DateEditField : WebControl, IPostBackEventHandler, IEditFieldControl
    {
        Label m_DateTime = null;
        HyperLink m_DropButton = null;
        Table m_Table = null;
        DatePopup m_Kalendar = null;
        TableCell celCalendar = null;

        public DateEditField()
        {
            this.BackColor = Color.WhiteSmoke;
            // OnInit is called here so the child controls exist before any property is used; it
            // runs again when the control joins a page, recreating them and setting EditMode back
            // to false.
            this.OnInit(EventArgs.Empty);
        }

        public bool EditMode
        {
            get
            {
                // The default is true, but OnInit sets it to false, so the popup starts closed.
                return (ViewState["EditMode"] != null) ? (bool)ViewState["EditMode"] : true;
            }
            set
            {
                ViewState["EditMode"] = value;
            }
        }

        public string zIndex
        {
            get
            {
                return (ViewState["zIndex"] != null) ? (string)ViewState["zIndex"] : "100";
            }
            set
            {
                ViewState["zIndex"] = value;
            }
        }
        /// <summary>
        /// The base view state is included alongside these three entries so all of them round-trip
        /// between postbacks.
        /// </summary>
        protected override object SaveViewState()
        {
            object baseState = base.SaveViewState();
            Dictionary<string, object> myState = new Dictionary<string, object>();
            myState.Add("EditMode", this.EditMode);
            myState.Add("m_Value", m_Value);
            myState.Add("zIndex", zIndex);
            myState.Add("base", baseState);
            return myState;
        }
        protected override void LoadViewState(object savedState)
        {
            Dictionary<string, object> myState = savedState as Dictionary<string, object>;
            // Base state is restored first, then the three values are written back into ViewState
            // through their properties.
            base.LoadViewState(myState["base"]);
            this.EditMode = (bool)myState["EditMode"];
            m_Value = myState["m_Value"];
            this.zIndex = (string)myState["zIndex"];
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.m_DateTime = new Label();
            this.m_DateTime.Text = DateTime.Now.Date.ToShortDateString();
            this.m_DropButton = new HyperLink();
            this.m_DropButton.Text = "...";
            this.m_Table = new Table();
            // On a postback, LoadViewState runs after init and replaces this false with the saved
            // mode.
            this.EditMode = false;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.m_Table.Style.Add(HtmlTextWriterStyle.Width, "100%");
            this.m_Table.Style.Add(HtmlTextWriterStyle.Position, "relative");
            this.m_Table.Style.Add(HtmlTextWriterStyle.ZIndex, "100");
            TableRow row1 = new TableRow();
            this.m_Table.Rows.Add(row1);
            TableCell dateText = new TableCell();
            dateText.Controls.Add(this.m_DateTime);
            row1.Cells.Add(dateText);
            TableCell dateButton = new TableCell();
            dateButton.Controls.Add(this.m_DropButton);
            m_DropButton.ImageUrl = "~/Images/Kalendar.png";
            dateButton.HorizontalAlign = HorizontalAlign.Right;
            row1.Cells.Add(dateButton);
            this.m_Table.Rows.Add(row1);
            TableRow kalendar = new TableRow();
            celCalendar = new TableCell();
            celCalendar.ColumnSpan = 2;
            kalendar.Cells.Add(celCalendar);
            this.m_Table.Rows.Add(kalendar);
            this.Controls.Add(m_Table);
            m_Kalendar = new DatePopup();
            celCalendar.Controls.Add(m_Kalendar);
            // Hooked up on every load, so the popup's selection event reaches this control on each
            // request.
            this.m_Kalendar.CloseDatePopup += new EventHandler(m_Kalendar_CloseDatePopup);
            m_Kalendar.Visible = EditMode;
            // m_Value falls back to today's date, so both the calendar and the label show today
            // until a value is stored.
            m_Kalendar.SelectedDate = (DateTime)m_Value;
            this.m_DateTime.Text = ((DateTime)m_Value).ToShortDateString();
            (this.Parent as WebControl).Style.Add(HtmlTextWriterStyle.ZIndex, this.zIndex);
        }
        protected override void Render(HtmlTextWriter writer)
        {
            this.EnsureID();
            // Rendering the link's target here means it always carries this control's final ID;
            // the "ShowCalendar" argument is not read by RaisePostBackEvent.
            string postBackCode = ASP.ASPHelper.GetInlineDoPostBack(this,"ShowCalendar");
            this.m_DropButton.NavigateUrl = postBackCode;
            base.Render(writer);
        }
        public override void RenderControl(HtmlTextWriter writer)
        {
            base.RenderControl(writer);
        }
        protected override void RemovedControl(Control control)
        {
            base.RemovedControl(control);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            // Any postback to this control flips the mode; for example, when the popup is closed,
            // EditMode becomes true, the calendar is shown and the z-index is set to 150.
            EditMode = !EditMode;
            m_Kalendar.Visible = EditMode;
            if (EditMode) zIndex = "150";
            else zIndex = "100";
            (this.Parent as WebControl).Style.Add(HtmlTextWriterStyle.ZIndex, this.zIndex);
        }

        void m_Kalendar_CloseDatePopup(object sender, EventArgs e)
        {
            m_Kalendar.Visible = false;
            this.EditMode = false;
            this.m_DateTime.Text = m_Kalendar.SelectedDate.ToShortDateString();
            // Stored in view state, so the chosen date survives later postbacks after the popup
            // closes.
            m_Value = m_Kalendar.SelectedDate;
            this.zIndex = "100";
            (this.Parent as WebControl).Style.Add(HtmlTextWriterStyle.ZIndex, this.zIndex);
        }


        protected object m_Value
        {
            get
            {
                return (ViewState["m_Value"] != null) ? ViewState["m_Value"] : DateTime.Now.Date;
            }
            set
            {
                ViewState["m_Value"] = value;
            }
        }
        public object Value
        {
            get
            {
                // Once OnLoad has created the calendar, its selected date is returned; before
                // that, the stored value is returned.
                if (m_Kalendar != null) return m_Kalendar.SelectedDate;
                else return m_Value;
            }
            set
            {
                m_Value = value;
                // The label is updated only for DateTime values.
                if (value is DateTime) this.m_DateTime.Text = ((DateTime)value).ToShortDateString();
                if (m_Kalendar != null) m_Kalendar.SelectedDate = (DateTime)value;
            }
        }

        public string Text
        {
            get
            {
                return m_DateTime.Text;
            }
        }
    }

}
