/*
 * Layout frame divided into information sub-frames held in SubFrames.
 */
namespace PortalBuilder.Model
{
    public interface IPortalLayoutFrameInformation : IPortalLayoutFrame
    {
       IPortalLayoutSubFrameInfoCollection SubFrames
        {
            get;
            set;
        }
    }
}
