/*
 * Abstract data-access base for the article area. Its lists, its config and its catalog, language
 * and country calls are virtual members whose base bodies throw NotImplementedException, so a
 * subclass has to supply them. GetDataTableLayout is the working method here. It reflects over the
 * public properties of a type named by a string and builds an empty DataTable with one column per
 * property. Each column is typed from the property's System type where that type can be resolved.
 */
using System;
using System.Data;

using MILATIA.Configuration;
using MILATIA.Collections;
using MILATIA.Windows.Templates;

using MILATIA.Windows.Templates;

using MILATIA.Globalization;

using System.Text.RegularExpressions;
using System.Data.Common;
using System.Data.Sql;
using System.Reflection;

namespace MILATIA.Windows.Templates.Articles {
	#region Class Articles

	[Serializable]
	[ConfigureClass()]
	public abstract class Articles: DalVorlage
    {
        # region Properties

        /// <summary>
        /// Each list and config property has a ConfigureProperty attribute in Create mode. The
        /// getters throw in this class, so reading one on a subclass that does not override it
        /// fails.
        /// </summary>
        [ConfigureProperty("ArtikelPageListe", ConfigMode = EConfigMode.Create)]
        public virtual ArtikelPageListe ArtikelPageListe
        {
            get { throw new NotImplementedException(); }
        }

        [ConfigureProperty("Artikelliste", ConfigMode = EConfigMode.Create)]
        public virtual Artikelliste Artikelliste
        {
            get { throw new NotImplementedException(); }
        }

        [ConfigureProperty("Config", ConfigMode = EConfigMode.Create)]
        public virtual ArticlesConfig Config
        {
            get { throw new NotImplementedException(); }
        }

        [ConfigureProperty("Suchbaumliste", ConfigMode = EConfigMode.Create)]
        public virtual Suchbaumliste Suchbaumliste
        {
            get { throw new NotImplementedException(); }
        }

        [ConfigureProperty("GenArtEinspKombiListe", ConfigMode = EConfigMode.Create)]
        public virtual GenArtEinspKombiListe GenArtEinspKombiListe
        {
            get { throw new NotImplementedException(); }
        }
        #endregion Properties


        # region Methods 

        public virtual  void ResetKatalog()
        {
            throw new NotImplementedException();
        }

        public virtual  Language [] GetSprachen()
        {
            throw new NotImplementedException();

        }

        public virtual  Country [] GetLaender()
        {
            throw new NotImplementedException();
        }


        /// <summary>
        /// diese Methode liefert eine Tabelle(DataTable mit Spaltenüberschriften und Typen) 
        /// in Abhängigkeit wie dieses Datenobjekt aussieht
        /// </summary>
        /// <param name="typ">Bezeichnung des Types als String</param>
        public DataTable GetDataTableLayout(string typ)
        {
            Regex regex = new Regex(@"(System.[a-zA-Z0-9]*)");
            // typ must be a name that Type.GetType can resolve; otherwise t is null and the
            // GetProperties call below fails.
            Type t = Type.GetType(typ);
            DataTable result = new DataTable();
           
            PropertyInfo[] properties = t.GetProperties();

            foreach(PropertyInfo pi in properties)
            {
                string fullname = pi.PropertyType.FullName;
                if (regex.IsMatch(fullname))
                {
                    // All System matches in the type name are collected, and only the last one is
                    // used. A nullable property's FullName contains System.Nullable followed by
                    // the inner type's name.
                    MatchCollection mc = regex.Matches(fullname);
                    Type columnType = Type.GetType(mc[mc.Count - 1].ToString());
                    DataColumn newCol = new DataColumn(pi.Name);
                    // The resolved type is kept only if it equals the property type or its
                    // nullable underlying type; otherwise the column is typed object. Example: an
                    // int property has FullName System.Int32, which resolves to Int32 and equals
                    // the property type, so the column is Int32.
                    newCol.DataType = columnType != null && (columnType == pi.PropertyType || columnType == Nullable.GetUnderlyingType(pi.PropertyType)) ? columnType : typeof(object);
                    result.Columns.Add(newCol);
                } else {
                    // A property whose type name has no System match gets a column with
                    // DataColumn's default type, string.
                    DataColumn newCol = new DataColumn(pi.Name);
                    result.Columns.Add(newCol);
                }
            }
            // The table is returned with columns only and no rows.
            return result;
        }


        /// <summary>
        /// Does nothing here, and it is not virtual, so a subclass can only hide it, not override
        /// it.
        /// </summary>
        public void ReloadConfig()
        {
        }
        #endregion Methods
	}


	#endregion Class Articles


    
}
