using System;
using System.Collections.Generic;

using Oracle.DataAccess.Client;
using System.Data;

namespace MILATIA.Data.OraOra.V2
{
    /// <summary>
    /// Tracks the open readers of one OracleDB by caller-chosen keys of type T. Reusing a key
    /// replaces the tracked entry without closing the reader it held.
    /// </summary>
    public class OracleDataReaders<T>
    {
        #region ----------------- Attribute: -----------------
        /// <summary>
        /// Die Klasse OracleDB&lt;T&gt; ueberwacht das holen und schliessen der DataReader
        /// </summary>
        private OracleDB<T> _OracleDB;

        /// <summary>
        /// Eine Liste von geoeffneten DataReader mit ihren Identifiernb
        /// </summary>
        private Dictionary<T, OracleDataReader> _DataReaders;
        #endregion --------------------------------------------

        #region ----------------- Constructors: -----------------
        internal OracleDataReaders(OracleDB<T> oracleDB)
        {
            // DataReader-Container
            _DataReaders = new Dictionary<T, OracleDataReader>();

            // DB-Connection-Container
            _OracleDB = oracleDB;
        }
        #endregion --------------------------------------------

        #region ----------------- Properties: -----------------
        /// <summary>
        /// Gibt die Anzahl der offenen DataReader an
        /// </summary>
        public Int32 OpenDataReader
        {
            // This counts the tracked readers. It returns 0 only after every reader was closed
            // through this container.
            get { return _DataReaders.Count; }
        }
        #endregion --------------------------------------------
        #region ----------------- Methoden: -----------------
        #region Methode(n) fr Datenbank-Abfragen
        /// <summary>
        /// <para>SQL-Anweisung gegen das RDBMS absetzen</para>
        /// <para>Exceptions werden NICHT abgefangen!</para>
        /// </summary>
        /// <param name="identifier">Eindeutiger Identifier fuer diesen DataReader</param>
        /// <param name="sql">der zu absetzende Befehl</param>
        /// <returns>ggf. ein DataReader-Objekt</returns>
        public OracleDataReader Execute(T identifier, String sql)
        {
            // A reader keeps the connection busy. With managed connections, the connection stays
            // open until the last tracked reader is closed.
            OracleDataReader dataReader = null;

            // CommandType setzen
            _OracleDB.Command.CommandType = CommandType.Text;

            // CommandText setzen
            _OracleDB.Command.CommandText = sql;

            // ConnectionManagment
            if ((_OracleDB.ManageConnection & EManageConnection.True) == EManageConnection.True)
                // Datenbank-Verbindung ffnen
                _OracleDB.Open();

            // DataReader-Object generieren
            dataReader = new OracleDataReader(new NormGenericDelegate<Object>(this.Close), identifier, _OracleDB.Command.ExecuteReader());

            // Reader bei der Connection-Managment-Instance anmelden
            _DataReaders[identifier] = dataReader;

            return dataReader;
        }

        /// <summary>
        /// <para>SQL-Anweisung gegen das RDBMS absetzen</para>
        /// <para>Exceptions werden NICHT abgefangen!</para>
        /// </summary>
        /// <param name="identifier">Eindeutiger Identifier fuer diesen DataReader</param>
        /// <param name="schema">Datenbankschema in dem die Prozedur steht</param>
        /// <param name="package">Paket des schemas in der die Prozedur steht</param>
        /// <param name="procedure">ausfhrende Prozedur</param>
        /// <param name="refCursor">Parameter fuer die Rueckgabe des Refcursors</param>
        /// <returns>ggf. ein DataReader-Objekt</returns>
        public OracleDataReader ExecuteProcedure(T identifier, String schema, String package, String procedure, String refCursor)
        {
            // The procedure name is composed as schema.package.procedure, the same way as in
            // OracleDB.ExecuteProcedure.
            return ExecuteProcedure(identifier, String.Format("{0}.{1}.{2}", schema, package, procedure), refCursor);
        }

        /// <summary>
        /// <para>SQL-Anweisung gegen das RDBMS absetzen</para>
        /// <para>Exceptions werden NICHT abgefangen!</para>
        /// </summary>
        /// <param name="identifier">Eindeutiger Identifier fuer diesen DataReader</param>
        /// <param name="procedure">ausfhrende Prozedur</param>
        /// <param name="refCursor">Parameter fuer die Rueckgabe des Refcursors</param>
        /// <returns>ggf. ein DataReader-Objekt</returns>
        public OracleDataReader ExecuteProcedure(T identifier, String procedure, String refCursor)
        {
            // The RefCursor output parameter is added just before execution and removed right
            // after, so it is never left on the shared command.
            OracleDataReader dataReader = null;

            // CommandType setzen
            _OracleDB.Command.CommandType = CommandType.StoredProcedure;

            // CommandText setzen
            _OracleDB.Command.CommandText = procedure;

            // ConnectionManagment
            if ((_OracleDB.ManageConnection & EManageConnection.True) == EManageConnection.True)
                // Datenbank-Verbindung ffnen
                _OracleDB.Open();

            // Parameter anhaengen
            _OracleDB.Parameters.Add(refCursor, OracleDbType.RefCursor, ParameterDirection.Output);

            try
            {
                // DataReader-Object generieren
                dataReader = new OracleDataReader(new NormGenericDelegate<Object>(this.Close), identifier, _OracleDB.Command.ExecuteReader());

                // Reader bei der Connection-Managment-Instance anmelden
                _DataReaders[identifier] = dataReader;
            }
            finally
            {
                // Refcursor-Parameter wieder entfernen
                _OracleDB.Parameters.Remove(refCursor);
            }

            // If ExecuteReader throws, the connection stays open.
            return dataReader;
        }

        /// <summary>
        /// This is the delegate target used by OracleDataReader. The cast throws if the identifier
        /// is not of type T.
        /// </summary>
        internal void Close(Object identifier)
        {
            // A non-T identifier throws InvalidCastException.
            Close((T)identifier);
        }

        /// <summary>
        /// speziellen DataReader schliessen
        /// </summary>
        /// <param name="identifier">Eindeutiger Identifier fuer diesen DataReader</param>
        public void Close(T identifier)
        {
            // An unknown key is skipped, but the connection check below still runs.
            if (_DataReaders.ContainsKey(identifier))
            {
                // Internen Datenbank-Reader schliessen
                if (_DataReaders[identifier] != null)
                    _DataReaders[identifier].CloseInternal();

                // Reader bei der Connection-Managment-Instance abmelden
                _DataReaders.Remove(identifier);
            }

            // ConnectionManagment
            if ((_DataReaders.Count < 1) && (_OracleDB.ManageConnection & EManageConnection.True) == EManageConnection.True)
                // Datenbank-Verbindung schiessen
                _OracleDB.Close(false);
        }

        /// <summary>
        /// This closes every reader and always closes the managed connection, even when none were
        /// open.
        /// </summary>
        public void CloseAll()
        {
            // alle Interne Datenbank-Reader schliessen
            foreach (OracleDataReader dataReader in _DataReaders.Values)
                dataReader.CloseInternal();
            // Clear runs after the loop, because removing entries while enumerating them would
            // throw.
            _DataReaders.Clear();

            // ConnectionManagment
            if ((_OracleDB.ManageConnection & EManageConnection.True) == EManageConnection.True)
                // Datenbank-Verbindung schiessen
                _OracleDB.Close(false);
        }
        #endregion --------------------------------------------
        #endregion --------------------------------------------
    }
}
