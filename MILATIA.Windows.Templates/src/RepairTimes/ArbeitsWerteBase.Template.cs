using System;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Data;
using MILATIA.Collections;
using MILATIA.Configuration;

namespace MILATIA.Windows.Templates.RepairTimes
{
	/// <summary>
	/// Ersetzt die Templatebasis für komplexe Typen. Liefert Funktionalität wie GetAsDataTable()
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public class ArbeitsWerteBase
	{
		/// <summary>
		/// Same timestamp format as TemplateBase.WriteTraceMessage, so entries from both line up in
		/// the trace output.
		/// </summary>
		public void WriteTraceMsg(string msg)
		{
	        Trace.WriteLine(new TimeSpan(DateTime.Now.Ticks).TotalMilliseconds.ToString() + "\t\t\t" + msg);
		}
		/// <summary>
		/// Erzeugt aus den Membern des aktuellen Templates eine DataTable.
		/// </summary>
		/// <returns>Eine DataTable mit den Membern und Rows der aktuellen Klasse</returns>
		public virtual DataTable GetAsDataTable()
		{
			WriteTraceMsg("GetAsDataTable start");
			
			// A standalone copy of TemplateBase.GetAsDataTable for classes outside that hierarchy;
			// changes to the column mapping must be made in both places.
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
					// The last match is used, so a nullable property gets its inner value type as
					// the column type.
					Type t = Type.GetType(matches[matches.Count - 1].ToString());
					DataColumn dc = new DataColumn(p.Name);
					dc.DataType = t != null && (t == p.PropertyType || t == Nullable.GetUnderlyingType(p.PropertyType)) ? t : typeof(object);
					dt.Columns.Add(dc);
				}
				else //type string durch null-Wert-Object
				{
					DataColumn dc = new DataColumn(p.Name);
					dt.Columns.Add(dc);
				}
			}
			DataRow dr = dt.NewRow();
			foreach (PropertyInfo p in myprops)
			{
				// Null values leave the cell empty; other values are stored as strings and
				// converted to the column type.
				if (p.GetValue(this, null) != null)
				{
					dr[p.Name] = p.GetValue(this, null).ToString();
				}
			}
			// Always returns a single row built from this instance.
			dt.Rows.Add(dr);
			WriteTraceMsg("GetAsDataTable end");
			return dt;
		}
	}
}
