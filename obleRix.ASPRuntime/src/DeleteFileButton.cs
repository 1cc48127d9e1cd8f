/*
 * Image that acts as a delete button. During init it attaches a click script, built by ASPHelper
 * from the "DeleteFile" argument and a confirmation prompt, and on postback RaisePostBackEvent
 * raises DeleteFile only when that argument comes back.
 */
using PortalBuilder.Proxy;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    public class DeleteFileButton : Image,IPostBackEventHandler 
    {
        public event EventHandler DeleteFile;

        public DeleteFileButton()
            : base()
        {
            ImageUrl = "~/Images/Delete.png";
            Width = Unit.Pixel(16);
            Height = Unit.Pixel(32);
            ImageAlign = ImageAlign.NotSet;
        }

        public void Init(EventArgs e)
        {

        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            string ClientScript = ASPHelper.RegisterFunctionToPostBackConfirm(this, "DeleteFile", "Delete file?");
            ASPHelper.RegisterOnClickEvent(this, ClientScript);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            // Checking for subscribers makes a postback with no handler attached do nothing, and
            // any other argument is ignored.
            if (DeleteFile != null && eventArgument == "DeleteFile")
            {
                DeleteFile(this, EventArgs.Empty);
            }
        }
    }
}
