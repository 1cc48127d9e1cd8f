/*
 * Ways a layout or frame places its background image: not at all, centred, or tiled.
 */
namespace PortalBuilder.Model
{
    public enum BackgroundImageLayoutEnum
    {
        None,
        Center,
        Tile
    }
}
