using PortalBuilder.Model;

namespace obleRix.SQLExternalDataGroupProvider
{
    /// <summary>
    /// Builds the SQL Server external data group provider, under its provider type.
    /// </summary>
    public class SQLDGProviderBuilder : ExternalDataGroupProviderBuilder
    {
        public override IExternalDataGroupProvider Build()
        {
            return new SQLDGProvider();
        }

        public override IExternalDataGroupProvider Build(object[] constructorValues)
        {
            return Build();
        }

        public override string Type
        {
            get { return new SQLDGProvider().ProviderType; }
        }
    }
}
