/*
 * ORADB runs Oracle queries, stored procedures and adapter updates through one shared
 * OracleCommand on one connection, and keeps an array of reader slots picked by index. Callers
 * stack parameters on that command, then call an execute or fill method, which sets its text and
 * type. Parameters stay on the command until removed; only the temporary output cursor parameters
 * are removed automatically. Reader slots are filled by ExecuteReader or ExecuteStoredProc, which
 * also build a lowercase column-name map, and are read with ReadReader. With ManageConnection set,
 * each operation opens the connection, and CloseDB leaves it open while any reader slot or
 * transaction is still active.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;

using PORTAL.UTILS;
using IConvertible = PORTAL.UTILS.IConvertible;

namespace MILATIA.Data.MsOra
{
	public class ORADB
	{
		protected OracleConnection DB_Connection;
		/// <summary>
		/// Every operation reuses this one command, so parameters added for one call are still
		/// attached to the next until RemoveParameter or RemoveAllParameters.
		/// </summary>
		protected OracleCommand DB_Command = new OracleCommand();
		protected OracleDataAdapter DB_Adapter = new OracleDataAdapter();
		/// <summary>
		/// The "reader" or "cursor" argument of the methods below indexes this array; an index
		/// outside it throws IndexOutOfRangeException.
		/// </summary>
		protected OracleDataReader[] DB_Reader;
		/// <summary>
		/// One map per slot, from lowercased column name to ordinal, rebuilt on each execute and
		/// emptied by CloseReader; name-based getters that go through it throw KeyNotFoundException
		/// for unknown columns.
		/// </summary>
		protected Dictionary<string, int>[] _ReaderFields;
		public Dictionary<string, int>[] ReaderFields { get => _ReaderFields; set => _ReaderFields = value; }
		/// <summary>
		/// Non-null only between BeginTransaction and CommitTransaction or RollbackTransaction;
		/// CloseDB checks it before closing.
		/// </summary>
		protected OracleTransaction DB_Transaction;
		/// <summary>
		/// Nothing in this class reads the builder to set DB_Connection's connection string, so
		/// ConnectionString must be set on its own.
		/// </summary>
		protected OracleConnectionStringBuilder DB_ConnectionBuilder = new OracleConnectionStringBuilder();
		protected bool _ManageConnection;

		/// <summary>
		/// Creates anzReader slots, each with an empty field map; with 0 every reader call fails on
		/// the index, and a negative count throws OverflowException.
		/// </summary>
		public ORADB(int anzReader, string connectStr, bool manageConnection)
		{
			DB_Connection = new OracleConnection(connectStr);
			DB_Command.Connection = DB_Connection;
			DB_Reader = new OracleDataReader[anzReader];
			_ReaderFields = new Dictionary<string, int>[anzReader];
			_ManageConnection = manageConnection;
			for (int c = 0; c < anzReader; c++)
			{
				_ReaderFields[c] = new Dictionary<string, int>();
			}
		}

		public ORADB(int anzReader, string connectStr)
			: this(anzReader, connectStr, false)
		{
		}

		public ORADB(string connectStr)
			: this(1, connectStr)
		{
		}

		/// <summary>
		/// One reader slot, ManageConnection left false and no connection string until
		/// SetConnectionString or ConnectionString is used.
		/// </summary>
		public ORADB()
		{
			DB_Connection = new OracleConnection();
			DB_Command.Connection = DB_Connection;
			DB_Reader = new OracleDataReader[1];
			_ReaderFields = new Dictionary<string, int>[1];
			_ReaderFields[0] = new Dictionary<string, int>();
		}

		public void SetConnectionString(string connectStr)
		{
			DB_Connection.ConnectionString = connectStr;
		}

		public string ConnectionString
		{
			get { return DB_Connection.ConnectionString; }
			set { DB_Connection.ConnectionString = value; }
		}

		/// <summary>
		/// The setter also moves the command, and so the adapter that uses it, onto the new
		/// connection.
		/// </summary>
		public OracleConnection Connection
		{
			get { return DB_Connection; }
			set { DB_Connection = value; DB_Command.Connection = value; }
		}

		public OracleConnectionStringBuilder ConnectionBuilder
		{
			get { return DB_ConnectionBuilder; }
			set { DB_ConnectionBuilder = value; }
		}

		public bool ManageConnection
		{
			get { return _ManageConnection; }
			set { _ManageConnection = value; }
		}

		public System.Data.OracleClient.OracleParameterCollection GetOraParams { get { return DB_Command.Parameters; } }


		/// <summary>
		/// Appends an output cursor parameter named refCur to whatever parameters the caller
		/// already added, and removes it in finally, so the command's list is the same after the
		/// call even when Fill throws.
		/// </summary>
		public DataTable GetDataTable_WithProc(string proc, string refCur, string tableName)
		{
			DataTable t = new DataTable(tableName);
            AddParameter(refCur, ORADBType.Cursor, Direction.Output);

			DB_Command.CommandType = CommandType.StoredProcedure;
			DB_Command.CommandText = proc;
			DB_Adapter.SelectCommand = DB_Command;
			if (_ManageConnection)
				OpenDB();
			try
			{
				DB_Adapter.Fill(t);
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				if (_ManageConnection)
					CloseDB();

				RemoveParameter(refCur);
			}

			return t;
		}

		public DataTable GetDataTable_WithSQL(string sql, string tableName)
		{
			DataTable t = new DataTable(tableName);
			DB_Command.CommandType = CommandType.Text;
			DB_Command.CommandText = sql;
			DB_Adapter.SelectCommand = DB_Command;

			if (_ManageConnection)
				OpenDB();
			DB_Adapter.Fill(t);
			if (_ManageConnection)
				CloseDB();

			return t;
		}

		/// <summary>
		/// Only the first result table is renamed to tableName; if the fill produced no table,
		/// Tables[0] throws.
		/// </summary>
		public DataSet GetDataSet_WithProc(string proc, string refCur, string tableName)
		{
			DataSet s = new DataSet();
			AddParameter(refCur, ORADBType.Cursor, Direction.Output);

			DB_Command.CommandType = CommandType.StoredProcedure;
			DB_Command.CommandText = proc;
			DB_Adapter.SelectCommand = DB_Command;
			if (_ManageConnection)
				OpenDB();
			try
			{
				DB_Adapter.Fill(s);
			}
			finally
			{
				if (_ManageConnection)
					CloseDB();

				RemoveParameter(refCur);
			}
			s.Tables[0].TableName = tableName;

			return s;
		}

		public DataSet GetDataSet_WithSQL(string sql, string tableName)
		{
			DataSet s = new DataSet();
			DB_Command.CommandType = CommandType.Text;
			DB_Command.CommandText = sql;
			DB_Adapter.SelectCommand = DB_Command;
			if (_ManageConnection)
				OpenDB();
			DB_Adapter.Fill(s);
			if (_ManageConnection)
				CloseDB();
			s.Tables[0].TableName = tableName;

			return s;
		}

		/// <summary>
		/// Update sends rows in the Modified state through the procedure; each row's values reach
		/// it through parameters bound with the sourceColumn overloads of AddParameter. Added rows
		/// find no InsertCommand and make Update throw.
		/// </summary>
		public void Update_WithProc(string proc, DataTable table)
		{
			DB_Command.CommandType = CommandType.StoredProcedure;
			DB_Command.CommandText = proc;
			DB_Adapter.UpdateCommand = DB_Command;
			DB_Adapter.InsertCommand = null;
			if (_ManageConnection)
				OpenDB();
			DB_Adapter.Update(table);
			if (_ManageConnection)
				CloseDB();
		}

		public void Update_WithSQL(string sql, DataTable table)
		{
			DB_Command.CommandType = CommandType.Text;
			DB_Command.CommandText = sql;
			DB_Adapter.UpdateCommand = DB_Command;
			DB_Adapter.InsertCommand = null;
			if (_ManageConnection)
				OpenDB();
			DB_Adapter.Update(table);
			if (_ManageConnection)
				CloseDB();
		}

		/// <summary>
		/// Counterpart of Update_WithSQL for rows in the Added state.
		/// </summary>
		public void Insert_WithSql(string sql, DataTable table)
		{
			DB_Command.CommandType = CommandType.Text;
			DB_Command.CommandText = sql;
			DB_Adapter.InsertCommand = DB_Command;
			DB_Adapter.UpdateCommand = null;
			if (_ManageConnection)
				OpenDB();
			// Update sends only rows in the Added state, through InsertCommand. Modified or
			// deleted rows find no command and throw; UpdateCommand is cleared above, as the one
			// shared command now holds the insert SQL.
			DB_Adapter.Update(table);
			if (_ManageConnection)
				CloseDB();
		}

		/// <summary>
		/// The connection stays open after this returns; it is released by ReadReader reaching the
		/// end or by CloseReader. Example: columns ID and Name give the map {"id":0,"name":1};
		/// names equal apart from case keep the last ordinal.
		/// </summary>
		public void ExecuteReader(int reader, string sql)
		{
			DB_Command.CommandType = CommandType.Text;
			DB_Command.CommandText = sql;
			if (_ManageConnection)
				OpenDB();
			DB_Reader[reader] = DB_Command.ExecuteReader();
			_ReaderFields[reader].Clear();
			for (int c = 0; c < DB_Reader[reader].FieldCount; c++)
			{
				_ReaderFields[reader][DB_Reader[reader].GetName(c).ToLower()] = c;
			}
		}

		/// <summary>
		/// Typical loop is while (ReadReader(0)). At the end it closes the slot, and under
		/// ManageConnection possibly the connection, so calling it again afterwards fails on the
		/// closed reader.
		/// </summary>
		public bool ReadReader(int reader)
		{
			bool endOfSequenz = !DB_Reader[reader].Read();
			if (endOfSequenz)
			{
				CloseReader(reader);
			}
			return !endOfSequenz;
		}

		/// <summary>
		/// True only for columns of the result last opened in that slot.
		/// </summary>
		public bool ExistsReaderField(int reader, string columnName)
		{
			return _ReaderFields[reader].ContainsKey(columnName.ToLower());
		}

		#region "Get Values"

		/// <summary>
		/// Looks up by the reader's own indexer, not the field map; DBNull becomes "", so a null
		/// numeric column comes back as a string.
		/// </summary>
		public object GetReaderValue(int reader, string name)
		{
			object retVal = DB_Reader[reader][name];

			if (retVal != DBNull.Value)
				return retVal;
			else return "";
		}

		public object GetReaderValue(int reader, int column)
		{
			object retVal = DB_Reader[reader].GetValue(column);

			if (retVal != DBNull.Value)
				return retVal;
			else return "";
		}


		public string GetReaderValue_String(int reader, int column)
		{
			if (!DB_Reader[reader].IsDBNull(column))
				return DB_Reader[reader].GetString(column);
			else return "";
		}

		public string GetReaderValue_String(int reader, string name)
		{
			int column = _ReaderFields[reader][name.ToLower()];
			if (!DB_Reader[reader].IsDBNull(column))
				return DB_Reader[reader].GetString(column);
			else return "";
		}

		/// <summary>
		/// The converter is skipped for columns whose Oracle type name starts with "N" (NVARCHAR2,
		/// NCHAR and so on), which are passed through unchanged; VARCHAR2 values are converted.
		/// </summary>
		public string GetReaderValue_String(int reader, int column, IConvertible converter)
		{
			if (!DB_Reader[reader].IsDBNull(column))
				if (converter != null && !DB_Reader[reader].GetDataTypeName(column).StartsWith("N"))
					return converter.Convert(DB_Reader[reader].GetString(column));
				else return DB_Reader[reader].GetString(column);
			else return "";
		}

		public string GetReaderValue_String(int reader, string name, IConvertible converter)
		{
			int column = _ReaderFields[reader][name.ToLower()];
			if (!DB_Reader[reader].IsDBNull(column))
				if (converter != null && !DB_Reader[reader].GetDataTypeName(column).StartsWith("N"))
					return converter.Convert(DB_Reader[reader].GetString(column));
				else
					return DB_Reader[reader].GetString(column);
			else return "";
		}

		/// <summary>
		/// No DBNull check, and the Int32 is narrowed in the default unchecked context: 300 becomes
		/// 44, and for UInt16 -1 becomes 65535.
		/// </summary>
		public byte GetReaderValue_Byte(int reader, int column)
		{
			return (byte)DB_Reader[reader].GetInt32(column);
		}

		public UInt16 GetReaderValue_UInt16(int reader, int column)
		{
			return (UInt16)DB_Reader[reader].GetInt32(column);
		}
		public UInt32 GetReaderValue_UInt32(int reader, int column)
		{
			return (UInt32)DB_Reader[reader].GetInt32(column);
		}
		public UInt64 GetReaderValue_UInt64(int reader, int column)
		{
			return (UInt64)DB_Reader[reader].GetInt64(column);
		}

		/// <summary>
		/// Reads the whole LOB into one array sized by its Length.
		/// </summary>
		public byte[] GetReaderValue_Lob(int reader, int column)
		{
			OracleLob l = DB_Reader[reader].GetOracleLob(column);
			byte[] retBytes = new byte[l.Length];
			l.Read(retBytes, 0, (int)l.Length);
			return retBytes;
		}

		/// <summary>
		/// Same as the string-name overload, but returns defaultValue instead of "" for DBNull.
		/// </summary>
		public object GetReaderValue(int reader, string name, object defaultValue)
		{
		    object retVal = DB_Reader[reader][name];
		    if (retVal != DBNull.Value)
		        return retVal;
		    else return defaultValue;
		}

		public object GetReaderValue(int reader, int column, object defaultValue)
		{
		    object retVal = DB_Reader[reader].GetValue(column);
		    if (retVal != DBNull.Value)
		        return retVal;
		    else return defaultValue;
		}

		public byte[] GetReaderValue_Lob(int reader, string column)
		{
		    return GetReaderValue_Lob(reader, _ReaderFields[reader][column.ToLower()]);
		}

		public bool IsReaderValue_DBNull(int reader, int column)
		{
		    return DB_Reader[reader].IsDBNull(column);
		}
		public bool IsReaderValue_DBNull(int reader, string column)
		{
		    return DB_Reader[reader].IsDBNull(_ReaderFields[reader][column.ToLower()]);
		}

		public bool IsParameter_DBNull(string name)
		{
		    return DB_Command.Parameters[name].Value == DBNull.Value;
		}

		#endregion

		/// <summary>
		/// Clears the map even when the slot was never used; under ManageConnection, CloseDB closes
		/// the connection only if no other slot is open and no transaction is active.
		/// </summary>
		public void CloseReader(int reader)
		{
			if (DB_Reader[reader] != null)
				DB_Reader[reader].Close();

			_ReaderFields[reader].Clear();
			if (_ManageConnection)
				CloseDB();
		}

		/// <summary>
		/// MsOraParameterInfo is filled field by field without new, which compiles only for a value
		/// type, so each Hashtable entry is a boxed copy; parameters sharing a name keep the last
		/// one.
		/// </summary>
		public Hashtable GetAllParameterInfo()
		{
		    Hashtable retVal = new Hashtable();

		    MsOraParameterInfo info;
		    foreach (OracleParameter param in DB_Command.Parameters)
		    {
		        info.Name = param.ParameterName;
		        info.SourceColumn = param.SourceColumn;
		        info.Direction = param.Direction;
		        info.Type = param.OracleType;
		        info.Value = param.Value;

		        retVal[info.Name] = info;
		    }

		    return retVal;
		}

		// Parameter hinzufügen, den Wert / Direction werden auf dem Parameter gesetzt
		public void AddParameter(string name, ORADBType dbType, Direction direction)
		{
            // Both enums are cast by numeric value, so ORADBType must match OracleType and
            // Direction must match ParameterDirection member for member.
            DB_Command.Parameters.Add(name, (OracleType)dbType).Direction = (ParameterDirection)direction;
		}

		public void AddParameter(string name, int size, ORADBType dbType, Direction direction)
		{
            DB_Command.Parameters.Add(name, (OracleType)dbType, size).Direction = (ParameterDirection)direction;
		}

		/// <summary>
		/// null and the empty string are both sent as DBNull, so an empty string can never reach
		/// Oracle through this overload.
		/// </summary>
		public void AddParameter(string name, ORADBType dbType, object wert, Direction direction)
		{
            OracleParameter param = DB_Command.Parameters.Add(name, (OracleType)dbType);
			if (wert == null || (wert.GetType() == typeof(string) && wert.ToString().Length == 0))
				param.Value = DBNull.Value;
			else
				param.Value = wert;
            param.Direction = (ParameterDirection)direction;

		}
		public void AddParameter(string name, int size, ORADBType dbType, object wert, Direction direction)
		{
            OracleParameter param = DB_Command.Parameters.Add(name, (OracleType)dbType, size);
			if (wert == null || (wert.GetType() == typeof(string) && wert.ToString().Length == 0))
				param.Value = DBNull.Value;
			else
				param.Value = wert;
           param.Direction = (ParameterDirection)direction;
		}


		// Paramter wird auf die Werte einer Spalte des Datatables gemappt. Die benötigten Werte werden beim Update mittels ADO vom DataTable geholt
		public void AddParameter(string name, int size, ORADBType dbType, string sourceColumn)
		{
			// Binds the parameter to a DataTable column, the way Update_WithProc, Update_WithSQL
			// and Insert_WithSql get per-row values.
			DB_Command.Parameters.Add(name, (OracleType)dbType, size, sourceColumn);
		}

		public void AddParameter(string name, ORADBType dbType, string sourceColumn)
		{
			DB_Command.Parameters.Add(name, (OracleType)dbType).SourceColumn = sourceColumn;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("Wurde durch AddParameters ersetzt")]
		public void AddParamaters(OracleParameterCollection parameter)
		{
			AddParameters(parameter);
		}

		public void AddParameters(OracleParameterCollection parameter)
		{
			DB_Command.Parameters.AddRange(parameter.AllParameter);
		}

		/// <summary>
		/// Same null and empty-string rule as AddParameter; the parameter must already exist under
		/// that name.
		/// </summary>
		public void ChangeParameter(string name, object wert)
		{
			if (wert == null || (wert.GetType() == typeof(string) && wert.ToString().Length == 0))
				DB_Command.Parameters[name].Value = DBNull.Value;
			else
				DB_Command.Parameters[name].Value = wert;
		}

		public object GetParameter(string name)
		{
			return DB_Command.Parameters[name].Value;
		}

		/// <summary>
		/// DBNull gives null here, while GetParameter_String gives "" for the same case.
		/// </summary>
		public byte[] GetParameter_Lob(string name)
		{
			if (DB_Command.Parameters[name].Value == DBNull.Value)
				return null;
			else
			{
				OracleLob l = (OracleLob)DB_Command.Parameters[name].Value;
				byte[] retBytes = new byte[l.Length];
				l.Read(retBytes, 0, (int)l.Length);
				return retBytes;
			}
		}

		// Convertible übergeben, der bei der IN/OUT-Konvertierung verwendet wird
		public string GetParameter_String(string name, IConvertible converter)
		{
			if (DB_Command.Parameters[name].Value != DBNull.Value)
				if (converter == null)
					return (string)DB_Command.Parameters[name].Value;
				else
					return converter.Convert((string)DB_Command.Parameters[name].Value);
			else return "";
		}

		/// <summary>
		/// Removes by name; the parameter must be present.
		/// </summary>
		public void RemoveParameter(string name)
		{
			DB_Command.Parameters.RemoveAt(name);
		}

		public void RemoveAllParameters()
		{
			DB_Command.Parameters.Clear();
		}

		/// <summary>
		/// Runs with whatever parameters are still attached to the shared command.
		/// </summary>
		public object ExecuteScalar(string sql)
		{
			DB_Command.CommandType = CommandType.Text;
			DB_Command.CommandText = sql;
			if (_ManageConnection)
				OpenDB();
			object retVal = DB_Command.ExecuteScalar();
			if (_ManageConnection)
				CloseDB();
			return retVal;
		}

		public int ExecuteNonQuery(string sql)
		{
			DB_Command.CommandType = CommandType.Text;
			DB_Command.CommandText = sql;
			if (_ManageConnection)
				OpenDB();
			int retVal = DB_Command.ExecuteNonQuery();
			if (_ManageConnection)
				CloseDB();
			return retVal;
		}

		/// <summary>
		/// With a cursor name, the procedure's result opens in slot reader, and the connection
		/// stays open for reading as with ExecuteReader. Without one, the reader argument is
		/// ignored and the procedure runs as a non-query.
		/// </summary>
		public void ExecuteStoredProc(int reader, string proc, string curName)
		{
			DB_Command.CommandType = CommandType.StoredProcedure;
			DB_Command.CommandText = proc;
			if (curName != null)
			{
				AddParameter(curName, ORADBType.Cursor, Direction.Output);


				if (_ManageConnection)
					OpenDB();

				try
				{
					DB_Reader[reader] = DB_Command.ExecuteReader();
				}
				finally
				{
					RemoveParameter(curName);
				}
				_ReaderFields[reader].Clear();
				for (int c = 0; c < DB_Reader[reader].FieldCount; c++)
				{
					_ReaderFields[reader][DB_Reader[reader].GetName(c).ToLower()] = c;
				}
			}
			else
			{
				if (_ManageConnection)
					OpenDB(); // wird benötigt, da sonst "No Connection" !!
				DB_Command.ExecuteNonQuery();
				// A Blob or Clob parameter keeps the connection open, so the LOB returned in it
				// can still be read with GetParameter_Lob before the caller calls CloseDB.
				if (_ManageConnection && !ParamL_HasLob())
					CloseDB();
			}
		}

		public void ExecuteStoredProc(string proc)
		{
			ExecuteStoredProc(0, proc, null);
		}

		/// <summary>
		/// Stops at the first Blob or Clob parameter, whatever its direction.
		/// </summary>
		public bool ParamL_HasLob()
		{
			bool retVal = false;
			foreach (OracleParameter item in DB_Command.Parameters)
			{
				if (item.OracleType == OracleType.Blob || item.OracleType == OracleType.Clob)
				{
					retVal = true;
					break;
				}
			}
			return retVal;
		}

		#region "Stored Procedures"

		/// <summary>
		/// These three methods forward to GetReaderValue, CloseReader and ReadReader on the slot
		/// given as cursor.
		/// </summary>
		public object GetStoredProcValue(int cursor, string param)
		{
			return GetReaderValue(cursor, param);
		}

		public void CloseStoredProc(int cursor)
		{
			CloseReader(cursor);
		}

		public bool ReadStorecProc(int cursor)
		{
			return ReadReader(cursor);
		}

		#endregion

		#region "DB"

		/// <summary>
		/// Any state other than Closed, including Broken, counts as connected.
		/// </summary>
		public bool IsConnected
		{
			get
			{
				if (DB_Connection.State == ConnectionState.Closed)
					return false;
				else
					return true;
			}
		}

		/// <summary>
		/// Closes open readers but leaves their field maps as they are; CloseReader clears both.
		/// </summary>
		public void CloseAllReader()
		{
			for (short i = 0; i < DB_Reader.Length; i++)
			{
				if (DB_Reader[i] != null && (!DB_Reader[i].IsClosed))
					DB_Reader[i].Close();
			}

			if (_ManageConnection)
				CloseDB();
		}

		/// <summary>
		/// Opens only from Closed; a Broken connection is not reopened here.
		/// </summary>
		public void OpenDB()
		{
			if (DB_Connection.State == ConnectionState.Closed)
				DB_Connection.Open();
		}

		/// <summary>
		/// Under ManageConnection, an open reader in any slot or an active transaction keeps the
		/// connection open. Example: slot 1 still reading means no close. Without ManageConnection,
		/// both checks are skipped and the connection always closes.
		/// </summary>
		public void CloseDB()
		{
			bool readerNotNull = false;
			if (_ManageConnection && DB_Connection.State != ConnectionState.Closed)
			{
				for (short i = 0; i < DB_Reader.Length; i++)
				{
					if (DB_Reader[i] != null && (!DB_Reader[i].IsClosed))
					{
						readerNotNull = true;
					}
				}
			}
			if (!readerNotNull && !(_ManageConnection && DB_Transaction != null))
				DB_Connection.Close();
		}

		#endregion

		#region "DataReader"

		public int GetReaderFieldCount(int reader)
		{
			return DB_Reader[reader].FieldCount;
		}
		public string GetReaderFieldName(int reader, int column)
		{
			return DB_Reader[reader].GetName(column);
		}
		public string GetReaderFieldType(int reader, int column)
		{
			return DB_Reader[reader].GetDataTypeName(column);
		}

		public DataTable GetReaderSchemaTable(int reader)
		{
			return DB_Reader[reader].GetSchemaTable();
		}

		/// <summary>
		/// Replaces both arrays, so readers in the old slots are dropped without being closed;
		/// CloseAllReader beforehand closes them.
		/// </summary>
		public void Set_AnzReader(int anzReader)
		{
			DB_Reader = new OracleDataReader[anzReader];
			_ReaderFields = new Dictionary<string, int>[anzReader];
			for (int c = 0; c < anzReader; c++)
			{
				_ReaderFields[c] = new Dictionary<string, int>();
			}
		}

		public bool HasReaderRows(int reader)
		{
			return DB_Reader[reader].HasRows;
		}

		#endregion

		#region "Transaction"

		/// <summary>
		/// The connection must already be open, since this does not open it; the shared command
		/// joins the transaction, so every later operation runs inside it.
		/// </summary>
		public void BeginTransaction()
		{
			DB_Transaction = DB_Connection.BeginTransaction();
			DB_Command.Transaction = DB_Transaction;
		}

		/// <summary>
		/// Does nothing without an active transaction, and leaves the connection open, so under
		/// ManageConnection a later CloseDB is needed to close it.
		/// </summary>
		public void CommitTransaction()
		{
			if (DB_Transaction != null)
			{
				DB_Transaction.Commit();
				DB_Transaction = null;
				DB_Command.Transaction = null;
			}
		}

		public void RollbackTransaction()
		{
			if (DB_Transaction != null)
			{
				DB_Transaction.Rollback();
				DB_Transaction = null;
				DB_Command.Transaction = null;
			}
		}

		#endregion
	}
}
