using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Oracle.DataAccess.Client;

namespace MILATIA.Data.OraOra {
   /// <summary>
   /// Marked obsolete with error set, so any caller that still names this class fails to compile;
   /// the members below stay only for binary compatibility.
   /// </summary>
   [Obsolete("Bitte MILATIA.Data.OraOra.V2.ORADB benutzen", true)]
   public class ORADB {
      /// <summary>
      /// One connection, one command and one adapter are shared by every call, so parameters,
      /// command text and command type carry over from one call to the next unless they are reset.
      /// </summary>
      protected OracleConnection DB_Connection;
      protected OracleCommand DB_Command = new OracleCommand();
      protected OracleDataAdapter DB_Adapter = new OracleDataAdapter();
      /// <summary>
      /// Slot index is the reader number callers pass in; each slot holds at most one open reader,
      /// and ReaderFields at the same index holds that reader's column map.
      /// </summary>
      protected OracleDataReader[] DB_Reader;
      /// <summary>
      /// Maps a lower-cased column name to its ordinal for the reader in the same slot, filled when
      /// the reader is opened and cleared when it is closed.
      /// </summary>
      protected Dictionary<string, int>[] ReaderFields;
      protected OracleConnectionStringBuilder DB_ConnectionBuilder = new OracleConnectionStringBuilder();
      protected OracleTransaction DB_Transaction;
      /// <summary>
      /// When true, every call opens the connection itself and closes it again unless a reader is
      /// still open; when false, the caller owns Open and Close.
      /// </summary>
      protected bool _ManageConnection;

      #region Konstruktoren
      /// <summary>
      /// anzReader fixes how many reader slots exist; a reader number outside 0 to anzReader-1
      /// throws IndexOutOfRangeException later.
      /// </summary>
      public ORADB(int anzReader, string connectStr, bool manageConnection) {
         DB_Connection = new OracleConnection(connectStr);
         DB_Command.Connection = DB_Connection;
         DB_Reader = new OracleDataReader[anzReader];
         this.ReaderFields = new Dictionary<string, int>[anzReader];
         _ManageConnection = manageConnection;
         for (int i = 0; i < anzReader; i++) {
            ReaderFields[i] = new Dictionary<string, int>();
         }
      }

      /// <summary>
      /// Initialisiert eine eigene Instanz.
      /// Die Verbindung muss von aussen geöffnet und geschlossen werden.
      /// </summary>
      /// <param name="anzReader">Anzahl der parallel aktiven Reader</param>
      /// <param name="connectStr">Connection String</param>
      public ORADB(int anzReader, string connectStr) : this(anzReader, connectStr, false) { }

      /// <summary>
      /// Initialisiert eine eigene Instanz mit einem parallel aktivem Reader.
      /// </summary>
      /// <param name="connectStr"></param>
      public ORADB(string connectStr) : this(1, connectStr) { }


      /// <summary>
      /// Leaves the connection string empty and _ManageConnection false, so SetConnectionString or
      /// ConnectionString must be set and the connection opened by the caller before any query.
      /// </summary>
      public ORADB() {
         DB_Connection = new OracleConnection();
         DB_Command.Connection = DB_Connection;
         DB_Reader = new OracleDataReader[1];
         ReaderFields = new Dictionary<string, int>[1];
         ReaderFields[0] = new Dictionary<string, int>();
      }
      #endregion

      #region Settings

      public void SetConnectionString(string connectStr) {
         DB_Connection.ConnectionString = connectStr;
      }

      /// <summary>
      /// Der Connection-String für die DB
      /// </summary>
      public string ConnectionString {
         get {
            return DB_Connection.ConnectionString;
         }
         set {
            DB_Connection.ConnectionString = value;
         }
      }

      /// <summary>
      /// Die Connection mit der Datenbank
      /// </summary>
      public OracleConnection Connection {
         get {
            return DB_Connection;
         }
         set {
            // The shared command is moved to the new connection as well.
            DB_Connection = value;
            DB_Command.Connection = value;
         }
      }

      /// <summary>
      /// Der Connections-builder für das Connection String
      /// </summary>
      public OracleConnectionStringBuilder ConnectionBuilder {
         get {
            return DB_ConnectionBuilder;
         }
         set {
            // This builder is stored only and is never applied to the connection string.
            DB_ConnectionBuilder = value;
         }
      }

      public bool ManageConnection {
         get { return _ManageConnection; }
         set { _ManageConnection = value; }
      }

      /// <summary>
      /// Gibt den zuletzt ausgeführten SQL-Befehl zurück
      /// </summary>
      public string CommandText {
         get {
            return DB_Command.CommandText;
         }
      }

      #endregion
      #region Returning DataTables and DataSets
      /// <summary>
      /// Gibt die Datatable von einer Prozedure zurück
      /// Hierzu ist eine gültige Verbindung erforderlich.
      /// </summary>
      /// <param name="proc">Prozeduren-Name</param>
      /// <param name="refCur">RefCursor-Name</param>
      /// <param name="tableName">Tabellen-Name, kann als Queue benutzt werden</param>
      /// <returns></returns>
      public DataTable GetDataTable_WithProc(string proc, string refCur, string tableName) {
         DataTable table = new DataTable(tableName);
         // The ref cursor output parameter must be added before Fill so the adapter can read rows
         // from it; it is removed again afterwards so the next call starts without it.
         AddParameter(refCur, ORADBType.Cursor, Direction.Output);
         DB_Command.CommandType = CommandType.StoredProcedure;
         DB_Command.CommandText = proc;
         DB_Adapter.SelectCommand = DB_Command;
         try {
            if (_ManageConnection) {
               OpenDB();            
            }
            // If Fill throws, the connection is still closed and the cursor parameter removed, so
            // the next call starts clean.
            DB_Adapter.Fill(table);
         } finally {
            if (_ManageConnection) {
               CloseDB();
            }
            RemoveParameter(refCur);
         }
         return table;
      }

      /// <summary>
      /// Gibt die Datatable von einem SQL-Statement zurück
      /// Hierzu ist eine gültige Verbindung erforderlich.
      /// </summary>
      /// <param name="sql">SQL-Statement</param>
      /// <returns></returns>
      public DataTable GetDataTable_WithSQL(string sql, string tableName) {
         DataTable table = new DataTable(tableName);
         DB_Command.CommandType = CommandType.Text;
         DB_Command.CommandText = sql;
         DB_Adapter.SelectCommand = DB_Command;
         if (_ManageConnection) {
            OpenDB();
         }
         DB_Adapter.Fill(table);
         if (_ManageConnection) {
            CloseDB();
         }
         return table;
      }

      /// <summary>
      /// Gibt das DataSet von einer Prozedure zurück
      /// Hierzu ist eine gültige Verbindung erforderlich.
      /// </summary>
      /// <param name="proc">Prozeduren-Name</param>
      /// <param name="refCur">RefCursor-Name</param>
      /// <param name="tableName">Tabellen-Name, kann als Queue benutzt werden</param>
      /// <returns></returns>
      public DataSet GetDataSet_WithProc(string proc, string refCur, string tableName) {
         DataSet set = new DataSet();
         AddParameter(refCur, ORADBType.Cursor, Direction.Output);
         DB_Command.CommandType = CommandType.StoredProcedure;
         DB_Command.CommandText = proc;
         DB_Adapter.SelectCommand = DB_Command;
         if (_ManageConnection) {
            OpenDB();            
         }
         try {
            DB_Adapter.Fill(set);
         } finally {
            if (_ManageConnection) {
               CloseDB();
            }
            RemoveParameter(refCur);
         }
         // Fill names the first table "Table"; only that first table is renamed, and a result
         // without tables throws here.
         set.Tables[0].TableName = tableName;
         return set;
      }

      /// <summary>
      /// Gibt das DataSet von einem SQL-Statement zurück
      /// Hierzu ist eine gültige Verbindung erforderlich.
      /// </summary>
      /// <param name="sql">SQL-Statement</param>
      /// <returns></returns>
      public DataSet GetDataSet_WithSQL(string sql, string tableName) {
         DataSet set = new DataSet();
         DB_Command.CommandType = CommandType.Text;
         DB_Command.CommandText = sql;
         DB_Adapter.SelectCommand = DB_Command;
         if (_ManageConnection) {
            OpenDB();
         }
         DB_Adapter.Fill(set);
         if (_ManageConnection) {
            CloseDB();
         }
         set.Tables[0].TableName = tableName;
         return set;
      }
      #endregion


      #region Updatemethods
      public void Update_WithProc(string proc, DataTable table) {
         DB_Command.CommandType = CommandType.StoredProcedure;
         DB_Command.CommandText = proc;
         // The adapter uses this command for every modified row, so its parameters must be bound
         // to columns through SourceColumn for each row to get its own values.
         DB_Adapter.UpdateCommand = DB_Command;
         DB_Adapter.InsertCommand = null;
         if (_ManageConnection) {
            OpenDB();
         }         
         DB_Adapter.Update(table);
         if (_ManageConnection) {
            CloseDB();
         }
      }

      public void Update_WithSQL(string sql, DataTable table) {
         DB_Command.CommandType = CommandType.Text;
         DB_Command.CommandText = sql;
         DB_Adapter.UpdateCommand = DB_Command;
         DB_Adapter.InsertCommand = null;
         if (_ManageConnection) {
            OpenDB();
         }
         DB_Adapter.Update(table);
         if (_ManageConnection) {
            CloseDB();
         }
      }

      public void Insert_WithSql(string sql, DataTable table) {
         DB_Command.CommandType = CommandType.Text;
         DB_Command.CommandText = sql;
         // Update sends only rows in Added state to the insert command; modified rows find no
         // UpdateCommand and throw, as the one shared command holds the insert SQL.
         DB_Adapter.InsertCommand = DB_Command;
         DB_Adapter.UpdateCommand = null;
         if (_ManageConnection) {
            OpenDB();
         }
         DB_Adapter.Update(table);
         if (_ManageConnection) {
            CloseDB();
         }
      }
      #endregion

      #region Reader
      /// <summary>
      /// Führt ein reines SQL (SELECT-Anweisung) aus und belegt einen angegebenen DB_Reader
      /// </summary>
      /// <param name="reader">Nummer des DB-Reader, den man benutzen will</param>
      /// <param name="sql">SQL-Statement</param>
      public void ExecuteReader(int reader, string sql) {
         DB_Command.CommandType = CommandType.Text;
         DB_Command.CommandText = sql;
         if (_ManageConnection) {
            OpenDB();            
         }
         // The connection is left open here on purpose, because the reader needs it until
         // CloseReader or the end of ReadReader.
         DB_Reader[reader] = DB_Command.ExecuteReader();
         // The previous reader in this slot is not closed here; it is only replaced, so it must
         // have been closed before reusing the slot.
         ReaderFields[reader].Clear();
         for (int p = 0; p < DB_Reader[reader].FieldCount; p++) {
            // Names are stored lower-case so IsReaderValue_DBNull can match column names
            // regardless of case; if two columns share a name, the later ordinal wins.
            ReaderFields[reader][DB_Reader[reader].GetName(p).ToLower()] = p;
         }
      }

      /// <summary>
      /// Schaltet den Reader auf den nächsten Datensatz weiter
      /// Am Ende der Sequenz wird der Reader geschlossen!
      /// </summary>
      /// <param name="reader">Nummer des Readers</param>
      /// <returns></returns>
      public bool ReadReader(int reader) {
         bool endOfSequenz = false;
         // Once Read returns false the reader is closed at once, so after the last row the slot
         // can no longer be read from.
         endOfSequenz = !DB_Reader[reader].Read();
         if (endOfSequenz) {
            CloseReader(reader);
         }
         return !endOfSequenz;
      }

      /// <summary>
      /// Gibt einen Wert nach Spaltenname im Reader zurück
      /// </summary>
      /// <param name="reader">Nummer des Readers</param>
      /// <param name="name">Spaltenname</param>
      /// <returns></returns>
      public Object GetReaderValue(int reader, string name) {
         Object obj = DB_Reader[reader][name];
         if (obj != DBNull.Value) {
            return obj;
         }
         // DBNull is turned into an empty string, so callers cannot tell a database NULL from an
         // empty text, and numeric columns come back as a string in that case.
         return "";
      }

      /// <summary>
      /// Gibt einen Wert nach Spaltennummer im Reader zurück
      /// </summary>
      /// <param name="reader">Nummer des Readers</param>
      /// <param name="column">Spaltennummer</param>
      /// <returns></returns>
      public Object GetReaderValue(int reader, int column) {
         Object obj = DB_Reader[reader][column];
         if (obj != DBNull.Value) {
            return obj;
         }
         return "";
      }

      public string GetReaderValue_String(int reader, int column) {
         return DB_Reader[reader].GetString(column);
      }

      public byte GetReaderValue_Byte(int reader, int column) {
         // Reads a 32-bit value and narrows it; in the default unchecked context a value such as
         // 300 becomes 44 without an error.
         return (byte)DB_Reader[reader].GetInt32(column);
      }

      public UInt16 GetReaderValue_UInt16(int reader, int column) {
         return (UInt16)DB_Reader[reader].GetInt32(column);
      }

      public UInt32 GetReaderValue_UInt32(int reader, int column) {
         // A negative stored value such as -1 turns into 4294967295 through the unchecked cast.
         return (UInt32)DB_Reader[reader].GetInt32(column);
      }

      public UInt64 GetReaderValue_UInt64(int reader, int column) {
         return (UInt64)DB_Reader[reader].GetInt64(column);
      }

      public byte[] GetReaderValue_Lob(int reader, int column) {
         // Throws on a NULL column; check IsReaderValue_DBNull first.
         Oracle.DataAccess.Types.OracleBlob b = DB_Reader[reader].GetOracleBlob(column);
         Byte[] Arr = new Byte[b.Length];
         // The blob length is cast to int, so this read only covers blobs up to int.MaxValue
         // bytes.
         b.Read(Arr, 0, (int)b.Length);
         return Arr;
      }

      public bool IsReaderValue_DBNull(int reader, int column) {
         return DB_Reader[reader].IsDBNull(column);
      }

      public bool IsReaderValue_DBNull(int reader, string column) {
         // Throws KeyNotFoundException if the name is not a column of the open reader, since the
         // map only holds names found when the reader was opened.
         return DB_Reader[reader].IsDBNull(ReaderFields[reader][column.ToLower()]);
      }

      /// <summary>
      /// Schliesst einen Reader
      /// Nachdem ein Reader geschlossen wurde, steht er nicht mehr zur Verfügung,
      /// jedoch können aus dem DB_Reader Tabelle <see cref="DB_Reader"/>
      /// schon gelesene Daten benutzt werden, solange noch nicht ein anderer Reader die
      /// Reader-Tabellen-Stelle einnimmt.
      /// </summary>
      /// <param name="reader">ReaderNummer</param>
      /// <seealso cref="DB_Reader"/>
      public void CloseReader(int reader) {
         if (DB_Reader[reader] != null) {
            DB_Reader[reader].Close();
         }
         // Clearing the map means name lookups fail for this slot after the close, even though the
         // reader object stays in the array.
         ReaderFields[reader].Clear();
         if (_ManageConnection) {
            // CloseDB keeps the connection open while any other slot still has an open reader.
            CloseDB();
         }
      }
      #endregion
      #region Parameters
      /// <summary>
      /// Gibt die Parameter-Informationen als Hashtable zurück
      /// </summary>
      /// <returns>HashTable</returns>
      public Hashtable GetAllParameterInfo() {
         Hashtable tab = new Hashtable();
         // A struct value reused in the loop; each assignment into the Hashtable boxes a separate
         // copy, so entries do not share state.
         OraOraParameterInfo val;
         foreach (OracleParameter param in DB_Command.Parameters) {
            val.Name = param.ParameterName;
            val.SourceColumn = param.SourceColumn;
            val.Direction = param.Direction;
            val.Type = param.OracleDbType;
            val.Value = param.Value;
            // Keyed by parameter name, so a duplicate name overwrites the earlier entry.
            tab[val.Name] = val;
         }
         return tab;
      }

      /// <summary>
      /// Fügt dem Parameterbaum einen Parameter ohne Wertbelegung hinzu.
      /// </summary>
      /// <param name="name">Der Name des Parameters</param>
      /// <param name="dbType">Der Oracle-Typ</param>
      /// <param name="direction">Die Übergaberichtung</param>
      public void AddParameter(string name, ORADBType dbType, Direction direction) {
         OracleParameter param = DB_Command.Parameters.Add(name, (OracleDbType)dbType);
         param.Direction = (ParameterDirection)direction;
      }

      /// <summary>
      /// Fügt dem Parameterbaum einen Parameter mit fester Länge ohne Wertbelegung hinzu.
      /// </summary>
      /// <param name="name">Der Name des Parameters</param>
      /// <param name="size">Länge des Parameters</param>
      /// <param name="dbType">Der Oracle-Typ</param>
      /// <param name="direction">Die Übergaberichtung</param>
      public void AddParameter(string name, int size, ORADBType dbType, Direction direction) {
         OracleParameter param = DB_Command.Parameters.Add(name, (OracleDbType)dbType, size);
         param.Direction = (ParameterDirection)direction;
      }

      /// <summary>
      /// Fügt dem Parameterbaum einen Parameter mit Wertbelegung hinzu.
      /// </summary>
      /// <param name="name">Der Name des Parameters</param>
      /// <param name="dbType">Der Oracle-Typ</param>
      /// <param name="wert">Der Wert</param>
      /// <param name="direction">Die Übergaberichtung</param>
      public void AddParameter(string name, ORADBType dbType, Object wert, Direction direction) {
         OracleParameter param = DB_Command.Parameters.Add(name, (OracleDbType)dbType);
         // An empty string is sent as DBNull, in line with Oracle treating empty VARCHAR2 as NULL;
         // other empty values such as an empty array are passed unchanged.
         if (wert == null || (wert.GetType() == typeof(string) && wert.ToString().Length == 0)) {
            param.Value = DBNull.Value;
         } else {
            param.Value = wert;
         }
         param.Direction = (ParameterDirection)direction;
      }

      /// <summary>
      /// Fügt dem Parameterbaum einen Parameter mit fester Länge mit Wertbelegung hinzu.
      /// </summary>
      /// <param name="name">Der Name des Parameters</param>
      /// <param name="size">Länge des Parameters</param>
      /// <param name="dbType">Der Oracle-Typ</param>
      /// <param name="wert">Der Wert</param>
      /// <param name="direction">Die Übergaberichtung</param>
      public void AddParameter(string name, int size, ORADBType dbType, Object wert, Direction direction) {
         OracleParameter param = DB_Command.Parameters.Add(name, (OracleDbType)dbType, size);
         if (wert == null || (wert.GetType() == typeof(string) && wert.ToString().Length == 0)) {
            param.Value = DBNull.Value;
         } else {
            param.Value = wert;
         }
         param.Direction = (ParameterDirection)direction;
      }

      /// <summary>
      /// Fügt dem Parameterbaum einen Parameter mit fester Länge ohne Wertbelegung hinzu.
      /// </summary>
      /// <param name="name">Der Name des Parameters</param>
      /// <param name="size">Länge des Parameters</param>
      /// <param name="dbType">Der Oracle-Typ</param>
      /// <param name="sourceColumn">Spaltenname</param>
      public void AddParameter(string name, int size, ORADBType dbType, string sourceColumn) {
         DB_Command.Parameters.Add(name, (OracleDbType)dbType, size, sourceColumn);
      }

      /// <summary>
      /// Fügt dem Parameterbaum einen Parameter ohne Wertbelegung hinzu.
      /// </summary>
      /// <param name="name">Der Name des Parameters</param>
      /// <param name="dbType">Der Oracle-Typ</param>
      /// <param name="sourceColumn">Spaltenname</param>
      public void AddParameter(string name, ORADBType dbType, string sourceColumn) {
         OracleParameter param = DB_Command.Parameters.Add(name, (OracleDbType)dbType);
         param.SourceColumn = sourceColumn;
      }


      /// <summary>
      /// Fügt eine Gruppe von Parametern den Parametern hinzu.
      /// </summary>
      /// <param name="parameter"></param>
      [Obsolete("Wurde durch AddParameters ersetzt")]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public void AddParamaters(OracleParameterCollection parameter) {
         AddParameters(parameter);
      }

      public void AddParameters(OracleParameterCollection parameter) {
         // AllParameter belongs to the type of that name from this namespace, not to the ODP.NET
         // collection class.
         DB_Command.Parameters.AddRange(parameter.AllParameter);
      }

      /// <summary>
      /// Ändert den Wert eines bestehenden Parameters
      /// </summary>
      /// <param name="name">Name des Parameters</param>
      /// <param name="wert">neuer Wert</param>
      public void ChangeParameter(string name, Object wert) {
         // Same rule as AddParameter: null and empty strings become DBNull. Throws if no parameter
         // of that name exists.
         if (wert == null || (wert.GetType() == typeof(string) && wert.ToString().Length == 0)) {
            DB_Command.Parameters[name].Value = DBNull.Value;
         } else {
            DB_Command.Parameters[name].Value = wert;
         }
      }

      /// <summary>
      /// Gibt den Wert eines Parameters zurück
      /// </summary>
      /// <param name="name">Name des Parameters</param>
      /// <returns></returns>
      public Object GetParameter(string name) {
         return DB_Command.Parameters[name].Value;
      }

      /// <summary>
      /// Gibt den Wert eines Lob-Parameters zurück.
      /// Das Lob wird dabei in ein Byte-Array umgewandelt.
      /// </summary>
      /// <param name="name">Name des Parameters</param>
      /// <returns></returns>
      public byte[] GetParameter_Lob(string name) {
         // For output LOB parameters, DBNull means the procedure returned NULL, and null is
         // returned instead of an empty array.
         if (DB_Command.Parameters[name].Value == DBNull.Value) {
            return null;
         }
         // Only a BLOB value can be cast here; a CLOB parameter would throw InvalidCastException.
         Oracle.DataAccess.Types.OracleBlob b = (Oracle.DataAccess.Types.OracleBlob)DB_Command.Parameters[name].Value;
         Byte[] Arr = new Byte[b.Length];
         b.Read(Arr, 0, (int)b.Length);
         return Arr;
      }

      /// <summary>
      /// Löscht einen Parameter aus der Parameterliste
      /// </summary>
      /// <param name="name">Name des Parameters</param>
      public void RemoveParameter(string name) {
         DB_Command.Parameters.RemoveAt(name);
      }

      /// <summary>
      /// Löscht alle Parameter aus der Parameterliste und setzt die Array-Bindung zurück
      /// </summary>
      public void RemoveAllParameters() {
         DB_Command.Parameters.Clear();
         // ArrayBindCount is reset with the parameters because a leftover array count would make
         // the next command expect array values.
         DB_Command.ArrayBindCount = 0;
      }
      #endregion

      #region Execute Commands
      /// <summary>
      /// Führt ein SQL (ExecuteScalar) aus und gibt den ersten Wert der ersten Datenzeile zurück
      /// </summary>
      /// <param name="sql">SQL-Statement</param>
      /// <returns></returns>
      public Object ExecuteScalar(string sql) {
         DB_Command.CommandType = CommandType.Text;
         DB_Command.CommandText = sql;
         if (_ManageConnection) {
            OpenDB();
         }
         // Returns null when there are no rows and DBNull when the first value is NULL.
         Object obj = DB_Command.ExecuteScalar();
         if (_ManageConnection) {
            CloseDB();
         }
         return obj;
      }

      /// <summary>
      /// Führt ein reines SQL (Insert, Update, Delete) aus
      /// </summary>
      /// <param name="sql">SQL-Statement</param>
      /// <returns></returns>
      public int ExecuteNonQuery(string sql) {
         DB_Command.CommandType = CommandType.Text;
         DB_Command.CommandText = sql;
         if (_ManageConnection) {
            OpenDB();
         }
         int anzahl = DB_Command.ExecuteNonQuery();
         if (_ManageConnection) {
            CloseDB();
         }
         return anzahl;
      }

      /// <summary>
      /// Fuehrt eine Prozedur aus, die einen Reader hat
      /// Falling cursor ist null dann keine Reader-Prozedur
      /// </summary>
      /// <param name="reader">Reader-Nummer</param>
      /// <param name="proc">Prozedur- oder Funktionsname</param>
      /// <param name="curName">Name des Cursors als Ausgabeparameter</param>
      public void ExecuteStoredProc(int reader, string proc, string curName) {
         DB_Command.CommandType = CommandType.StoredProcedure;
         DB_Command.CommandText = proc;
         if (curName != null) {
            // The cursor parameter is appended last, so with position binding the procedure's
            // cursor argument must come after all parameters added earlier.
            AddParameter(curName, ORADBType.Cursor, Direction.Output);
            if (_ManageConnection) {
               OpenDB();
            }
            try {
               DB_Reader[reader] = DB_Command.ExecuteReader();
            } finally {
               // Removed right after ExecuteReader; the reader stays usable because the cursor has
               // already been opened.
               RemoveParameter(curName);
            }
            ReaderFields[reader].Clear();
            for (int p = 0; p < DB_Reader[reader].FieldCount; p++) {
               ReaderFields[reader][DB_Reader[reader].GetName(p).ToLower()] = p;
            }
         } else {
            if (_ManageConnection) {
               OpenDB();
            }
            DB_Command.ExecuteNonQuery();
            // LOB output values are read from the open connection, so it stays open until the
            // caller has fetched them with GetParameter_Lob and closes it.
            if (_ManageConnection && !ParamL_HasLob()) {
               CloseDB();
            }
         }
      }

      /// <summary>
      /// Fuehrt eine Prozedur aus, die nicht unbedingt einen Reader hat
      /// </summary>
      /// <param name="proc">Prozedur- oder Funktionsname</param>
      public void ExecuteStoredProc(string proc) {
         ExecuteStoredProc(0, proc, null);
      }

      /// <summary>
      /// CLOB counts as well as BLOB, although GetParameter_Lob can only read BLOB values.
      /// </summary>
      private bool ParamL_HasLob() {
         bool rueck = false;
         foreach (OracleParameter param in DB_Command.Parameters) {
            if (param.OracleDbType == OracleDbType.Blob || param.OracleDbType == OracleDbType.Clob) {
               rueck = true;
            }
         }
         return rueck;
      }

      /// <summary>
      /// Holt einen  nach Spaltenname im Reader zurück
      /// (alias für GetReaderValue(int reader, string name))
      /// </summary>
      /// <param name="cursor">Nummer des Readers (Cursors)</param>
      /// <param name="param">Spaltenname</param>
      /// <returns></returns>
      public Object GetStoredProcValue(int cursor, string param) {
         return GetReaderValue(cursor, param);
      }

      /// <summary>
      /// Schliesst einen Reader (Cursor)
      /// (alias für CloseReader(int cursor)
      /// </summary>
      /// <param name="cursor">Nummer des Readers (Cursors)</param>
      public void CloseStoredProc(int cursor) {
         CloseReader(cursor);
      }

      /// <summary>
      /// Schaltet den Reader auf den nächsten Datensatz weiter.
      /// Am Ende der Sequenz wird der Reader geschlossen!
      /// (alias für ReadReader(int reader)
      /// </summary>
      /// <param name="cursor">Nummer des Readers</param>
      /// <returns></returns>
      public bool ReadStorecProc(int cursor) {
         return ReadReader(cursor);
      }
      #endregion
      /// <summary>
      /// Prüft, ob die Verbindung besteht
      /// </summary>
      /// <returns>ist verbunden?</returns>
      public bool IsConnected {
         get {
            // Any state other than Closed, for example Connecting or Broken, counts as connected.
            if (DB_Connection.State != ConnectionState.Closed) {
               return true;
            }
            return false;
         }
      }

      /// <summary>
      /// Schliesst alle Reader und somit die DB-Verbindung
      /// </summary>
      public void CloseAllReader() {
         // Only closes the readers; the slots keep their old objects and ReaderFields maps are not
         // cleared.
         for (short l = 0; l < DB_Reader.Length; l++) {
            if (DB_Reader[l] != null && !DB_Reader[l].IsClosed) {
               DB_Reader[l].Close();
            }
         }
         if (_ManageConnection) {
            CloseDB();
         }
      }

      /// <summary>
      /// Öffnet die DB-Connection
      /// </summary>
      public void OpenDB() {
         // Opening an already open connection would throw, so the state check makes repeated calls
         // harmless.
         if (DB_Connection.State == ConnectionState.Closed) {
            DB_Connection.Open();
         }
      }

      /// <summary>
      /// Schliesst die DB-Connection
      /// </summary>
      public void CloseDB() {
         bool open = false;
         // The open-reader check only runs in managed mode; with _ManageConnection false this
         // closes the connection even if readers are still open.
         if (_ManageConnection && DB_Connection.State != ConnectionState.Closed) {
            for (short l = 0; l < DB_Reader.Length; l++) {
               if (DB_Reader[l] != null && !DB_Reader[l].IsClosed) {
                  open = true;
               }
            }
         }
         if (!open && !(_ManageConnection && DB_Transaction != null)) {
            DB_Connection.Close();
         }
      }

      /// <summary>
      /// Attribut Felder-Anzahl des Readers
      /// </summary>
      /// <param name="reader">Nummer des Readers (stelligkeit der entsprechenden Materialisierung)</param>
      /// <returns>Anzahl Felder</returns>
      public int GetReaderFieldCount(int reader) {
         return DB_Reader[reader].FieldCount;
      }

      /// <summary>
      /// Gibt ein DataTable-Objekt zurück mit den Schema-Informationen
      /// </summary>
      /// <param name="reader">Reader-Nummer, zu der Informationen abgefragt werden</param>
      /// <returns></returns>
      public DataTable GetSchemaTable(int reader) {
         return DB_Reader[reader].GetSchemaTable();
      }

      /// <summary>
      /// Attribut Bezeichung des Readers
      /// </summary>
      /// <param name="reader">Nummer des Readers (stelligkeit der entsprechenden Materialisierung)</param>
      /// <param name="column">Nummer Attributes (Feldes)</param>
      /// <returns>Bezeichnung des Attributes</returns>
      public string GetReaderFieldName(int reader, int column) {
         return DB_Reader[reader].GetName(column);
      }

      /// <summary>
      /// Attribut Typ des Readers
      /// </summary>
      /// <param name="reader">Nummer des Readers (stelligkeit der entsprechenden Materialisierung)</param>
      /// <param name="column">Nummer des Attributes (Feldes)</param>
      /// <returns>Typ des Attributes</returns>
      public string GetReaderFieldType(int reader, int column) {
         return DB_Reader[reader].GetDataTypeName(column);
      }

      /// <summary>
      /// Setzt die Anzahl maximal gleichzeitig aktiiver Reader
      /// </summary>
      /// <param name="anzReader">Anzahl gleichzeitig aktiiver Reader</param>
      public void Set_AnzReader(int anzReader) {
         // Replaces both arrays without closing readers that are still open in the old slots.
         DB_Reader = new OracleDataReader[anzReader];
         ReaderFields = new Dictionary<string, int>[anzReader];
         for (int i = 0; i < anzReader; i++) {
            ReaderFields[i] = new Dictionary<string, int>();
         }
      }

      /// <summary>
      /// Besitzt der Reader Inhalte?
      /// </summary>
      /// <param name="reader">Nummer des zu testenden Readers</param>
      /// <returns></returns>
      public bool HasReaderRows(int reader) {
         return DB_Reader[reader].HasRows;
      }

      /// <summary>
      /// Gibt oder setzt die Anzahl der Operationen in einem "für alle"-Array-Befehl
      /// </summary>
      public int ArrayBindCount {
         get {
            return DB_Command.ArrayBindCount;
         }
         set {
            DB_Command.ArrayBindCount = value;
         }
      }

      #region Transactions
      public void BeginTransaction() {
         // The transaction is not assigned to DB_Command; ODP.NET runs commands on the
         // connection's active transaction, so commands issued after this become part of it.
         DB_Transaction = DB_Connection.BeginTransaction();
      }

      public void CommitTransaction() {
         if (DB_Transaction != null) {
            // A second Commit or Rollback without a new BeginTransaction does nothing, because the
            // field is cleared here.
            DB_Transaction.Commit();
            DB_Transaction = null;
         }
      }

      public void RollbackTransaction() {
         if (DB_Transaction != null) {
            DB_Transaction.Rollback();
            DB_Transaction = null;
         }
      }
      #endregion
   }
}
