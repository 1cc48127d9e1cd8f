/*
 * Two position kinds whose lowercase names match the CSS position keywords absolute and relative.
 */
namespace PortalBuilder.ASP
{
	public enum PositionTypeEnum
	{
		absolute,
		relative,
	}
}
