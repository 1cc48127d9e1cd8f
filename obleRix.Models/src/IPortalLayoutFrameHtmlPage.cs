/*
 * Layout frame that carries both a URL and an HTML page file name.
 */
namespace PortalBuilder.Model
{
    public interface IPortalLayoutFrameHtmlPage : IPortalLayoutFrame
    {
        string URL
        {
            get;
            set;
        }

        string HTMLPageFileName
        {
            get;
            set;
        }
    }
}
