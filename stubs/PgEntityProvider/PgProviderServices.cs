// Stand-in (stubs/): the DbProviderServices and provider manifest of the small Entity Framework 4
// provider for PostgreSQL (see PgProviderFactory). Commands are NpgsqlCommands whose SQL PgSqlGenerator writes.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Xml;
using Npgsql;

namespace PgEntityProvider
{
    internal sealed class PgProviderServices : DbProviderServices
    {
        internal static readonly PgProviderServices Instance = new PgProviderServices();

        /// <summary>
        /// Ignores the connection and gives one fixed token, which EF then hands back to
        /// GetDbProviderManifest.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "PostgreSQL";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new PgProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            foreach (KeyValuePair<string, TypeUsage> parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new NpgsqlParameter { ParameterName = parameter.Key, DbType = DbTypeOf(parameter.Value) });
            }
            command.CommandText = new PgSqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }

        internal static DbType DbTypeOf(TypeUsage type)
        {
            // PrimitiveTypeKind and DbType share the names of every primitive kind
            return (DbType)Enum.Parse(typeof(DbType), ((PrimitiveType)type.EdmType).PrimitiveTypeKind.ToString());
        }
    }

    internal sealed class PgProviderManifest : DbXmlEnabledProviderManifest
    {
        internal PgProviderManifest()
            : base(XmlReader.Create(typeof(PgProviderManifest).Assembly.GetManifestResourceStream("PgEntityProvider.ProviderManifest.xml")))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            PrimitiveType edmType = PrimitiveType.GetEdmPrimitiveType(kind);
            return kind == PrimitiveTypeKind.String
                ? TypeUsage.CreateStringTypeUsage(edmType, true, false)
                : TypeUsage.CreateDefaultTypeUsage(edmType);
        }

        /// <summary>
        /// Throws where a DbProviderManifest should map an EDM type to a store type, so any EF step
        /// needing that mapping fails here.
        /// </summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            throw new NotSupportedException("GetStoreType");
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException(informationType);
        }
    }
}
