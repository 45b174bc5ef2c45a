// Stand-in (stubs/): the provider factory of a small Entity Framework 4 provider for PostgreSQL.
// No registry serves an EF4 (System.Data.Entity) provider for a database that runs here, so this one
// hands connections to Npgsql and SQL generation to PgProviderServices. Registered in Web.config
// under <system.data><DbProviderFactories> with the invariant name PgEntityProvider.
using System;
using System.Data.Common;
using System.Reflection;
using Npgsql;

namespace PgEntityProvider
{
    public sealed class PgProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly PgProviderFactory Instance = new PgProviderFactory();

        static PgProviderFactory()
        {
            // Mono's System.Data.Entity lacks the XSDs that check CSDL/SSDL/MSL and the provider
            // manifest; EntityFramework 6.4.4 carries the same resources under the same names.
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) => e.Name.StartsWith("System.Data.Resources.")
                ? Assembly.Load("EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")
                : null;
        }

        public override DbConnection CreateConnection()
        {
            return new NpgsqlConnection();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? PgProviderServices.Instance : null;
        }
    }
}
