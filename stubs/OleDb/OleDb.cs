// Stand-in for the Jet OLE DB 4.0 provider (System.Data.OleDb), which can't be had here: Mono has no OLE DB.
// It holds only what ManagedLogDB calls and hands the work on to SQLite (SQLitePCLRaw): the connection string's
// Data Source file is an SQLite database, and the statements run unchanged with '?' bound by position.
// Compiled into MILATIA.Diagnostics as internal types, so they take the place of System.Data's for that assembly alone.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using SQLitePCL;

namespace System.Data.OleDb
{
    internal enum OleDbType
    {
        VarWChar,
        Integer,
        LongVarWChar,
        Double,
        Date
    }

    internal class OleDbConnection
    {
        private readonly string _file;
        internal sqlite3 Db;

        static OleDbConnection()
        {
            Batteries_V2.Init();
        }

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            _file = (string)builder["Data Source"];
        }

        public void Open()
        {
            if (raw.sqlite3_open_v2(_file, out Db, raw.SQLITE_OPEN_READWRITE, null) != raw.SQLITE_OK)
            {
                string error = raw.sqlite3_errmsg(Db).utf8_to_string();
                Close();
                throw new InvalidOperationException(error + ": " + _file);
            }
        }

        public void Close()
        {
            // close_v2 lets a reader that was not read to its end finish its statement later.
            if (Db != null)
                raw.sqlite3_close_v2(Db);
            Db = null;
        }
    }

    internal class OleDbParameter
    {
        public OleDbType OleDbType;
        public object Value { get; set; }
    }

    internal class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter Add(string name, OleDbType type)
        {
            OleDbParameter p = new OleDbParameter { OleDbType = type };
            Add(p);
            return p;
        }
    }

    internal class OleDbCommand
    {
        private readonly string _sql;
        private readonly OleDbConnection _con;
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public OleDbCommand(string sql, OleDbConnection con)
        {
            _sql = sql;
            _con = con;
        }

        private sqlite3_stmt Prepare()
        {
            sqlite3_stmt stmt;
            Check(raw.sqlite3_prepare_v2(_con.Db, _sql, out stmt));
            for (int i = 0; i < Parameters.Count; i++)
            {
                object value = Parameters[i].Value;
                int index = i + 1;
                if (value == null || value == DBNull.Value)
                    raw.sqlite3_bind_null(stmt, index);
                else if (Parameters[i].OleDbType == OleDbType.Integer)
                    raw.sqlite3_bind_int64(stmt, index, Convert.ToInt64(value));
                else if (Parameters[i].OleDbType == OleDbType.Double)
                    raw.sqlite3_bind_double(stmt, index, Convert.ToDouble(value));
                else if (Parameters[i].OleDbType == OleDbType.Date)
                    raw.sqlite3_bind_text(stmt, index, Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture));
                else
                    raw.sqlite3_bind_text(stmt, index, Convert.ToString(value));
            }
            return stmt;
        }

        internal void Check(int rc)
        {
            if (rc != raw.SQLITE_OK && rc != raw.SQLITE_ROW && rc != raw.SQLITE_DONE)
                throw new InvalidOperationException(raw.sqlite3_errmsg(_con.Db).utf8_to_string());
        }

        public int ExecuteNonQuery()
        {
            sqlite3_stmt stmt = Prepare();
            try
            {
                Check(raw.sqlite3_step(stmt));
                return raw.sqlite3_changes(_con.Db);
            }
            finally
            {
                raw.sqlite3_finalize(stmt);
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(this, Prepare());
        }
    }

    internal class OleDbDataReader
    {
        private readonly OleDbCommand _command;
        private sqlite3_stmt _stmt;

        internal OleDbDataReader(OleDbCommand command, sqlite3_stmt stmt)
        {
            _command = command;
            _stmt = stmt;
        }

        public bool Read()
        {
            if (_stmt == null)
                return false;
            int rc = raw.sqlite3_step(_stmt);
            if (rc == raw.SQLITE_ROW)
                return true;
            raw.sqlite3_finalize(_stmt);
            _stmt = null;
            _command.Check(rc);
            return false;
        }

        public object this[int i]
        {
            get
            {
                switch (raw.sqlite3_column_type(_stmt, i))
                {
                    case raw.SQLITE_INTEGER:
                        return raw.sqlite3_column_int64(_stmt, i);
                    case raw.SQLITE_FLOAT:
                        return raw.sqlite3_column_double(_stmt, i);
                    case raw.SQLITE_TEXT:
                        return raw.sqlite3_column_text(_stmt, i).utf8_to_string();
                    default:
                        return DBNull.Value;
                }
            }
        }
    }
}
