// Stand-in for Oracle's ADO.NET providers, ODP.NET (Oracle.DataAccess) and System.Data.OracleClient,
// which need Oracle's native client and can't be had here. This file holds the part both share; it
// hands every call on to PostgreSQL through Npgsql 4.1. What Oracle does otherwise is mapped so:
// - The connection string is Npgsql's (Host=127.0.0.1;Username=..;Password=..;Database=..).
// - ":name" binds pass as they are (Npgsql reads them). Parameters always bind by name, without a
//   leading ':' and in lower case, as Oracle folds unquoted names; BindByName is only kept.
// - A procedure "schema.package.procedure" is called as "package.procedure": the package is a
//   PostgreSQL schema of that name, and the owner is the database itself. The call is
//   SELECT * FROM package.procedure(name := value, ...).
// - A REF CURSOR output parameter is not passed on: the function returns the rows itself
//   (RETURNS TABLE or SETOF), and ExecuteReader or Fill reads them. Other output parameters are the
//   function's OUT parameters and are read back by name after the call.
// - Output values come back as the types the callers cast to (see FromPg in each provider).
// - Readers are read to the end at once and kept in memory, so one connection holds many open
//   readers as in Oracle (PostgreSQL runs one statement at a time on a connection). Their typed
//   getters convert the value, as Oracle does for NUMBER columns.
// - ArrayBindCount n runs the statement n times, with the i-th element of each array value.
// - A transaction belongs to the connection: every command on it runs inside, as in Oracle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Npgsql;
using NpgsqlTypes;

namespace Oracle.Bridge
{
    public abstract class BridgeConnection
    {
        internal readonly NpgsqlConnection Inner = new NpgsqlConnection();

        public string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }
    }

    public abstract class BridgeConnection<TTransaction> : BridgeConnection where TTransaction : BridgeTransaction, new()
    {
        public TTransaction BeginTransaction()
        {
            return new TTransaction { Inner = Inner.BeginTransaction() };
        }
    }

    public abstract class BridgeTransaction
    {
        internal NpgsqlTransaction Inner;

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }

    public abstract class BridgeParameter
    {
        public string ParameterName { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public object Value { get; set; }
        public int Size { get; set; }
        public string SourceColumn { get; set; }

        /// <summary>REF CURSOR: not passed on, the function returns the rows.</summary>
        internal abstract bool IsCursor { get; }

        /// <summary>The PostgreSQL type that the Oracle type is sent as.</summary>
        internal abstract NpgsqlDbType PgType { get; }

        /// <summary>An output value as the Oracle provider hands it out.</summary>
        internal abstract object FromPg(object value);

        internal string PgName
        {
            get { return ParameterName.TrimStart(':').ToLowerInvariant(); }
        }

        internal NpgsqlParameter ToPg(int arrayIndex)
        {
            object value = Value;
            if (arrayIndex >= 0 && value is Array && !(value is byte[]))
                value = ((Array)value).GetValue(arrayIndex);
            return new NpgsqlParameter(PgName, PgType)
            {
                Direction = Direction,
                Value = value ?? DBNull.Value,
                SourceColumn = SourceColumn ?? ""
            };
        }
    }

    public abstract class BridgeParameterCollection<T, TType> : IEnumerable<T> where T : BridgeParameter
    {
        private readonly List<T> _Items = new List<T>();

        internal abstract T Create(string name, TType type);

        public T Add(T parameter)
        {
            _Items.Add(parameter);
            return parameter;
        }

        public T Add(string name, TType type)
        {
            return Add(Create(name, type));
        }

        public T Add(string name, TType type, int size)
        {
            T parameter = Add(name, type);
            parameter.Size = size;
            return parameter;
        }

        public T Add(string name, TType type, int size, string sourceColumn)
        {
            T parameter = Add(name, type, size);
            parameter.SourceColumn = sourceColumn;
            return parameter;
        }

        public void AddRange(T[] parameters)
        {
            _Items.AddRange(parameters);
        }

        public void RemoveAt(string name)
        {
            _Items.Remove(this[name]);
        }

        public void Clear()
        {
            _Items.Clear();
        }

        public T this[string name]
        {
            get { return _Items.Find(p => p.ParameterName == name) ?? throw new IndexOutOfRangeException(name); }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public abstract class BridgeCommand
    {
        public BridgeConnection Connection { get; set; }
        public BridgeTransaction Transaction { get; set; }
        public CommandType CommandType { get; set; } = CommandType.Text;
        public string CommandText { get; set; }
        public int ArrayBindCount { get; set; }
        public bool BindByName { get; set; }

        internal abstract IEnumerable<BridgeParameter> Params { get; }

        /// <summary>The Npgsql command for one run (arrayIndex -1: no array binding).</summary>
        internal NpgsqlCommand ToPg(int arrayIndex = -1)
        {
            string text = CommandText;
            if (CommandType == CommandType.StoredProcedure)
                text = string.Join(".", text.Split('.').Reverse().Take(2).Reverse());
            NpgsqlCommand command = new NpgsqlCommand(text, Connection.Inner) { CommandType = CommandType };
            foreach (BridgeParameter p in Params.Where(p => !p.IsCursor))
                command.Parameters.Add(p.ToPg(arrayIndex));
            return command;
        }

        /// <summary>Hands the output values of a run back to the parameters.</summary>
        internal void FromPg(NpgsqlCommand command)
        {
            foreach (BridgeParameter p in Params.Where(p => !p.IsCursor && p.Direction != ParameterDirection.Input))
                p.Value = p.FromPg(command.Parameters[p.PgName].Value);
        }

        public object ExecuteScalar()
        {
            using (NpgsqlCommand command = ToPg())
            {
                object value = command.ExecuteScalar();
                FromPg(command);
                return value;
            }
        }

        public int ExecuteNonQuery()
        {
            int count = 0;
            for (int i = 0; i < Math.Max(ArrayBindCount, 1); i++)
                using (NpgsqlCommand command = ToPg(ArrayBindCount > 0 ? i : -1))
                {
                    count += command.ExecuteNonQuery();
                    FromPg(command);
                }
            return count;
        }
    }

    public abstract class BridgeCommand<TParameters, TReader> : BridgeCommand
        where TParameters : IEnumerable<BridgeParameter>, new() where TReader : BridgeDataReader, new()
    {
        public TParameters Parameters { get; } = new TParameters();

        internal override IEnumerable<BridgeParameter> Params
        {
            get { return Parameters; }
        }

        public TReader ExecuteReader()
        {
            TReader reader = new TReader();
            reader.Load(this);
            return reader;
        }
    }

    public abstract class BridgeDataAdapter
    {
        public BridgeCommand SelectCommand { get; set; }
        public BridgeCommand UpdateCommand { get; set; }
        public BridgeCommand InsertCommand { get; set; }

        public int Fill(DataTable table)
        {
            return Fill(adapter => adapter.Fill(table));
        }

        public int Fill(DataSet dataSet)
        {
            return Fill(adapter => adapter.Fill(dataSet));
        }

        private int Fill(Func<NpgsqlDataAdapter, int> fill)
        {
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(SelectCommand.ToPg()))
            {
                int count = fill(adapter);
                SelectCommand.FromPg(adapter.SelectCommand);
                return count;
            }
        }

        public int Update(DataTable table)
        {
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter())
            {
                adapter.UpdateCommand = UpdateCommand?.ToPg();
                adapter.InsertCommand = InsertCommand?.ToPg();
                return adapter.Update(table);
            }
        }
    }

    /// <summary>A reader over the rows read at once; getters convert like Oracle's.</summary>
    public abstract class BridgeDataReader : IDisposable
    {
        private string[] _TypeNames;
        private DataTableReader _Rows;

        internal void Load(BridgeCommand command)
        {
            DataTable table = new DataTable();
            using (NpgsqlCommand pg = command.ToPg())
            using (NpgsqlDataReader reader = pg.ExecuteReader())
            {
                _TypeNames = Enumerable.Range(0, reader.FieldCount).Select(reader.GetDataTypeName).ToArray();
                table.Load(reader);
            }
            _Rows = table.CreateDataReader();
        }

        public int FieldCount { get { return _Rows.FieldCount; } }
        public bool HasRows { get { return _Rows.HasRows; } }
        public bool IsClosed { get { return _Rows.IsClosed; } }
        public object this[int column] { get { return _Rows[column]; } }
        public object this[string name] { get { return _Rows[name]; } }

        public bool Read() { return _Rows.Read(); }
        public string GetName(int column) { return _Rows.GetName(column); }
        public string GetDataTypeName(int column) { return _TypeNames[column]; }
        public Type GetFieldType(int column) { return _Rows.GetFieldType(column); }
        public DataTable GetSchemaTable() { return _Rows.GetSchemaTable(); }
        public object GetValue(int column) { return _Rows.GetValue(column); }
        public bool IsDBNull(int column) { return _Rows.IsDBNull(column); }
        public string GetString(int column) { return Convert.ToString(GetValue(column)); }
        public byte GetByte(int column) { return Convert.ToByte(GetValue(column)); }
        public short GetInt16(int column) { return Convert.ToInt16(GetValue(column)); }
        public int GetInt32(int column) { return Convert.ToInt32(GetValue(column)); }
        public long GetInt64(int column) { return Convert.ToInt64(GetValue(column)); }
        public decimal GetDecimal(int column) { return Convert.ToDecimal(GetValue(column)); }
        public double GetDouble(int column) { return Convert.ToDouble(GetValue(column)); }
        public float GetFloat(int column) { return Convert.ToSingle(GetValue(column)); }
        public DateTime GetDateTime(int column) { return Convert.ToDateTime(GetValue(column)); }
        public void Close() { _Rows.Close(); }
        public void Dispose() { _Rows.Dispose(); }
    }
}
