/*
 * Sub-region of an information frame with its own size and position, the kind of information it
 * shows as a SubFrameInfoType, and the font and text colour used for it.
 */
using System.Drawing;

namespace PortalBuilder.Model
{
    public interface IPortalLayoutSubFrameInfo : IBaseModel
    {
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

        SubFrameInfoType InfoType
        {
            get;
            set;
        }

        Font InfoFont
        {
            get;
            set;
        }

        Color ForeColor
        {
            get;
            set;
        }

      
    }
}
