using System;
using System.Diagnostics;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace MILATIA.Windows.Templates
{
	/// <summary>
	/// Ersetzt die Templatebasis für komplexe Typen. Liefert Funktionalität wie GetAsDataTable()
	/// </summary>
	[Serializable()]
	public class TemplateBase
	{
		public void WriteTraceMessage(string msg)
		{
			// Prefixes the message with the current tick count as milliseconds, so entries in the
			// trace output can be ordered and timed against each other.
			Trace.WriteLine(new TimeSpan(DateTime.Now.Ticks).TotalMilliseconds.ToString() + "\t\t\t" + msg);
		}
		/// <summary>
		/// Erzeugt aus den Membern des aktuellen Templates eine DataTable.
		/// </summary>
		/// <returns>Eine DataTable mit den Membern und Rows der aktuellen Klasse</returns>
		public virtual DataTable GetAsDataTable()
		{
			Trace.WriteLine("GetAsDataTable start");

			// The pattern is unescaped, so the dot matches any character; it picks out
			// namespace-qualified system type names inside the property type's full name.
			Regex _rel = new Regex("(System.[a-zA-Z0-9]*)");
			DataTable dt = new DataTable();
			Type me = GetType();
			PropertyInfo[] myprops = me.GetProperties();

			foreach (PropertyInfo p in myprops)
			{
				string curType = p.PropertyType.FullName;
				if (_rel.IsMatch(curType)) //Ist ein typisierter DataColumn-Typ (z.B. System.Int16)
				{
					MatchCollection matches = _rel.Matches(curType);
					// The last match is used, so for a nullable type such as Nullable of Int16 the
					// column gets the inner value type rather than the wrapper.
					Type t = Type.GetType(matches[matches.Count - 1].ToString());
					DataColumn dc = new DataColumn(p.Name);
					dc.DataType = t != null && (t == p.PropertyType || t == Nullable.GetUnderlyingType(p.PropertyType)) ? t : typeof(object);
					dt.Columns.Add(dc);
				}
				else //type string durch null-Wert-Object
				{
					// Property types outside the pattern get an untyped column, which the data
					// table treats as string.
					DataColumn dc = new DataColumn(p.Name);
					dt.Columns.Add(dc);
				}
			}
			DataRow dr = dt.NewRow();
			foreach (PropertyInfo p in myprops)
			{
				// Null property values are skipped and leave the cell empty; every other value is
				// written as its string form and converted to the column type.
				if (p.GetValue(this, null) != null)
				{
					dr[p.Name] = p.GetValue(this, null).ToString();
				}
			}
			// The table always holds exactly one row, built from this instance.
			dt.Rows.Add(dr);
			Trace.WriteLine("GetAsDataTable end");
			return dt;
		}
	}
}
