/*
 * Image that acts as a "new file" button in the same way as the delete button: a confirming click
 * script built by ASPHelper posts back with "NewFile", and RaisePostBackEvent raises NewFile only
 * for that argument and only when handlers are attached.
 */
using PortalBuilder.Proxy;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    public class NewFileButton : Image, IPostBackEventHandler
    {

        public event EventHandler NewFile;

        public NewFileButton()
            : base()
        {
            ImageUrl = "~/Images/NewFile.png";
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

            // EnsureID gives the control an ID before the postback script is built for it.
            EnsureID();
            string ClientScript = ASPHelper.RegisterFunctionToPostBackConfirm(this, "NewFile", "New file?");
            ASPHelper.RegisterOnClickEvent(this, ClientScript);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (NewFile != null && eventArgument == "NewFile")
            {
                NewFile(this, EventArgs.Empty);
            }
        }
    }
}
