using System;
using System.Reflection;
using System.Data;
using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Globalization;

namespace MILATIA.Windows.Templates.Vehicles
{
	/// <summary>
	/// Bietet die Zugriffs- und Managementfunktionalität für den Vehicles Datenservice
	/// </summary>
	[Serializable]
	[ConfigureClass]
	public abstract class Vehicles : DalVorlage
	{
		#region Methods
		/// <summary>
		/// Returns the Layout of the type as DataTable
		/// </summary>
		/// <param name="typ">The name of the type</param>
		/// <returns>DataTable</returns>
		public DataTable GetDataTableLayout(string typ)
		{
			// Uses the same column mapping as TemplateBase.GetAsDataTable but returns the table
			// without rows.
			System.Text.RegularExpressions.Regex _rel = new System.Text.RegularExpressions.Regex("(System.[a-zA-Z0-9]*)");
			// The type name must resolve through Type.GetType; outside the calling or core
			// assembly an assembly-qualified name is required, otherwise the result is null and
			// the next call throws.
			Type me = Type.GetType(typ);
			DataTable dt = new DataTable();
			PropertyInfo[] myprops = me.GetProperties();

			foreach (PropertyInfo p in myprops)
			{
				string curType = p.PropertyType.FullName;
				if (_rel.IsMatch(curType)) //Ist ein typisierter DataColumn-Typ (z.B. System.Int16)
				{
					System.Text.RegularExpressions.MatchCollection matches = _rel.Matches(curType);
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
			return dt;
		}
		/// <summary>
		/// Empty in this base class.
		/// </summary>
		public void ReloadConfig() 
		{

		}

		#endregion Methods
	}
}
