/*
 * Named layout of a fixed size built from frames, with a background colour and an optional image
 * placed as BackgroundImageLayoutEnum directs. Each frame repeats these background settings for
 * itself.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.Model
{
    public interface IPortalLayout : IBaseModel
    {
        string Name
        {
            get;
            set;
        }

        IPortalLayoutFrameCollection FrameCollection
        {
            get;
            set;
        }

        Size LayoutSize
        {
            get;
            set;
        }


        Color BackgroundColor
        {
            get;
            set;
        }

        string BackgroundImagePath
        {
            get;
            set;
        }

        BackgroundImageLayoutEnum BackImageLayout
        {
            get;
            set;
        }
    }
}
