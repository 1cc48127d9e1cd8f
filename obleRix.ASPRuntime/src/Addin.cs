[assembly: PortalBuilder.ASP.Addin]

namespace PortalBuilder.ASP
{
    using System;
    using PortalBuilder.Base.Factory;

    /// <summary>
    /// Registers this assembly's page compilers with the compiler factory, each under the model
    /// type its builder names, when the web application loads its add-ins.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : PortalBuilder.Base.AddinAttribute
    {
        public Addin()
            : base()
        { }

        public override void BildItems()
        {
            base.BildItems();
            foreach (Type type in this.GetType().Assembly.GetTypes())
                if (!type.IsAbstract && typeof(ASPXModelCompailerBuider).IsAssignableFrom(type))
                    oXFactory<ASPXModelCompailer, ASPXModelCompailerBuider>.Factory.AddBuilder((ASPXModelCompailerBuider)Activator.CreateInstance(type), true);
        }
    }
}
