// Stand-in for Infragistics.Win.UltraWinDataSource (Infragistics NetAdvantage, which no registry serves):
// an in-memory table of named columns and rows of values that the stand-in grid lists.
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinDataSource
{
    public class UltraDataColumn
    {
        public UltraDataColumn(string key) { Key = key; }
        public string Key { get; private set; }
    }

    public class UltraDataColumnsCollection : List<UltraDataColumn>
    {
        public void AddRange(object[] columns)
        {
            foreach (object c in columns)
                Add((UltraDataColumn)c);
        }
    }

    public class UltraDataBand
    {
        public UltraDataColumnsCollection Columns { get; } = new UltraDataColumnsCollection();
    }

    public class UltraDataRow
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object this[string key]
        {
            get { object v; return _values.TryGetValue(key, out v) ? v : null; }
            set { _values[key] = value; }
        }
    }

    public class UltraDataRowsCollection : List<UltraDataRow>
    {
        /// <summary>Adds empty rows or drops rows from the end until Count rows are left.</summary>
        public void SetCount(int count)
        {
            while (Count < count) Add(new UltraDataRow());
            if (Count > count) RemoveRange(count, Count - count);
        }
    }

    public class UltraDataSource : Component, ISupportInitialize
    {
        public UltraDataSource() { }

        public UltraDataSource(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public UltraDataBand Band { get; } = new UltraDataBand();
        public UltraDataRowsCollection Rows { get; } = new UltraDataRowsCollection();

        public void BeginInit() { }
        public void EndInit() { }
    }
}
