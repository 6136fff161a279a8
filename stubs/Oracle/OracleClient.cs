// Stand-in for System.Data.OracleClient, whose framework assembly needs Oracle's native client and
// can't run here: the members that 002's MsOra layer calls, handed on to PostgreSQL by Bridge.cs.
// OracleType keeps the framework's numbers. Output parameters come back as .NET values, Blob and
// Clob as OracleLob; a reader's LOB is bytea, or text read as UTF-16 bytes as Oracle's CLOB is.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using NpgsqlTypes;
using Oracle.Bridge;

namespace System.Data.OracleClient
{
    public enum OracleType
    {
        BFile = 1, Blob = 2, Char = 3, Clob = 4, Cursor = 5, DateTime = 6, IntervalDayToSecond = 7,
        IntervalYearToMonth = 8, LongRaw = 9, NChar = 11, NClob = 12, Number = 13, NVarChar = 14,
        Raw = 15, Timestamp = 18, TimestampLocal = 19, TimestampWithTZ = 20, VarChar = 22, Byte = 23,
        SByte = 26, Int16 = 27, Int32 = 28, Double = 30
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
        public OracleLob GetOracleLob(int column)
        {
            return new OracleLob(GetValue(column));
        }
    }

    /// <summary>A BLOB or CLOB, read from memory.</summary>
    public sealed class OracleLob : MemoryStream
    {
        internal OracleLob(object value) : base(value as byte[] ?? Encoding.Unicode.GetBytes((string)value), false)
        {
        }
    }

    public sealed class OracleParameter : BridgeParameter
    {
        public OracleParameter(string name, OracleType type)
        {
            ParameterName = name;
            OracleType = type;
        }

        public OracleParameter(string name, OracleType type, int size) : this(name, type)
        {
            Size = size;
        }

        public OracleParameter(string name, OracleType type, int size, string sourceColumn) : this(name, type, size)
        {
            SourceColumn = sourceColumn;
        }

        public OracleType OracleType { get; set; }

        internal override bool IsCursor
        {
            get { return OracleType == OracleType.Cursor; }
        }

        internal override NpgsqlDbType PgType
        {
            get
            {
                switch (OracleType)
                {
                    case OracleType.BFile: case OracleType.Blob: case OracleType.LongRaw: case OracleType.Raw:
                        return NpgsqlDbType.Bytea;
                    case OracleType.Byte: case OracleType.SByte: case OracleType.Int16:
                        return NpgsqlDbType.Smallint;
                    case OracleType.Int32:
                        return NpgsqlDbType.Integer;
                    case OracleType.Number:
                        return NpgsqlDbType.Numeric;
                    case OracleType.Double:
                        return NpgsqlDbType.Double;
                    case OracleType.DateTime: case OracleType.Timestamp: case OracleType.TimestampLocal: case OracleType.TimestampWithTZ:
                        return NpgsqlDbType.Timestamp;
                    case OracleType.IntervalDayToSecond: case OracleType.IntervalYearToMonth:
                        return NpgsqlDbType.Interval;
                    case OracleType.Cursor:
                        return NpgsqlDbType.Refcursor;
                    default:
                        return NpgsqlDbType.Text;
                }
            }
        }

        internal override object FromPg(object value)
        {
            if ((OracleType == OracleType.Blob || OracleType == OracleType.Clob) && !(value is DBNull))
                return new OracleLob(value);
            return value;
        }
    }

    public sealed class OracleParameterCollection : BridgeParameterCollection<OracleParameter, OracleType>
    {
        internal override OracleParameter Create(string name, OracleType type)
        {
            return new OracleParameter(name, type);
        }
    }
}
