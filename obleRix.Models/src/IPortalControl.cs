/*
 * Common contract for every control placed on a portal page, mixing ASP.NET types such as Unit,
 * CssStyleCollection and BorderStyle with System.Drawing Color and Font. It carries size,
 * position, text, visibility, enabled state, colours, font, border and a string ID, and it raises
 * OnClick. ParentPage links back to the page, and because IPortalPage itself extends this
 * contract, pages carry ParentPage too.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

namespace PortalBuilder.Model
{
    public interface IPortalControl : IBaseModel
    {
        Unit Width
        {
            get;
            set;
        }
        Unit Height
        {
            get;
            set;
        }
        int X
        {
            get;
            set;
        }
        int Y
        {
            get;
            set;
        }
        string Text
        {
            get;
            set;
        }
        bool Visible
        {
            get;
            set;
        }
        bool Enabled
        {
            get;
            set;
        }

        CssStyleCollection ControlStyle
        {
            get;
            set;
        }

        event EventHandler OnClick;

        Color BackColor
        {
            get;
            set;
        }

        Color ForeColor
        {
            get;
            set;
        }

        Font TextFont
        {
            get;
            set;
        }

        /// <summary>
        /// Resolves to System.Web.UI.WebControls.BorderStyle, the only imported namespace here that
        /// defines that name.
        /// </summary>
        BorderStyle BorderStyle
        {
            get;
            set;
        }

        Unit BorderWidth
        {
            get;
            set;
        }

        Color BorderColor
        {
            get;
            set;
        }

        string STR_ID
        {
            get;
            set;
        }

        /// <summary>
        /// 获得控件所在的页面
        /// </summary>
        IPortalPage ParentPage
        {
            get;
            set;
        }
    }
}
