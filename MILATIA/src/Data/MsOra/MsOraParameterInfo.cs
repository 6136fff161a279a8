/*
 * Describes Oracle parameters for System.Data.OracleClient. ORADBType and Direction reuse the
 * numbers of OracleType and ParameterDirection, so either side can be cast to the other.
 * MsOraParameterInfo holds one parameter's name, value, provider type, direction and source
 * column.
 */
namespace MILATIA.Data.MsOra {
    /// <summary>
    /// The names of OraOra.ORADBType with the numbers of OracleType, so AddParameter can cast.
    /// </summary>
    public enum ORADBType {
        BFile = System.Data.OracleClient.OracleType.BFile,
        Blob = System.Data.OracleClient.OracleType.Blob,
        Byte = System.Data.OracleClient.OracleType.Byte,
        Char = System.Data.OracleClient.OracleType.Char,
        Clob = System.Data.OracleClient.OracleType.Clob,
        Cursor = System.Data.OracleClient.OracleType.Cursor,
        DateTime = System.Data.OracleClient.OracleType.DateTime,
        /// <summary>
        /// Decimal takes the value of OracleType.Number, so casting it yields Number.
        /// </summary>
        Decimal = System.Data.OracleClient.OracleType.Number,
        Double = System.Data.OracleClient.OracleType.Double,
        Int16 = System.Data.OracleClient.OracleType.Int16,
        Int32 = System.Data.OracleClient.OracleType.Int32,
        IntervalDayToSecond = System.Data.OracleClient.OracleType.IntervalDayToSecond,
        IntervalYearToMonth = System.Data.OracleClient.OracleType.IntervalYearToMonth,
        LongRaw = System.Data.OracleClient.OracleType.LongRaw,
        NChar = System.Data.OracleClient.OracleType.NChar,
        NClob = System.Data.OracleClient.OracleType.NClob,
        NVarChar = System.Data.OracleClient.OracleType.NVarChar,
        Raw = System.Data.OracleClient.OracleType.Raw,
        SByte = System.Data.OracleClient.OracleType.SByte,
        Timestamp = System.Data.OracleClient.OracleType.Timestamp,
        TimestampLocal = System.Data.OracleClient.OracleType.TimestampLocal,
        TimestampWithTZ = System.Data.OracleClient.OracleType.TimestampWithTZ,
        VarChar = System.Data.OracleClient.OracleType.VarChar
    }

    /// <summary>
    /// The numbers match System.Data.ParameterDirection, so casting between the two keeps the
    /// meaning.
    /// </summary>
    public enum Direction {
        /// <summary>
        /// The members are listed out of numeric order, and 4 and 5 are unused, so casting either
        /// of those numbers gives an unnamed value.
        /// </summary>
        Input = 1,
        InputOutput = 3,
        Output = 2,
        ReturnValue = 6
    }

    /// <summary>
    /// Type and Direction hold the provider enums, not ORADBType or Direction above, so filling
    /// them from those takes a cast. A default value has Direction 0, which is no
    /// ParameterDirection member.
    /// </summary>
    public struct MsOraParameterInfo {
        public string Name;
        public object Value;
        public System.Data.OracleClient.OracleType Type;
        public System.Data.ParameterDirection Direction;
        public string SourceColumn;
    }
}
