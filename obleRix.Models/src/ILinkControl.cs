/*
 * Static link control with a target string, a link kind from LinkControlTypeEnum, and a flag for
 * opening in a new window.
 */
namespace PortalBuilder.Model
{
    public interface ILinkControl : IStaticControl
    {
        bool OpenInNewWindow
        {
            get;
            set;
        }

        string Target
        {
            get;
            set;
        }

        LinkControlTypeEnum LinkType
        {
            get;
            set;
        }
    }
}
