/*
 * An image sized 16 by 32 pixels that acts as a postback button: during init it passes the event
 * name LoadFile and the prompt "Load file?" to ASPHelper and hooks the returned script function to
 * its click, and on postback it raises LoadFileClick.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using PortalBuilder.ASP;
using PortalBuilder.Base;
using System.Web;

namespace PortalBuilder.ASP
{
    public class LoadFileButton : System.Web.UI.WebControls.Image, IPostBackEventHandler
    {
        public event EventHandler LoadFileClick;
        public LoadFileButton()
        {
            this.ImageUrl = "~/Images/LoadFile.png";
            this.Width = Unit.Pixel(16);
            this.Height = Unit.Pixel(32);
            this.ImageAlign = ImageAlign.NotSet;

            
        }
        
        protected override void OnInit(System.EventArgs e)
        {
            base.OnInit(e);

            string functionName = ASPHelper.RegisterFunctionToPostBackConfirm(this, "LoadFile", "Load file?");
            ASPHelper.RegisterOnClickEvent(this, functionName);
        }


        #region IPostBackEventHandler Members

        /// <summary>
        /// Nothing is raised when there are no subscribers or for any argument other than LoadFile.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            if (this.LoadFileClick!=null)
                if (eventArgument == "LoadFile")
                    LoadFileClick(this, EventArgs.Empty);
        }

        #endregion
    }
}
