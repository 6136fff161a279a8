/*
 * Serializable base that turns the current object into a one-row DataTable. The columns come from
 * the runtime type's public properties and are typed from the System type name, the same way as
 * the article layout method. The row holds each non-null property value as text. Timestamped trace
 * lines mark the start and the end of the conversion.
 */
using System;
using System.Data;
using System.Reflection;
using System.Diagnostics;
using System.Text.RegularExpressions;

using MILATIA.Collections;
using MILATIA.Windows.Templates;

namespace MILATIA.Windows.Templates.ErpInfo
{
	#region Class ErpInfoBase

	[Serializable]
	public class ErpInfoBase
	{

        #region Constructor

        public ErpInfoBase() 
		{
		}
		#endregion Constructor
        
        #region Methods

        public void WriteTraceMsg(String msg)
        {
            // The prefix is the current local time as total milliseconds counted from DateTime's
            // zero point, followed by three tabs and then the message.
            Trace.WriteLine(new TimeSpan(DateTime.Now.Ticks).TotalMilliseconds.ToString() + "\t\t\t" + msg);
        }

        public virtual DataTable GetAsDataTable()
        {
            WriteTraceMsg("GetAsDataTable start");

            Regex regex = new Regex(@"(System.[a-zA-Z0-9]*)");
            DataTable result = new DataTable();
            // GetType returns the runtime type, so the public properties declared by subclasses
            // become columns too.
            Type t = GetType();
            PropertyInfo[] properties = t.GetProperties();

            foreach (PropertyInfo pi in properties)
            {
                String fullname = pi.PropertyType.FullName;
                if (regex.IsMatch(fullname))
                {
                    MatchCollection mc = regex.Matches(fullname);
                    Type columnType = Type.GetType(mc[mc.Count - 1].ToString());
                    DataColumn newCol = new DataColumn(pi.Name);
                    // A column is typed with the resolved System type only if that type equals the
                    // property type or its nullable underlying type; otherwise the column is typed
                    // object.
                    newCol.DataType = columnType != null && (columnType == pi.PropertyType || columnType == Nullable.GetUnderlyingType(pi.PropertyType)) ? columnType : typeof(object);
                    result.Columns.Add(newCol);
                } 
                else 
                {
                    // A property whose type name has no System match gets a column with the
                    // default type, string.
                    DataColumn newCol = new DataColumn(pi.Name);
                    result.Columns.Add(newCol);
                }
            }

            // Daten befüllen
            {
                DataRow newRow = result.NewRow();
                foreach(PropertyInfo pi in properties)
                {
                    // Every public getter runs here, twice for non-null values. A null value
                    // leaves the cell DBNull. If a getter throws, for example the
                    // NotImplementedException accessors on ErpInfoConfig, the whole call fails.
                    if (pi.GetValue(this, null) != null)
                    {
                        newRow[pi.Name] = pi.GetValue(this, null).ToString();
                    }
                }
                // The single row is added before the method returns. If any step above throws, the
                // end trace is not written.
                result.Rows.Add(newRow);
                WriteTraceMsg("GetAsDataTable end");
                return result;
            }
        }
        #endregion Methods
    }
    #endregion Class ErpInfoBase
}
