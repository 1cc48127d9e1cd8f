namespace PortalBuilder.Model
{
    /// <summary>
    /// Control layout orientation
    /// </summary>
    public enum MenuOrientationEnum { Horizontal, Vertical }
}
