// Stand-in EF6 provider for PostgreSQL (stubs/Ef6Postgres): the provider manifest. It reads the
// store types from the embedded ProviderManifest.xml and maps EDM types to them and back; code-first
// model building asks GetStoreType for every mapped property.
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Ef6Postgres
{
    public sealed class PgProviderManifest : DbXmlEnabledProviderManifest
    {
        public PgProviderManifest(string manifestToken) : base(OpenManifest())
        {
            Token = manifestToken;
        }

        /// <summary>The token the manifest was made for (the server's major version, e.g. "15").</summary>
        public string Token { get; private set; }

        private static XmlReader OpenManifest()
        {
            Assembly asm = typeof(PgProviderManifest).Assembly;
            string name = null;
            foreach (string n in asm.GetManifestResourceNames())
                if (n.EndsWith("ProviderManifest.xml", StringComparison.Ordinal)) name = n;
            if (name == null) throw new ProviderIncompatibleException("Ef6Postgres: embedded ProviderManifest.xml not found");
            Stream stream = asm.GetManifestResourceStream(name);
            return XmlReader.Create(stream);
        }

        /// <summary>Only design-time tools ask for the store schema; returning null lets EF give its
        /// own conceptual schema and refuse the rest.</summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            return null;
        }

        /// <summary>LIKE patterns built by EF from constants and parameters are escaped with a backslash.</summary>
        public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
        {
            escapeCharacter = '\\';
            return true;
        }

        public override string EscapeLikeArgument(string argument)
        {
            if (argument == null) throw new ArgumentNullException(nameof(argument));
            return PgTypes.EscapeLike(argument);
        }

        public override bool SupportsInExpression()
        {
            return true;
        }

        private PrimitiveType Store(string name)
        {
            return StoreTypeNameToStorePrimitiveType[name];
        }

        private static bool TryFacet(TypeUsage type, string facet, out Facet f)
        {
            return type.Facets.TryGetValue(facet, false, out f) && f.Value != null;
        }

        /// <summary>EDM type to store type (used when code-first builds the store model).</summary>
        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            if (edmType == null) throw new ArgumentNullException(nameof(edmType));
            var prim = edmType.EdmType as PrimitiveType;
            if (prim == null) throw new ArgumentException("Ef6Postgres: not a primitive type: " + edmType);
            Facet f;
            switch (prim.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean: return TypeUsage.CreateDefaultTypeUsage(Store("boolean"));
                case PrimitiveTypeKind.Int16: return TypeUsage.CreateDefaultTypeUsage(Store("int2"));
                case PrimitiveTypeKind.Int32: return TypeUsage.CreateDefaultTypeUsage(Store("int4"));
                case PrimitiveTypeKind.Int64: return TypeUsage.CreateDefaultTypeUsage(Store("int8"));
                case PrimitiveTypeKind.Single: return TypeUsage.CreateDefaultTypeUsage(Store("float4"));
                case PrimitiveTypeKind.Double: return TypeUsage.CreateDefaultTypeUsage(Store("float8"));
                case PrimitiveTypeKind.Guid: return TypeUsage.CreateDefaultTypeUsage(Store("uuid"));
                case PrimitiveTypeKind.Decimal:
                    {
                        byte precision = 18, scale = 0;
                        bool hasP = TryFacet(edmType, "Precision", out f) && !f.IsUnbounded;
                        if (hasP) precision = (byte)f.Value;
                        bool hasS = TryFacet(edmType, "Scale", out f) && !f.IsUnbounded;
                        if (hasS) scale = (byte)f.Value;
                        if (!hasP && !hasS) return TypeUsage.CreateDecimalTypeUsage(Store("numeric"), 18, 2);
                        return TypeUsage.CreateDecimalTypeUsage(Store("numeric"), precision, scale);
                    }
                case PrimitiveTypeKind.DateTime:
                    {
                        byte? precision = null;
                        if (TryFacet(edmType, "Precision", out f) && !f.IsUnbounded) precision = (byte)f.Value;
                        return TypeUsage.CreateDateTimeTypeUsage(Store("timestamp"), precision);
                    }
                case PrimitiveTypeKind.Time:
                    {
                        byte? precision = null;
                        if (TryFacet(edmType, "Precision", out f) && !f.IsUnbounded) precision = (byte)f.Value;
                        return TypeUsage.CreateTimeTypeUsage(Store("interval"), precision);
                    }
                case PrimitiveTypeKind.String:
                    {
                        bool fixedLength = TryFacet(edmType, "FixedLength", out f) && (bool)f.Value;
                        int? maxLength = null;
                        if (TryFacet(edmType, "MaxLength", out f) && !f.IsUnbounded) maxLength = (int)f.Value;
                        if (fixedLength) return TypeUsage.CreateStringTypeUsage(Store("bpchar"), true, true, maxLength ?? 1);
                        if (maxLength.HasValue && maxLength.Value <= 10485760) return TypeUsage.CreateStringTypeUsage(Store("varchar"), true, false, maxLength.Value);
                        return TypeUsage.CreateStringTypeUsage(Store("text"), true, false);
                    }
                case PrimitiveTypeKind.Binary:
                    return TypeUsage.CreateBinaryTypeUsage(Store("bytea"), false);
                default:
                    // DateTimeOffset, like every kind not listed above, throws here. The Npgsql
                    // EF6 provider instead maps DateTimeOffset to timestamptz.
                    throw new NotSupportedException("Ef6Postgres: no PostgreSQL store type for EDM type " + prim.PrimitiveTypeKind);
            }
        }

        /// <summary>Store type to EDM type (used when a store model is read).</summary>
        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            if (storeType == null) throw new ArgumentNullException(nameof(storeType));
            string name = storeType.EdmType.Name.ToLowerInvariant();
            PrimitiveType edm;
            if (!StoreTypeNameToEdmPrimitiveType.TryGetValue(name, out edm))
                throw new ArgumentException("Ef6Postgres: unknown store type " + name);
            Facet f;
            switch (name)
            {
                case "text":
                    return TypeUsage.CreateStringTypeUsage(edm, true, false);
                case "varchar":
                case "bpchar":
                    {
                        bool isFixed = name == "bpchar";
                        if (TryFacet(storeType, "MaxLength", out f) && !f.IsUnbounded)
                            return TypeUsage.CreateStringTypeUsage(edm, true, isFixed, (int)f.Value);
                        return TypeUsage.CreateStringTypeUsage(edm, true, isFixed);
                    }
                case "numeric":
                    {
                        Facet p, s;
                        if (TryFacet(storeType, "Precision", out p) && !p.IsUnbounded && TryFacet(storeType, "Scale", out s) && !s.IsUnbounded)
                            return TypeUsage.CreateDecimalTypeUsage(edm, (byte)p.Value, (byte)s.Value);
                        return TypeUsage.CreateDecimalTypeUsage(edm);
                    }
                case "timestamp":
                    {
                        byte? precision = null;
                        if (TryFacet(storeType, "Precision", out f) && !f.IsUnbounded) precision = (byte)f.Value;
                        return TypeUsage.CreateDateTimeTypeUsage(edm, precision);
                    }
                case "interval":
                    {
                        byte? precision = null;
                        if (TryFacet(storeType, "Precision", out f) && !f.IsUnbounded) precision = (byte)f.Value;
                        return TypeUsage.CreateTimeTypeUsage(edm, precision);
                    }
                case "bytea":
                    return TypeUsage.CreateBinaryTypeUsage(edm, false);
                default:
                    return TypeUsage.CreateDefaultTypeUsage(edm);
            }
        }
    }
}
