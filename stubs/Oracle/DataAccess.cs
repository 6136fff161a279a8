// Stand-in for ODP.NET (Oracle.DataAccess.Client and Oracle.DataAccess.Types), which needs Oracle's
// native client and can't be had here: the members that 002's OraOra and OraOra.V2 layers call,
// handed on to PostgreSQL by Bridge.cs. OracleDbType keeps ODP's numbers. Output parameters come
// back as ODP hands them out: numbers as OracleDecimal, dates as OracleDate, text as OracleString,
// Blob as OracleBlob (bytea) and Clob as OracleClob (text).
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using NpgsqlTypes;
using Oracle.Bridge;
using Oracle.DataAccess.Types;

namespace Oracle.DataAccess.Client
{
    public enum OracleDbType
    {
        BFile = 101, Blob = 102, Byte = 103, Char = 104, Clob = 105, Date = 106, Decimal = 107,
        Double = 108, Long = 109, LongRaw = 110, Int16 = 111, Int32 = 112, Int64 = 113,
        IntervalDS = 114, IntervalYM = 115, NClob = 116, NChar = 117, NVarchar2 = 119, Raw = 120,
        RefCursor = 121, Single = 122, TimeStamp = 123, TimeStampLTZ = 124, TimeStampTZ = 125,
        Varchar2 = 126
    }

    public sealed class OracleConnection : BridgeConnection<OracleTransaction>
    {
        public OracleConnection()
        {
        }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }
    }

    public sealed class OracleTransaction : BridgeTransaction
    {
    }

    public sealed class OracleConnectionStringBuilder : DbConnectionStringBuilder
    {
    }

    public sealed class OracleCommand : BridgeCommand<OracleParameterCollection, OracleDataReader>
    {
    }

    public sealed class OracleDataAdapter : BridgeDataAdapter
    {
    }

    public sealed class OracleDataReader : BridgeDataReader
    {
        public OracleBlob GetOracleBlob(int column)
        {
            return new OracleBlob((byte[])GetValue(column));
        }

        public OracleClob GetOracleClob(int column)
        {
            return new OracleClob(GetString(column));
        }
    }

    public sealed class OracleParameter : BridgeParameter
    {
        public OracleParameter(string name, OracleDbType type)
        {
            ParameterName = name;
            OracleDbType = type;
        }

        public OracleParameter(string name, OracleDbType type, int size) : this(name, type)
        {
            Size = size;
        }

        public OracleParameter(string name, OracleDbType type, int size, string sourceColumn) : this(name, type, size)
        {
            SourceColumn = sourceColumn;
        }

        public OracleParameter(string name, OracleDbType type, ParameterDirection direction) : this(name, type)
        {
            Direction = direction;
        }

        public OracleDbType OracleDbType { get; set; }

        internal override bool IsCursor
        {
            get { return OracleDbType == OracleDbType.RefCursor; }
        }

        internal override NpgsqlDbType PgType
        {
            get
            {
                switch (OracleDbType)
                {
                    case OracleDbType.BFile: case OracleDbType.Blob: case OracleDbType.LongRaw: case OracleDbType.Raw:
                        return NpgsqlDbType.Bytea;
                    case OracleDbType.Byte: case OracleDbType.Int16:
                        return NpgsqlDbType.Smallint;
                    case OracleDbType.Int32:
                        return NpgsqlDbType.Integer;
                    case OracleDbType.Int64:
                        return NpgsqlDbType.Bigint;
                    case OracleDbType.Decimal:
                        return NpgsqlDbType.Numeric;
                    case OracleDbType.Double:
                        return NpgsqlDbType.Double;
                    case OracleDbType.Single:
                        return NpgsqlDbType.Real;
                    case OracleDbType.Date: case OracleDbType.TimeStamp: case OracleDbType.TimeStampLTZ: case OracleDbType.TimeStampTZ:
                        return NpgsqlDbType.Timestamp;
                    case OracleDbType.IntervalDS: case OracleDbType.IntervalYM:
                        return NpgsqlDbType.Interval;
                    case OracleDbType.RefCursor:
                        return NpgsqlDbType.Refcursor;
                    default:
                        return NpgsqlDbType.Text;
                }
            }
        }

        internal override object FromPg(object value)
        {
            if (value == null || value is DBNull)
                return value;
            switch (PgType)
            {
                case NpgsqlDbType.Bytea:
                    return new OracleBlob((byte[])value);
                case NpgsqlDbType.Text:
                    if (OracleDbType == OracleDbType.Clob || OracleDbType == OracleDbType.NClob)
                        return new OracleClob((string)value);
                    return new OracleString((string)value);
                case NpgsqlDbType.Timestamp:
                    return new OracleDate((DateTime)value);
                case NpgsqlDbType.Interval:
                    return value;
                default:
                    return new OracleDecimal(Convert.ToDecimal(value));
            }
        }
    }

    public sealed class OracleParameterCollection : BridgeParameterCollection<OracleParameter, OracleDbType>
    {
        internal override OracleParameter Create(string name, OracleDbType type)
        {
            return new OracleParameter(name, type);
        }

        public OracleParameter Add(string name, OracleDbType type, ParameterDirection direction)
        {
            return Add(new OracleParameter(name, type, direction));
        }
    }
}

namespace Oracle.DataAccess.Types
{
    /// <summary>A BLOB, read from memory.</summary>
    public sealed class OracleBlob : MemoryStream
    {
        internal OracleBlob(byte[] value) : base(value, false)
        {
        }

        public byte[] Value
        {
            get { return ToArray(); }
        }
    }

    public sealed class OracleClob
    {
        internal OracleClob(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public struct OracleDecimal
    {
        internal OracleDecimal(decimal value)
        {
            Value = value;
        }

        public decimal Value { get; }

        public byte ToByte() { return decimal.ToByte(Value); }
        public double ToDouble() { return decimal.ToDouble(Value); }
        public short ToInt16() { return decimal.ToInt16(Value); }
        public int ToInt32() { return decimal.ToInt32(Value); }
        public long ToInt64() { return decimal.ToInt64(Value); }
    }

    public struct OracleDate
    {
        internal OracleDate(DateTime value)
        {
            Value = value;
        }

        public DateTime Value { get; }
    }

    public struct OracleString
    {
        internal OracleString(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
