namespace PortalBuilder.ASP
{
    using PortalBuilder.Base.Factory;
    /// <summary>
    /// Used to create new instances of the <see cref="ASPXModelCompailer"/> class.
    /// </summary>
    public sealed class oXASPXModelCompailerFactory :
        oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>
    {
    }
}
