/*
 * Abstract serializable DalVorlage subtype whose only method builds an empty DataTable whose
 * columns mirror the public properties of a type named by a string.
 */
using System;

using MILATIA.Collections;
using MILATIA.Globalization;
using System.Xml.Serialization;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;

namespace MILATIA.Windows.Templates.ErpInfo
{
	[Serializable()]
	public abstract class ErpInfos: DalVorlage
	{
		#region "Infomaterial"

		/// <summary>
		/// Type.GetType returns null for a name it cannot resolve, and the GetProperties call then
		/// throws NullReferenceException. A type with no public properties yields a table with no
		/// columns.
		/// </summary>
		public virtual DataTable GetDataTableLayout(string typ)
		{
			// Finds runs that start with System, a following character and then letters or digits,
			// such as System.String inside a generic type's full name.
			Regex r=new Regex(@"(System.[a-zA-Z0-9]*)");
			
			Type t=Type.GetType(typ);
			
			DataTable res=new DataTable();
			
			PropertyInfo[] arrprop=t.GetProperties();
			string proptyp;
			foreach (PropertyInfo prop in arrprop)
			{
				proptyp=prop.PropertyType.FullName;
				if ( r.IsMatch(proptyp) ) 
        {
					MatchCollection matches=r.Matches(proptyp);
					
				  // The last match is used. For a List<string> property the full name ends in
				  // System.String, which is neither the property type nor a Nullable underlying
				  // type, so the next line falls back to object.
				  Type proptype=Type.GetType(matches[matches.Count-1].ToString());
					DataColumn col=new DataColumn(prop.Name);
					// Accepts the resolved type only if it equals the property type or, for
					// Nullable<T>, equals T. A string property therefore gets a String column, and
					// a Nullable<int> whose last match resolves to Int32 gets an Int32 column.
					col.DataType = proptype != null && (proptype == prop.PropertyType || proptype == Nullable.GetUnderlyingType(prop.PropertyType)) ? proptype : typeof(object);
					res.Columns.Add(col);
				}
				else
        {
				  // Reached when the full name has no System segment; the column keeps DataTable's
				  // default string type.
				  DataColumn col=new DataColumn(prop.Name);
					res.Columns.Add(col);
				}					
			}
			
			return res;
		}

		#endregion

	}
}
