/*
 * One named region of a layout, placed by FramePosition and sized by FrameSize, with its own
 * background colour, image and image placement; the HTML page, information and menu frames extend
 * it.
 */
using System.Drawing;

namespace PortalBuilder.Model
{
    public interface IPortalLayoutFrame : IBaseModel
    {
       string Name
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
        Size FrameSize
        {
            get;
            set;
        }
        Point FramePosition
        {
            get;
            set;
        }
    }
}
