using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

using Oracle.DataAccess.Client;

namespace MILATIA.Data.OraOra.V2
{
    /// <summary>
    /// Diese Klasse kapselt den DotNet-Oracle-Managed-Provider-DataReader in vereinheitlichter und gebndelter Form
    /// </summary>
    public class OracleDataReader
    {
        #region ----------------- Attribute: -----------------
        /// <summary>
        /// Ruecksprungmethode fuer das Schliessen dieses DataReader
        /// </summary>
        private NormGenericDelegate<Object> _CloseReaderDelegate;

        /// <summary>
        /// Eindeutiger Identifier fuer diesen DataReader
        /// </summary>
        private Object _Identifier;

        /// <summary>
        /// Interner Oracle-DataReader
        /// </summary>
        private Oracle.DataAccess.Client.OracleDataReader _InternalDataReader;

        /// <summary>
        /// Database-Felder des Internal-DataReader
        /// </summary>
        private Dictionary<String, Int32> _DataReaderFields;
        #endregion --------------------------------------------

        #region ----------------- Constructors: -----------------
        /// <summary>
        /// Instanz des DataReaders
        /// </summary>
        /// <param name="closeReaderDelegate">Ruecksprungmethode fuer das Schliessen dieses DataReader</param>
        /// <param name="identifier">Eindeutiger Identifier fuer diesen DataReader</param>
        /// <param name="internalDataReader">Interner Oracle-DataReader</param>
        internal OracleDataReader(NormGenericDelegate<Object> closeReaderDelegate, Object identifier, Oracle.DataAccess.Client.OracleDataReader internalDataReader)
        {
            // Speichern der Ruecksprungmethode fuer das Schliessen dieses DataReader
            _CloseReaderDelegate = closeReaderDelegate;

            // Speichern des Identifiers
            _Identifier = identifier;

            // Speichern des internen DataReader
            _InternalDataReader = internalDataReader;

            // Database-Felder
            _DataReaderFields = new Dictionary<String, Int32>();

            // Fuellen der Database-Felder mit Namen und Index
            for (int i = 0; i < internalDataReader.FieldCount; i++)
                _DataReaderFields[internalDataReader.GetName(i).ToLower()] = i;
        }
        #endregion --------------------------------------------

        #region ----------------- Properties: -----------------
        /// <summary>
        /// ruft die Anzahl der Spalten in der aktuellen Datenzeile ab. 
        /// </summary>
        public Int32 FieldCount
        {
            // This returns the raw column count of the underlying reader, including columns
            // whose names repeat. After closing, the field map is empty and the value is 0.
            get { return _DataReaderFields.Count == 0 ? 0 : _InternalDataReader.FieldCount; }
        }

        /// <summary>
        /// ruft eine DataTable ab, die das SchemaTable fuer den DataReader enthaelt. 
        /// </summary>
        public DataTable SchemaTable
        {
            // The schema is queried on every access and is not cached.
            get { return _InternalDataReader.GetSchemaTable(); }
        }

        /// <summary>
        /// ruft einen Wert ab, mit dem angegeben wird, ob der DataReader eine oder mehrere Zeilen enthaelt.
        /// </summary>
        public Boolean HasRows
        {
            get { return _InternalDataReader.HasRows; }
        }
        #endregion --------------------------------------------
        
        #region ----------------- Methoden: -----------------
        /// <summary>
        /// ruft den Namen der Spalte mit dem angegebenen Index ausdem aktuellen DataReader-Resultset ab. 
        /// </summary>
        /// <param name="column">Index der Spalte</param>
        /// <returns>Name der Spalte</returns>
        public String GetName(Int32 column)
        {
            // Takes a raw column index and returns the name in its original case, not the
            // lower-cased dictionary key.
            return _InternalDataReader.GetName(column);
        }

        /// <summary>
        /// ruft den .NET Framework-Typ des Objekts an der angegebenen Spalte ab. 
        /// </summary>
        /// <param name="column">Index der Spalte</param>
        /// <returns>Type-Informationen</returns>
        public Type GetFieldType(Int32 column)
        {
            return _InternalDataReader.GetFieldType(column);
        }

        /// <summary>
        /// Name lookups use the lower-cased keys built in the constructor. The name must be passed
        /// in lower case, otherwise a KeyNotFoundException is thrown.
        /// </summary>
        public Type GetFieldType(String column)
        {
            // A name that is not found throws KeyNotFoundException, not the provider's
            // IndexOutOfRangeException.
            return _InternalDataReader.GetFieldType(_DataReaderFields[column]);
        }

        /// <summary>
        /// ruft den Namen des Datenbankbackends der Spalte an der angegebenen Indexposition ab. 
        /// </summary>
        /// <param name="column">Index der Spalte</param>
        /// <returns>Name des Datenbankbackend-Typ</returns>
        public String GetDataTypeName(Int32 column)
        {
            return _InternalDataReader.GetDataTypeName(column);
        }

        /// <summary>
        /// The column name must be lower case, matching the keys built in the constructor.
        /// </summary>
        public String GetDataTypeName(String column)
        {
            return _InternalDataReader.GetDataTypeName(_DataReaderFields[column]);
        }

        /// <summary>
        /// ergibt einen Wert mit dem angegeben wird, ob eine Datenspalte auf Null festgelegt ist. 
        /// </summary>
        /// <param name="column">Index der Spalte</param>
        /// <returns>Flag ob die Spalte NULL ist</returns>
        public Boolean IsDBNull(Int32 column)
        {
            return _InternalDataReader.IsDBNull(column);
        }

        /// <summary>
        /// ergibt einen Wert mit dem angegeben wird, ob eine Datenspalte auf Null festgelegt ist. 
        /// </summary>
        /// <param name="column">Name der Spalte</param>
        /// <returns>Flag ob die Spalte NULL ist</returns>
        public Boolean IsDBNull(String column)
        {
            // Test this before calling a typed getter, because the getters throw on DBNull.
            return _InternalDataReader.IsDBNull(_DataReaderFields[column]);
        }

        /// <summary>
        /// setzt den DataReader auf die naechste Zeile; ist keine weitere vorhanden, wird er geschlossen. 
        /// </summary>
        /// <returns>FALSE wenn der DataReader keine weitren Datenzeilen hat</returns>
        public Boolean Read()
        {
            // Result
            Boolean blnEndOfData = !_InternalDataReader.Read();

            // When no row is left, the reader closes itself through the owner's delegate. With
            // managed connections, that may also close the connection once it was the last reader.
            if (blnEndOfData)
                Close();

            // Result
            return !blnEndOfData;
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als Byte ab. 
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public Byte GetByte(Int32 column)
        {
            return _InternalDataReader.GetByte(column);
        }

        /// <summary>
        /// The name overloads below all share the rule that names are lower case and must exist, or
        /// a KeyNotFoundException is thrown.
        /// </summary>
        public Byte GetByte(String column)
        {
            return _InternalDataReader.GetByte(_DataReaderFields[column]);
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als DateTime-Objekt ab. 
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public DateTime GetDateTime(Int32 column)
        {
            return _InternalDataReader.GetDateTime(column);
        }

        public DateTime GetDateTime(String column)
        {
            return _InternalDataReader.GetDateTime(_DataReaderFields[column]);
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als Dezimalzahl mit Vorzeichen ab. 
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public Decimal GetDecimal(Int32 column)
        {
            return _InternalDataReader.GetDecimal(column);
        }

        public Decimal GetDecimal(String column)
        {
            return _InternalDataReader.GetDecimal(_DataReaderFields[column]);
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als Gleitkommazahl mit doppelter Genauigkeit ab.
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public Double GetDouble(Int32 column)
        {
            return _InternalDataReader.GetDouble(column);
        }

        public Double GetDouble(String column)
        {
            return _InternalDataReader.GetDouble(_DataReaderFields[column]);
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als Gleitkommazahl ab. 
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public Single GetFloat(Int32 column)
        {
            return _InternalDataReader.GetFloat(column);
        }

        public Single GetFloat(String column)
        {
            return _InternalDataReader.GetFloat(_DataReaderFields[column]);
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als 16-Bit-Ganzzahl mit Vorzeichen ab. 
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public Int16 GetInt16(Int32 column)
        {
            return _InternalDataReader.GetInt16(column);
        }

        public Int16 GetInt16(String column)
        {
            return _InternalDataReader.GetInt16(_DataReaderFields[column]);
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als 32-Bit-Ganzzahl mit Vorzeichen ab. 
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public Int32 GetInt32(Int32 column)
        {
            return _InternalDataReader.GetInt32(column);
        }

        public Int32 GetInt32(String column)
        {
            return _InternalDataReader.GetInt32(_DataReaderFields[column]);
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als 64-Bit-Ganzzahl mit Vorzeichen ab. 
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public Int64 GetInt64(Int32 column)
        {
            return _InternalDataReader.GetInt64(column);
        }

        public Int64 GetInt64(String column)
        {
            return _InternalDataReader.GetInt64(_DataReaderFields[column]);
        }

        /// <summary>
        /// The whole LOB is read into memory at once. Calling this on a NULL column throws, so
        /// check IsDBNull first.
        /// </summary>
        public Byte[] GetOracleBlob(Int32 column)
        { 
            // The LOB comes from a live locator and needs an open connection, so read it before
            // Close.
            return _InternalDataReader.GetOracleBlob(column).Value;
        }

        public Byte[] GetOracleBlob(String column)
        {
            return _InternalDataReader.GetOracleBlob(_DataReaderFields[column]).Value;
        }

        /// <summary>
        /// The whole CLOB is read into one string. As with the BLOB getters, check IsDBNull first.
        /// </summary>
        public String GetOracleClob(Int32 column)
        {
            return _InternalDataReader.GetOracleClob(column).Value;
        }

        public String GetOracleClob(String column)
        {
            return _InternalDataReader.GetOracleClob(_DataReaderFields[column]).Value;
        }

        /// <summary>
        /// ruft den Wert der angegebenen Spalte als String-Objekt ab. 
        /// </summary>
        /// <param name="column">Spalten-Index</param>
        /// <returns>Wert der Datenspalte</returns>
        public String GetString(Int32 column)
        {
            return _InternalDataReader.GetString(column);
        }

        public String GetString(String column)
        {
            return _InternalDataReader.GetString(_DataReaderFields[column]);
        }

        /// <summary>
        /// schliesst dieses Element
        /// </summary>
        public void Close()
        {
            // Closing goes through the owner, so the reader is also removed from tracking. Calling
            // CloseInternal directly would leave a stale entry.
            _CloseReaderDelegate(_Identifier);
        }

        /// <summary>
        /// This is only used by OracleDataReaders. It clears the field map, so name lookups fail
        /// after closing.
        /// </summary>
        internal void CloseInternal()
        { 
            _InternalDataReader.Close();
            _InternalDataReader.Dispose();
            _DataReaderFields.Clear();
        }
        #endregion --------------------------------------------
    }
}
