/*
 * Collects provider parameters by name before any command exists. Each Add overload creates a
 * parameter with name, type and direction, records it under that name and returns it so the caller
 * can adjust it further. OracleParameters.AddRange later attaches the values of this dictionary to
 * a command through the internal Parameters property. Adding a name again replaces the stored
 * parameter.
 */
using System;
using System.Collections.Generic;
using Oracle.DataAccess.Client;
using System.Data;

namespace MILATIA.Data.OraOra.V2
{
    /// <summary>
    /// Sammlung von Parametern
    /// </summary>
    public class OracleParameterCollection
    {
        #region ----------------- Attribute: -----------------
        /// <summary>
        /// enthaelt einige Parameter
        /// </summary>
        private Dictionary<String, Oracle.DataAccess.Client.OracleParameter> _Parameters;
        #endregion --------------------------------------------

        #region ----------------- Constructors: -----------------
        /// <summary>
        /// Konstruktor
        /// </summary>
        public OracleParameterCollection()
        {
            // Keyed by the name passed to Add, which is also the parameter's ParameterName unless
            // the indexer setter stores it under another key.
            _Parameters = new Dictionary<String, Oracle.DataAccess.Client.OracleParameter>();
        }
        #endregion --------------------------------------------
        #region ----------------- Methoden: -----------------
        /// <summary>
        /// Creates a parameter with no value or size. It is stored before it is returned, so
        /// changes made through the returned reference show up in the collection.
        /// </summary>
        public Oracle.DataAccess.Client.OracleParameter Add(String name, OracleDbType type, ParameterDirection direction)
        {
            // Parameter erzeugen
            Oracle.DataAccess.Client.OracleParameter oParameter = new Oracle.DataAccess.Client.OracleParameter(name, type, direction);

            // Parameter merken
            _Parameters[name] = oParameter;

            return oParameter;
        }

        /// <summary>
        /// Size comes before the direction, as in OracleParameters, so that a whole number after the
        /// direction is taken as the value.
        /// </summary>
        public Oracle.DataAccess.Client.OracleParameter Add(String name, OracleDbType type, Int32 size, ParameterDirection direction)
        {
            // Parameter erzeugen
            Oracle.DataAccess.Client.OracleParameter oParameter = new Oracle.DataAccess.Client.OracleParameter(name, type, direction);

            // Parameter merken
            _Parameters[name] = oParameter;

            // Size setzen
            oParameter.Size = size;

            return oParameter;
        }

        /// <summary>
        /// Null and any string that is empty after Trim count as database NULL, so "" and "   "
        /// both become DBNull.Value, while "0", 0 or an empty byte array are passed through
        /// unchanged.
        /// </summary>
        public Oracle.DataAccess.Client.OracleParameter Add(String name, OracleDbType type, ParameterDirection direction, Object value)
        {
            // Parameter erzeugen
            Oracle.DataAccess.Client.OracleParameter oParameter = new Oracle.DataAccess.Client.OracleParameter(name, type, direction);

            // Parameter merken
            _Parameters[name] = oParameter;

            // Wert setzen
            if (((value == null) || ((value is String) && (((String)value).Trim().Length == 0))))
                oParameter.Value = DBNull.Value;
            else
                oParameter.Value = value;

            return oParameter;
        }

        /// <summary>
        /// Here the size follows the direction, the reverse of the five-argument Add in
        /// OracleParameters, so a call moved between the two classes needs its arguments reordered.
        /// </summary>
        public Oracle.DataAccess.Client.OracleParameter Add(String name, OracleDbType type, ParameterDirection direction, Int32 size, Object value)
        {
            // Parameter erzeugen
            Oracle.DataAccess.Client.OracleParameter oParameter = new Oracle.DataAccess.Client.OracleParameter(name, type, direction);

            // Parameter merken
            _Parameters[name] = oParameter;

            // Size setzen
            oParameter.Size = size;

            // Wert setzen
            if (((value == null) || ((value is String) && (((String)value).Trim().Length == 0))))
                oParameter.Value = DBNull.Value;
            else
                oParameter.Value = value;

            return oParameter;
        }
        
        public void Remove(String name)
        {
            // Removing an unknown name does nothing, since Dictionary.Remove then only returns
            // false.
            _Parameters.Remove(name);
        }

        public void Clear()
        {
            _Parameters.Clear();
        }
        #endregion --------------------------------------------

        #region ----------------- Properties: -----------------
        public Oracle.DataAccess.Client.OracleParameter this[String name]
        {
            set
            {
                _Parameters[name] = value;
            }
            get
            {
                // The getter throws KeyNotFoundException for an unknown name, unlike the indexer
                // of OracleParameters, which returns null.
                return _Parameters[name];
            }
        }

        internal Dictionary<String, Oracle.DataAccess.Client.OracleParameter> Parameters
        {
            get { return _Parameters; }
            // Replacing the dictionary drops every parameter added so far.
            set { _Parameters = value; }
        }
        #endregion --------------------------------------------
    }
}
