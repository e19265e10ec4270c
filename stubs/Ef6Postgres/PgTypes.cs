// Stand-in EF6 provider for PostgreSQL (stubs/Ef6Postgres): type helpers shared by the manifest,
// the SQL generator and the command definitions: store type names for casts, Npgsql parameter types,
// SQL literals and identifier quoting.
using System;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Text;
using NpgsqlTypes;

namespace Ef6Postgres
{
    internal static class PgTypes
    {
        /// <summary>Quotes an identifier with double quotes, doubling any quote inside.</summary>
        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>The primitive kind of a type usage, or null when it is not primitive.</summary>
        public static PrimitiveTypeKind? Kind(TypeUsage type)
        {
            if (type == null) return null;
            if (type.EdmType is PrimitiveType p) return p.PrimitiveTypeKind;
            if (type.EdmType is EnumType e) return e.UnderlyingType.PrimitiveTypeKind;
            return null;
        }

        /// <summary>The PostgreSQL type a value of this EDM (or store) type is cast to, so results come back as the CLR type EF expects.</summary>
        public static string CastName(TypeUsage type)
        {
            PrimitiveTypeKind? kind = Kind(type);
            if (kind == null) throw new NotSupportedException("Ef6Postgres: no PostgreSQL type for " + type);
            return CastName(kind.Value);
        }

        public static string CastName(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean: return "boolean";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return "int2";
                case PrimitiveTypeKind.Int32: return "int4";
                case PrimitiveTypeKind.Int64: return "int8";
                case PrimitiveTypeKind.Single: return "float4";
                case PrimitiveTypeKind.Double: return "float8";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.String: return "text";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "interval";
                case PrimitiveTypeKind.Guid: return "uuid";
                case PrimitiveTypeKind.Binary: return "bytea";
                default: throw new NotSupportedException("Ef6Postgres: no PostgreSQL type for " + kind);
            }
        }

        public static NpgsqlDbType DbTypeOf(TypeUsage type)
        {
            PrimitiveTypeKind? kind = Kind(type);
            if (kind == null) throw new NotSupportedException("Ef6Postgres: no parameter type for " + type);
            switch (kind.Value)
            {
                case PrimitiveTypeKind.Boolean: return NpgsqlDbType.Boolean;
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16: return NpgsqlDbType.Smallint;
                case PrimitiveTypeKind.Int32: return NpgsqlDbType.Integer;
                case PrimitiveTypeKind.Int64: return NpgsqlDbType.Bigint;
                case PrimitiveTypeKind.Single: return NpgsqlDbType.Real;
                case PrimitiveTypeKind.Double: return NpgsqlDbType.Double;
                case PrimitiveTypeKind.Decimal: return NpgsqlDbType.Numeric;
                case PrimitiveTypeKind.String: return NpgsqlDbType.Text;
                case PrimitiveTypeKind.DateTime: return NpgsqlDbType.Timestamp;
                case PrimitiveTypeKind.DateTimeOffset: return NpgsqlDbType.TimestampTz;
                case PrimitiveTypeKind.Time: return NpgsqlDbType.Interval;
                case PrimitiveTypeKind.Guid: return NpgsqlDbType.Uuid;
                case PrimitiveTypeKind.Binary: return NpgsqlDbType.Bytea;
                default: throw new NotSupportedException("Ef6Postgres: no parameter type for " + kind);
            }
        }

        /// <summary>Values Npgsql cannot write for the chosen type are converted (byte to short, enums to their number).</summary>
        public static object ParameterValue(object value, NpgsqlDbType type)
        {
            if (value == null) return DBNull.Value;
            if (value is Enum) value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
            if (type == NpgsqlDbType.Smallint && (value is byte || value is sbyte)) return Convert.ToInt16(value, CultureInfo.InvariantCulture);
            return value;
        }

        /// <summary>A SQL literal for a constant, cast to the PostgreSQL type of its EDM type.</summary>
        public static string Literal(object value, TypeUsage type)
        {
            PrimitiveTypeKind kind = Kind(type) ?? throw new NotSupportedException("Ef6Postgres: constant of type " + type);
            if (value == null || value is DBNull) return "CAST(NULL AS " + CastName(kind) + ")";
            if (value is Enum) value = Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType()), CultureInfo.InvariantCulture);
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (kind)
            {
                case PrimitiveTypeKind.Boolean:
                    return (bool)value ? "TRUE" : "FALSE";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16:
                case PrimitiveTypeKind.Int32:
                case PrimitiveTypeKind.Int64:
                    return "CAST(" + Convert.ToInt64(value, inv).ToString(inv) + " AS " + CastName(kind) + ")";
                case PrimitiveTypeKind.Decimal:
                    return "CAST(" + Convert.ToDecimal(value, inv).ToString(inv) + " AS numeric)";
                case PrimitiveTypeKind.Double:
                case PrimitiveTypeKind.Single:
                    {
                        double d = Convert.ToDouble(value, inv);
                        string text = double.IsNaN(d) ? "'NaN'" : double.IsPositiveInfinity(d) ? "'Infinity'" : double.IsNegativeInfinity(d) ? "'-Infinity'" : d.ToString("R", inv);
                        return "CAST(" + text + " AS " + CastName(kind) + ")";
                    }
                case PrimitiveTypeKind.String:
                    return StringLiteral(Convert.ToString(value, inv));
                case PrimitiveTypeKind.DateTime:
                    return "TIMESTAMP '" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.ffffff", inv) + "'";
                case PrimitiveTypeKind.DateTimeOffset:
                    return "TIMESTAMPTZ '" + ((DateTimeOffset)value).ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", inv) + "'";
                case PrimitiveTypeKind.Time:
                    return "INTERVAL '" + ((TimeSpan)value).TotalMilliseconds.ToString("R", inv) + " milliseconds'";
                case PrimitiveTypeKind.Guid:
                    return "CAST('" + ((Guid)value).ToString("D") + "' AS uuid)";
                case PrimitiveTypeKind.Binary:
                    {
                        var sb = new StringBuilder("decode('");
                        foreach (byte b in (byte[])value) sb.Append(b.ToString("x2", inv));
                        return sb.Append("', 'hex')").ToString();
                    }
                default:
                    throw new NotSupportedException("Ef6Postgres: constant of type " + kind);
            }
        }

        /// <summary>A standard-conforming string literal ('' for a quote; backslashes are plain characters).</summary>
        public static string StringLiteral(string s)
        {
            return "'" + s.Replace("'", "''") + "'";
        }

        /// <summary>Escapes LIKE wildcards and the escape character itself with a backslash.</summary>
        public static string EscapeLike(string s)
        {
            var sb = new StringBuilder(s.Length + 4);
            foreach (char c in s)
            {
                if (c == '\\' || c == '%' || c == '_') sb.Append('\\');
                sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
