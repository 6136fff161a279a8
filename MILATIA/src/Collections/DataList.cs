/*
 * Turns the list into a DataTable by reflection. Columns come from the public properties of the
 * first element's runtime type. Each element becomes one row, with each cell filled from the
 * string form of that element's property value. An empty list yields a table with no columns and
 * no rows.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Data;
using System.Collections;

namespace MILATIA.Collections
{
	[Serializable]
	public class DataList<T> : List<T>
	{
		public DataList() : base()
		{}

		public DataList(IEnumerable<T> collection)
			: base(collection)
		{}


		public virtual System.Data.DataTable GetAsDataTable()
		{
			System.Text.RegularExpressions.Regex sysRex = new System.Text.RegularExpressions.Regex(@"(System[.a-zA-Z0-9]*)");
			System.Collections.Hashtable Datentypen = new System.Collections.Hashtable();
			System.Data.DataTable result = new System.Data.DataTable();
			if (Count > 0)
			{
				// Collects the DbType field names. A column gets a typed DataType only when its
				// type's short name is among these names; otherwise it gets Object.
				foreach (FieldInfo fInf in typeof(System.Data.DbType).GetFields())
				{
					Datentypen.Add(fInf.Name, null);
				}

				T oRow = this[0];
				PropertyInfo[] properties = oRow.GetType().GetProperties();

				foreach (PropertyInfo property in properties)
				{
					string typeName = property.PropertyType.FullName;
					if (sysRex.IsMatch(typeName))
					{
						MatchCollection mc = sysRex.Matches(typeName);
						// The last System match is used. For Nullable<int>, the full name yields
						// System.Nullable and then System.Int32, so the column becomes Int32.
						Type columnType = Type.GetType(mc[mc.Count - 1].ToString());
						System.Data.DataColumn column = new System.Data.DataColumn(property.Name);
						if (columnType != null && Datentypen.ContainsKey(columnType.Name))
						{
							column.DataType = columnType;
						}
						else
						{
							column.DataType = Type.GetType("System.Object");
						}
						result.Columns.Add(column);
					}
					else
					{
						// Types outside System keep the DataColumn's default data type.
						System.Data.DataColumn column = new System.Data.DataColumn(property.Name);
						result.Columns.Add(column);
					}
				}

				foreach (T objInfo in this)
				{
					System.Data.DataRow row = result.NewRow();
					foreach (PropertyInfo property in properties)
					{
						try
						{
							// Null values and array properties leave the cell as DBNull. Any other
							// failure except NotImplementedException is swallowed, so that cell
							// stays unset.
							if (property.GetValue(objInfo, null) != null && !property.PropertyType.IsArray)
							{
								row[property.Name] = property.GetValue(objInfo, null).ToString();
							}
						}
						catch (NotImplementedException)
						{
							row[property.Name] = "";
						}
						catch { }
					}
					result.Rows.Add(row);
				}
			}
			return result;
		}
	}
}
