/*
 * Static control showing the image found at ImagePath.
 */
namespace PortalBuilder.Model
{
    public interface IImage : IStaticControl
    {
        string ImagePath
        {
            get;
            set;
        }
    }
}
