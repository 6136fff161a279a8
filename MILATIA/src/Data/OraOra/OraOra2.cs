using System;
using System.Data;
using Oracle.DataAccess.Client;

namespace MILATIA.Data.OraOra {
   /// <summary>
   /// Filled by GetAllParameterInfo as a snapshot of one command parameter; changing it does not
   /// change the parameter.
   /// </summary>
   [Obsolete("Bitte MILATIA.Data.OraOra.V2.OraOraParameterInfo benutzen", true)]
   public struct OraOraParameterInfo {
      public String Name;
      public Object Value;
      public OracleDbType Type;
      public System.Data.ParameterDirection Direction;
      public String SourceColumn;
   }

   [Obsolete("Wird in MILATIA.Data.OraOra.V2 nicht mehr benötigt", true)]
   public enum ORADBType {
      BFile = 101,
      Blob = 102,
      Byte = 103,
      Char = 104,
      Clob = 105,
      Cursor = 121,
      DateTime = 106,
      Decimal = 107,
      Double = 108,
      Int16 = 111,
      Int32 = 112,
      IntervalDayToSecond = 114,
      IntervalYearToMonth = 115,
      LongRaw = 110,
      NChar = 117,
      NClob = 116,
      NVarChar = 119,
      Raw = 120,
      SByte = 122,
      Timestamp = 123,
      TimestampLocal = 124,
      TimestampWithTZ = 125,
      VarChar = 126
   }

   /// <summary>
   /// Values are taken straight from ParameterDirection so the class can convert them with a plain
   /// cast.
   /// </summary>
   [Obsolete("Wird in MILATIA.Data.OraOra.V2 nicht mehr benötigt", true)]
   public enum Direction {
      /// <summary>
      /// An input parameter.
      /// </summary>
      Input = ParameterDirection.Input,

      /// <summary>
      /// An input parameter that can also return a value back to the calling program unit.
      /// </summary>
      InputOutput = ParameterDirection.InputOutput,

      /// <summary>
      /// An output parameter.
      /// </summary>
      Output = ParameterDirection.Output,

      /// <summary>
      /// Do not use.  Use Output instead.
      /// </summary>
      ReturnValue = ParameterDirection.ReturnValue
   }
}
