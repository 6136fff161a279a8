/*
 * Binds parameters to the one OracleCommand that OracleDB executes. Each Add overload adds the
 * parameter to the command's own collection and keeps the result in a dictionary by name, while
 * Remove and Clear update both, command first. AllParameterInfos and HasLOB read the command's
 * collection rather than the dictionary. OracleDB checks HasLOB after each execute and leaves a
 * managed connection open while a LOB parameter is present.
 */
using System;
using System.Collections.Generic;

using Oracle.DataAccess.Client;
using System.Data;

namespace MILATIA.Data.OraOra.V2
{
    /// <summary>
    /// Parameter eines Oracle-Kommandos
    /// </summary>
    public class OracleParameters
    {
        #region ----------------- Attribute: -----------------
        /// <summary>
        /// Uns werden die Parameter uebergeben
        /// </summary>
        private OracleCommand _Command;
        
        /// <summary>
        /// enthaelt einige Parameter
        /// </summary>
        private Dictionary<String, OracleParameter> _Parameters;
        #endregion --------------------------------------------

        #region ----------------- Constructors: -----------------
        /// <summary>
        /// Konstruktor
        /// </summary>
        internal OracleParameters(OracleCommand command)
        {
            // This is the same command OracleDB and OracleDataReaders run, so parameters added
            // here take part in every following execute until they are removed.
            _Command = command;
            _Parameters = new Dictionary<String, OracleParameter>();
        }
        #endregion --------------------------------------------

        #region ----------------- Properties: -----------------
        public Dictionary<String, OracleParameterInfo> AllParameterInfos
        {
            get
            {
                Dictionary<String, OracleParameterInfo> response = new Dictionary<String, OracleParameterInfo>();

                // Each access builds a new dictionary from the command's current parameters, so
                // output values reflect the moment of the call. If two command parameters share a
                // name, only the later one is kept.
                foreach (Oracle.DataAccess.Client.OracleParameter parameter in _Command.Parameters)
                    response[parameter.ParameterName] = new OracleParameterInfo(parameter.ParameterName,
                                                                                parameter.Value,
                                                                                parameter.OracleDbType,
                                                                                parameter.Direction);

                return response;
            }
        }
        #endregion --------------------------------------------
        #region ----------------- Methoden: -----------------
        public void AddRange(OracleParameterCollection parameterCollection)
        {
            OracleParameter p;

            // The command receives the collection's own parameter object, while the dictionary
            // records a separate OracleParameter built from it under that name.
            foreach (Oracle.DataAccess.Client.OracleParameter parameter in parameterCollection.Parameters.Values)
            {
                // kopieren
                p = new OracleParameter(parameter);

                // an den Command anhaengen
                _Command.Parameters.Add(parameter);

                // merken
                _Parameters[parameter.ParameterName] = p;
            }
        }
        
        public OracleParameter Add(String name, OracleDbType type, ParameterDirection direction)
        {
            OracleParameter parameter = new OracleParameter(_Command.Parameters.Add(name, type, direction));
            _Parameters[name] = parameter;

            return parameter;
        }

        public OracleParameter Add(String name, OracleDbType type, Int32 size, ParameterDirection direction)
        {
            OracleParameter parameter = new OracleParameter(_Command.Parameters.Add(name, type, direction));
            // Size is set on the returned OracleParameter after it was added to the command, not
            // passed to the command's Add.
            parameter.Size = size;
            _Parameters[name] = parameter;

            return parameter;
        }

        public OracleParameter Add(String name, OracleDbType type, ParameterDirection direction, Object value)
        {
            OracleParameter parameter = new OracleParameter(_Command.Parameters.Add(name, type, direction));

            // Null and any string that is blank after Trim become DBNull.Value, so "  " is sent as
            // NULL, while 0 and false are kept.
            if (((value == null) || ((value is String) && (((String)value).Trim().Length == 0))))
                parameter.Value = DBNull.Value;
            else
                parameter.Value = value;

            _Parameters[name] = parameter;

            return parameter;
        }

        public OracleParameter Add(String name, OracleDbType type, Int32 size, ParameterDirection direction, Object value)
        {
            OracleParameter parameter = new OracleParameter(_Command.Parameters.Add(name, type, direction));
            parameter.Size = size;

            if (((value == null) || ((value is String) && (((String)value).Trim().Length == 0))))
                parameter.Value = DBNull.Value;
            else
                parameter.Value = value;

            _Parameters[name] = parameter;

            return parameter;
        }

        public void Remove(String name)
        {
            // OracleDataReaders.ExecuteProcedure calls this in a finally block to drop its
            // temporary ref-cursor output parameter, so that name leaves the command even when
            // ExecuteReader throws.
            _Command.Parameters.RemoveAt(name);
            _Parameters.Remove(name);
        }

        public void Clear()
        {
            // This also clears parameters that AddRange attached to the command.
            _Command.Parameters.Clear();
            _Parameters.Clear();
        }
        #endregion --------------------------------------------
        #region ----------------- Properties: -----------------
        public OracleParameter this[String name]
        {
            get
            {
                // An unknown name yields null instead of an exception, so callers must check the
                // result.
                return _Parameters.ContainsKey(name) ? _Parameters[name] : null;
            }
        }

        /// <summary>
        /// pruefen ob ein LOB im Command vorhanden ist
        /// </summary>
        internal Boolean HasLOB
        {
            get
            {
                // Only Blob and Clob count. A command holding one Varchar2 and one Clob parameter
                // returns true at the Clob, and a command with no parameters returns false.
                foreach (Oracle.DataAccess.Client.OracleParameter parameter in _Command.Parameters)
                    if ((parameter.OracleDbType == OracleDbType.Blob) ||
                        (parameter.OracleDbType == OracleDbType.Clob))
                        return true;

                return false;
            }
        }
        #endregion --------------------------------------------
    }
}
