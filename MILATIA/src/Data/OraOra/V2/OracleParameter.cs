using System;
using System.Data;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;

namespace MILATIA.Data.OraOra.V2
{
    /// <summary>
    /// OracleParameter info
    /// Using when create a collection of OracleParameter
    /// </summary>
    public class OracleParameterInfo
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="name">parameter name</param>
        /// <param name="value">parameter value</param>
        /// <param name="type">parameter type</param>
        /// <param name="direction">value direction</param>
        public OracleParameterInfo(string name, object value, OracleDbType type, ParameterDirection direction)
        {
            // Values are stored as given, with no checks, so a null name or value passes through
            // unchanged.
            this._Name = name;
            this._Value = value;
            this._Type = type;
            this._Direction = direction;
        }

        #region property
        /// <summary>
        /// parameter name
        /// </summary>
        private string _Name;
        /// <summary>
        /// parameter name
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// parameter value
        /// </summary>
        private object _Value;
        /// <summary>
        /// parameter value
        /// </summary>
        public object Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// parameter type
        /// </summary>
        private OracleDbType _Type;
        /// <summary>
        /// parameter type
        /// </summary>
        public OracleDbType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// value direction
        /// </summary>
        private ParameterDirection _Direction;
        /// <summary>
        /// value direction
        /// </summary>
        public ParameterDirection Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }
        #endregion
    }

    /// <summary>
    /// common parameter
    /// </summary>
    public class OracleParameter
    {
        #region ----- inner function
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="internalParameter">inner parameter</param>
        internal OracleParameter(Oracle.DataAccess.Client.OracleParameter internalParameter)
        {
            // The wrapper keeps a reference, not a copy. Every property below reads and writes the
            // provider parameter directly, so changes show on both sides.
            this._InternalParameter = internalParameter;
        }

        /// <summary>
        /// inner parameter
        /// </summary>
        private Oracle.DataAccess.Client.OracleParameter _InternalParameter;
        #endregion

        #region ----- base property
        /// <summary>
        /// parameter type
        /// </summary>
        public OracleDbType OracleDbType
        {
            get { return this._InternalParameter.OracleDbType; }
            set { this._InternalParameter.OracleDbType = value; }
        }

        /// <summary>
        /// parameter size
        /// </summary>
        public Int32 Size
        {
            get { return this._InternalParameter.Size; }
            set { this._InternalParameter.Size = value; }
        }

        /// <summary>
        /// parameter direction
        /// </summary>
        public ParameterDirection Direction
        {
            get { return this._InternalParameter.Direction; }
            set { this._InternalParameter.Direction = value; }
        }

        /// <summary>
        /// parameter name
        /// </summary>
        public string ParameterName
        {
            get { return this._InternalParameter.ParameterName; }
            set { this._InternalParameter.ParameterName = value; }
        }

        /// <summary>
        /// parameter value
        /// </summary>
        public object Value
        {
            get { return this._InternalParameter.Value; }
            set { this._InternalParameter.Value = value; }
        }
        #endregion

        #region ----- value property
        /// <summary>
        /// parameter value, byte
        /// </summary>
        public byte Byte
        {
            // Value is unboxed as OracleDecimal, so this only works once the provider has filled
            // it, as for an output or return parameter after execution. A plain .NET value set by
            // the caller, such as an int, fails with InvalidCastException, and a null Value fails
            // the cast too.
            get { return ((OracleDecimal)this._InternalParameter.Value).ToByte(); }
        }

        /// <summary>
        /// parameter value, datetime
        /// </summary>
        public DateTime DateTime
        {
            // Only an OracleDate value casts here. A parameter typed as a timestamp would hold a
            // different provider type and fail this cast.
            get { return ((OracleDate)this._InternalParameter.Value).Value; }
        }

        /// <summary>
        /// parameter value, decimal
        /// </summary>
        public decimal Decimal
        {
            get { return ((OracleDecimal)this._InternalParameter.Value).Value; }
        }

        /// <summary>
        /// parameter value, double
        /// </summary>
        public double Double
        {
            // Same OracleDecimal cast as Byte. Int16, Int32, Int64 and Decimal below also rely on
            // the parameter being numeric.
            get { return ((OracleDecimal)this._InternalParameter.Value).ToDouble(); }
        }

        /// <summary>
        /// parameter value, int16
        /// </summary>
        public Int16 Int16
        {
            get { return ((OracleDecimal)this._InternalParameter.Value).ToInt16(); }
        }

        /// <summary>
        /// parameter value, int32
        /// </summary>
        public Int32 Int32
        {
            get { return ((OracleDecimal)this._InternalParameter.Value).ToInt32(); }
        }

        /// <summary>
        /// parameter value, Int64
        /// </summary>
        public Int64 Int64
        {
            get { return ((OracleDecimal)this._InternalParameter.Value).ToInt64(); }
        }

        /// <summary>
        /// parameter value, byte[] for BLOB
        /// </summary>
        public byte[] OracleBlob
        {
            // Reads the whole BLOB into a new byte array, so large objects are held fully in
            // memory.
            get { return ((OracleBlob)this._InternalParameter.Value).Value; }
        }

        /// <summary>
        /// parameter value, string for CLOB
        /// </summary>
        public string OracleClob
        {
            // Reads the whole CLOB into one string, so large text is held fully in memory.
            get { return ((OracleClob)this._InternalParameter.Value).Value; }
        }

        /// <summary>
        /// parameter value, string
        /// </summary>
        public string String
        {
            // Expects OracleString, so the parameter must be a character type filled by the
            // provider.
            get { return ((OracleString)this._InternalParameter.Value).Value; }
        }
        #endregion
    }
}
