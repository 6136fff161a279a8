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
				System.Data.DbType dbType = System.Data.DbType.AnsiString;
				foreach (FieldInfo fInf in dbType.GetType().GetFields())
				{
					Datentypen.Add(fInf.Name, null);
				}

				T oRow = this[0];
				PropertyInfo[] propInfo = oRow.GetType().GetProperties();

				foreach (PropertyInfo propInfos in propInfo)
				{
					string typeName = propInfos.PropertyType.FullName;
					if (sysRex.IsMatch(typeName))
					{
						MatchCollection mc = sysRex.Matches(typeName);
						Type pInf = Type.GetType(mc[mc.Count - 1].ToString());
						System.Data.DataColumn column = new System.Data.DataColumn(propInfos.Name);
						if (pInf != null && Datentypen.ContainsKey(pInf.Name))
						{
							column.DataType = pInf;
						}
						else
						{
							column.DataType = Type.GetType("System.Object");
						}
						result.Columns.Add(column);
					}
					else
					{
						System.Data.DataColumn column = new System.Data.DataColumn(propInfos.Name);
						result.Columns.Add(column);
					}
				}

				foreach (T objInfo in this)
				{
					System.Data.DataRow row = result.NewRow();
					foreach (PropertyInfo propInfos in propInfo)
					{
						try
						{
							if (propInfos.GetValue(objInfo, null) != null && !propInfos.PropertyType.IsArray)
							{
								string input = propInfos.GetValue(objInfo, null).ToString();
								row[propInfos.Name] = input;
							}
						}
						catch (NotImplementedException)
						{
							row[propInfos.Name] = "";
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
