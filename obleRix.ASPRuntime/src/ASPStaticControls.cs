using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Base of the controls that only show something on a page (label, link, image, line) and
    /// take no value.
    /// </summary>
    public class ASPStaticControls : ASPPortalControl, IStaticControl
    {
        public ASPStaticControls()
        {
        }
    }
}
