using System;
using System.Data;

using Oracle.DataAccess.Client;

namespace MILATIA.Data.OraOra.V2
{
    /// <summary>
    /// Diese Klasse kapselt den DotNet-Oracle-Managed-Provider f√ºr eine genormte und vereinfachte Nutzung 
    /// </summary>
    /// <typeparam name="T">Identifier-Type fr das Erkennen von geoeffneten DataLReadern</typeparam>
    public class OracleDB<T>
    {
        #region ----------------- Attribute: -----------------
        /// <summary>
        /// Verbindung zum Oracle-Server
        /// </summary>
        private OracleConnection _Connection;

        /// <summary>
        /// Kommando an den Oracle-Server
        /// </summary>
        private OracleCommand _Command;

        /// <summary>
        /// Transaktion auf dem Oracle-Server
        /// </summary>
        private OracleTransaction _Transaction;

        /// <summary>
        /// Flag ob das Connection-Managment aktiv ist
        /// </summary>
        private EManageConnection _ManageConnection;

        /// <summary>
        /// Parameters
        /// </summary>
        private OracleParameters _Parameters;

        /// <summary>
        /// Eine Liste von geoeffneten DataReaders mit ihren Identifiern
        /// </summary>
        private OracleDataReaders<T> _DataReaders;
        #endregion --------------------------------------------

        #region ----------------- Constructors: -----------------
        /// <summary>
        /// Initialisierung der Instanz
        /// Nur fr MANAGEMENT_CONNECTION_FALSE nutzen
        /// </summary>
        public OracleDB()
            : this(null, EManageConnection.False)
        {
        }

        /// <summary>
        /// Initialisierung der Instanz
        /// Nur fr MANAGEMENT_CONNECTION_FALSE nutzen
        /// </summary>
        /// <param name="connectionString">Connection-String</param>
        public OracleDB(String connectionString)
            : this(connectionString, EManageConnection.False)
        {
        }

        /// <summary>
        /// Initialisierung der Instanz
        /// </summary>
        /// <param name="connectionString">Connection-String</param>
        /// <param name="manageConnection">Automatisches Managment der Connection</param>
        public OracleDB(String connectionString, EManageConnection manageConnection)
            : base()
        {
            // neue OracleConnection
            _Connection = new OracleConnection();

            // neue OracleCommand
            _Command = new OracleCommand();

            // neue OracleParameters
            _Parameters = new OracleParameters(_Command);

            // OracleDataReaders-Container
            _DataReaders = new OracleDataReaders<T>(this);

            // ConnectionString speichern
            _Connection.ConnectionString = connectionString;

            // Connection am Command fr Connection-Managment festlegen
            _Command.Connection = _Connection;

            // Connection-Managment speichern
            _ManageConnection = manageConnection;
        }
        #endregion --------------------------------------------

        #region ----------------- Properties: -----------------
        /// <summary>
        /// Gibt an oder legt fest, wie viele Male eine SQL-Anweisung ausgefhrt werden soll, wenn die Array-Bindung verwendet wird.
        /// </summary>
        public Int32 ArrayBindCount
        {
            // The count applies to the shared command, so it stays in force for every later
            // statement until it is reset.
            get { return _Command.ArrayBindCount; }
            set { _Command.ArrayBindCount = value; }
        }

        /// <summary>
        /// Gibt an oder legt fest, ob OracleParameter anhand des Namens an OracleCommmands zugeordnet werden sollen. 
        /// </summary>
        public Boolean BindByName
        {
            // Like ArrayBindCount, this setting stays on the shared command and affects all later
            // executions.
            get { return _Command.BindByName; }
            set { _Command.BindByName = value; }
        }

        /// <summary>
        /// Gibt an oder legt fest, ob die Verbindung automatisch verwaltet wird
        /// </summary>
        public EManageConnection ManageConnection
        {
            // Only the True flag bit is tested elsewhere, so other flag values combined with True
            // also enable open and close on demand.
            get { return _ManageConnection; }
            set { _ManageConnection = value; }
        }

        /// <summary>
        /// Connection-String
        /// </summary>
        public String ConnectionString
        {
            // ODP.NET does not allow the connection string to change while the connection is open,
            // so set it before Open.
            get { return _Connection.ConnectionString; }
            set { _Connection.ConnectionString = value; }
        }

        /// <summary>
        /// CommandStr
        /// </summary>
        public String CommandText
        {
            // There is no setter, because every Execute method writes the text itself and
            // overwrites the previous statement.
            get { return _Command.CommandText; }
        }

        /// <summary>
        /// Parameter
        /// </summary>
        public OracleParameters Parameters
        {
            // Replacing this object does not rebind it to the command, so parameters added to a
            // new instance may never reach the command.
            get { return _Parameters; }
            set { _Parameters = value; }
        }

        /// <summary>
        /// Container der geoeffneten DataReader
        /// </summary>
        public OracleDataReaders<T> DataReaders
        {
            // Replacing the container leaves readers registered in the old one untracked by Close.
            get { return _DataReaders; }
            set { _DataReaders = value; }
        }

        /// <summary>
        /// Flag whether an open connection is available
        /// </summary>
        public Boolean IsConnected
        {
            // Any state other than Closed counts as connected, including Connecting and Broken.
            get { return !(_Connection.State == ConnectionState.Closed); }
        }

        /// <summary>
        /// Die interne Oracle-Verbindung
        /// </summary>
        internal OracleConnection Connection
        {
            // This is exposed internally so that OracleDataReaders can run readers on the same
            // connection.
            get { return _Connection; }
        }

        /// <summary>
        /// Das interne Oracle-Kommando
        /// </summary>
        internal OracleCommand Command
        {
            // One command is shared by all calls, so its type, text and parameters carry over
            // between executions.
            get { return _Command; }
        }
        #endregion --------------------------------------------

        #region ----------------- Methoden: -----------------
        #region Methode(n) fr Datenbank-Verbindung
        /// <summary>
        /// Datenbankverbindung zum RDBMS ffnen
        /// </summary>
        public void Open()
        {
            // Open is idempotent: calling it on an already open connection does nothing instead of
            // throwing.
            if (_Connection.State == ConnectionState.Closed)
                _Connection.Open();
        }

        /// <summary>
        /// Datenbankverbindung zum RDBMS schliessen
        /// </summary>
        public void Close(Boolean closeReader)
        {
            // offene DataReader
            Boolean blnOpenDataReader = (_DataReaders.OpenDataReader > 0);

            // es sind DataReader geoeffnet
            if (blnOpenDataReader)
            {
                // alle offenen DataReader schliessen
                if (closeReader)
                    _DataReaders.CloseAll();
            }

            // Connection ist geoeffnet
            if (_Connection.State != ConnectionState.Closed && !(((_ManageConnection & EManageConnection.True) == EManageConnection.True) && _Transaction != null))
            {
                // keine offenen DataReader oder diese sollen geschlossen werden
                if (!blnOpenDataReader || (blnOpenDataReader && closeReader != false))
                    // jetzt kann die Connection-Schliessen
                    _Connection.Close();
            }
        }
        #endregion --------------------------------------------

        #region Methode(n) fr Datenbank-Abfragen
        /// <summary>
        /// <para>SQL-Anweisung gegen das RDBMS absetzen</para>
        /// <para>Exceptions werden NICHT abgefangen!</para>
        /// </summary>
        /// <param name="sql">der zu absetzende Befehl</param>
        /// <returns>das Ergebnis aus der Datenbank</returns>
        public Object ExecuteScalar(String sql)
        {
            // Result
            Object resultObj = null;

            // Open happens inside try, so a failed open still runs the close check in finally.
            try
            {
                // CommandType setzen
                _Command.CommandType = CommandType.Text;

                // CommandText setzen
                _Command.CommandText = sql;

                // ConnectionManagment
                if ((_ManageConnection & EManageConnection.True) == EManageConnection.True)
                    // Datenbank-Verbindung ffnen
                    this.Open();

                // SQL-Anweisung ausfhren
                resultObj = _Command.ExecuteScalar();
            }
            finally
            {
                // ConnectionManagment
                if (((_ManageConnection & EManageConnection.True) == EManageConnection.True) && (!_Parameters.HasLOB))
                    // Datenbank-Verbindung schiessen
                    this.Close(false);
            }

            // Result
            return resultObj;
        }

        /// <summary>
        /// <para>SQL-Anweisung gegen das RDBMS absetzen</para>
        /// <para>Exceptions werden NICHT abgefangen!</para>
        /// </summary>
        /// <param name="sql">der zu absetzende Befehl</param>
        /// <returns>affected Records</returns>
        public Object ExecuteNonQuery(String sql)
        {
            // Result
            Int32 intResultObj = -1;

            // This follows the same open and close pattern as ExecuteScalar. The returned Int32 is
            // boxed into an Object, and -1 is returned only when ExecuteNonQuery itself reports
            // -1.
            try
            {
                // CommandType setzen
                _Command.CommandType = CommandType.Text;

                // CommandText setzen
                _Command.CommandText = sql;

                // ConnectionManagment
                if ((_ManageConnection & EManageConnection.True) == EManageConnection.True)
                    // Datenbank-Verbindung ffnen
                    this.Open();

                // SQL-Anweisung ausfhren
                intResultObj = _Command.ExecuteNonQuery();
            }
            finally
            {
                // ConnectionManagment
                if (((_ManageConnection & EManageConnection.True) == EManageConnection.True) && (!_Parameters.HasLOB))
                    // Datenbank-Verbindung schiessen
                    this.Close(false);
            }

            // Result
            return intResultObj;
        }

        /// <summary>
        /// <para>SQL-Anweisung gegen das RDBMS absetzen</para>
        /// <para>Exceptions werden NICHT abgefangen!</para>
        /// </summary>
        /// <param name="schema">Datenbankschema in dem die Prozedur steht</param>
        /// <param name="package">Paket des schemas in der die Prozedur steht</param>
        /// <param name="procedure">ausfhrende Prozedur</param>
        public void ExecuteProcedure(String schema, String package, String procedure)
        {
            // The result is schema.package.procedure, for example "HR.PKG.RUN". Null parts become
            // empty and leave dots such as ".PKG.RUN".
            this.ExecuteProcedure(String.Format("{0}.{1}.{2}", schema, package, procedure));
        }

        /// <summary>
        /// <para>SQL-Anweisung gegen das RDBMS absetzen</para>
        /// <para>Exceptions werden NICHT abgefangen!</para>
        /// </summary>
        /// <param name="procedure">ausfhrende Prozedur</param>
        public void ExecuteProcedure(String procedure)
        {
            // With managed connections, the connection stays open while any BLOB or CLOB parameter
            // is bound, so LOB values stay readable. The caller must then call Close.
            try
            {
                // CommandType setzen
                _Command.CommandType = CommandType.StoredProcedure;

                // CommandText setzen
                _Command.CommandText = procedure;

                // ConnectionManagment
                if ((_ManageConnection & EManageConnection.True) == EManageConnection.True)
                    // Datenbank-Verbindung ffnen
                    this.Open();

                // SQL-Anweisung ausfhren
                _Command.ExecuteNonQuery();
            }
            finally
            {
                // ConnectionManagment
                if (((_ManageConnection & EManageConnection.True) == EManageConnection.True) && (!_Parameters.HasLOB))
                    // Datenbank-Verbindung schiessen
                    this.Close(false);
            }
        }

        #endregion --------------------------------------------

        #region Methode(n) fr Datenbank-Transactions
        /// <summary>
        /// Datenbank-Transaction begin
        /// </summary>
        public void BeginTransaction()
        {
            // A transaction requires an open connection and is not attached to _Command here.
            _Transaction = _Connection.BeginTransaction();
        }
        
        /// <summary>
        /// Datenbank-Transaction commit
        /// </summary>
        public void CommitTransaction()
        {
            // A missing transaction is ignored, so calling commit twice is harmless.
            if (_Transaction != null)
            {
                // The reference is cleared only after Commit succeeds, so a failed commit leaves
                // it available for Rollback.
                _Transaction.Commit();
                _Transaction = null;
            }
        }
        
        /// <summary>
        /// Datenbank-Transaction rollback
        /// </summary>
        public void RollbackTransaction()
        {
            if (_Transaction != null)
            {
                // If Rollback throws, _Transaction keeps its reference.
                _Transaction.Rollback();
                _Transaction = null;
            }
        }
        #endregion --------------------------------------------
        #endregion --------------------------------------------
    }
}
