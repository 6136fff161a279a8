/*
 * Builds an empty DataTable whose columns mirror the public properties of a type named by string,
 * typing each column from a resolvable System type and otherwise using object or the column
 * default.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using MILATIA;
using MILATIA.Collections;
using MILATIA.Configuration;
using MILATIA.Globalization;


// ReSharper disable CheckNamespace
namespace MILATIA.Windows.Templates.RepairTimes {
    [Serializable()]
    [ConfigureClass()]
    // ReSharper restore CheckNamespace
	public abstract class ArbeitsWerte : DalVorlage {
		#region Methods
        public virtual DataTable GetDataTableLayout(string typ) {
            Regex r = new Regex(@"(System.[a-zA-Z0-9]*)");
            // typ must be a name Type.GetType resolves; otherwise t is null and GetProperties
            // fails.
            Type t = Type.GetType(typ);
            DataTable dtb = new DataTable();
            System.Reflection.PropertyInfo[] pi = t.GetProperties();
            foreach (System.Reflection.PropertyInfo p in pi) {
                string s = p.PropertyType.FullName;
                if (r.IsMatch(s)) {
                    MatchCollection mc = r.Matches(s);
                    Type type = Type.GetType(mc[mc.Count - 1].ToString());
                    DataColumn dco = new DataColumn(p.Name);
                    // For int? the last match is System.Int32, the Nullable underlying type, so
                    // the column is int; for List<string> it is System.String, which fits neither
                    // test, so the column is object.
                    dco.DataType = type != null && (type == p.PropertyType || type == Nullable.GetUnderlyingType(p.PropertyType)) ? type : typeof(object);
                    dtb.Columns.Add(dco);
                } else {
                    // No System name occurs in the type's full name, so the column keeps
                    // DataColumn's default string type.
                    DataColumn dco = new DataColumn(p.Name);
                    dtb.Columns.Add(dco);
                }
            }
            return dtb;
        }
		#endregion

	}
}
