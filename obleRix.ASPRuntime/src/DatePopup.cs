/*
 * A control rendered as a div that wraps an ASP.NET Calendar. The calendar is created and styled
 * in the constructor, and again in OnInit only if it is missing; it is added as a child during
 * OnLoad. Any change in the calendar's selection raises CloseDatePopup, which DateEditField uses
 * to take the date and hide the popup. SelectedDate passes through to the calendar and returns
 * only its date part.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Drawing;
using System.Security.Permissions;
using System.ComponentModel.Design;

namespace PortalBuilder.ASP
{
    public class DatePopup : WebControl
    {
        protected override string TagName
        {
            get
            {
                return "div";
            }
        }
        Calendar m_Calendar = null;
        public DatePopup()
        {
            m_Calendar = new Calendar();
            m_Calendar.Style.Add(HtmlTextWriterStyle.Position, "relative");
            WebColorConverter helper = new WebColorConverter();
            m_Calendar.Style.Add(HtmlTextWriterStyle.BackgroundColor, helper.ConvertToString(Color.WhiteSmoke));
            m_Calendar.Style.Add(HtmlTextWriterStyle.Left, Unit.Pixel(0).ToString());
            m_Calendar.Style.Add(HtmlTextWriterStyle.Top, Unit.Pixel(0).ToString());
            m_Calendar.Style.Add(HtmlTextWriterStyle.ZIndex, "100");
            m_Calendar.SelectionChanged += new EventHandler(m_Calendar_SelectionChanged);
        }
        public event EventHandler CloseDatePopup;


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The constructor has already created the calendar, so this branch runs only if
            // m_Calendar is null at init.
            if (this.m_Calendar == null)
            {
                m_Calendar = new Calendar();
                m_Calendar.Style.Add(HtmlTextWriterStyle.Position, "relative");
                WebColorConverter helper = new WebColorConverter();
                m_Calendar.Style.Add(HtmlTextWriterStyle.BackgroundColor, helper.ConvertToString(Color.WhiteSmoke));
                m_Calendar.Style.Add(HtmlTextWriterStyle.Left, Unit.Pixel(0).ToString());
                m_Calendar.Style.Add(HtmlTextWriterStyle.Top, Unit.Pixel(0).ToString());
                m_Calendar.Style.Add(HtmlTextWriterStyle.ZIndex, "100");
                m_Calendar.SelectionChanged += new EventHandler(m_Calendar_SelectionChanged);
            }
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Adding the calendar at load means it joins the tree each request, so its selection
            // postbacks can be handled.
            this.Controls.Add(m_Calendar);
        }

        protected override void OnPreRender(EventArgs e)
        {
            // The div is placed relative to its cell at 0,0 with z-index 100, and these styles are
            // set before the base pre-render.
            this.Style.Add(HtmlTextWriterStyle.Position, "relative");
            this.Style.Add(HtmlTextWriterStyle.Left, Unit.Pixel(0).ToString());
            this.Style.Add(HtmlTextWriterStyle.Top, Unit.Pixel(0).ToString());
            this.Style.Add(HtmlTextWriterStyle.ZIndex, "100");
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
        }
        public DateTime SelectedDate
        {
            get
            {
                // The time part is dropped; with nothing selected, Calendar reports
                // DateTime.MinValue.
                return m_Calendar.SelectedDate.Date;
            }
            set
            {
                m_Calendar.SelectedDate = value;
            }
        }
        void m_Calendar_SelectionChanged(object sender, EventArgs e)
        {
            // Fires on every day the user picks; when no handler is attached, the selection
            // changes but nothing is closed.
            if (this.CloseDatePopup != null) CloseDatePopup(this, EventArgs.Empty);
        }
    }
}
