using System;
using System.Data.OracleClient;
using MILATIA.Collections;

namespace MILATIA.Data.MsOra
{
	/// <summary>
	/// Sammel-Klasse für Oracle-Parameter.
	/// </summary>	
	public class OracleParameterCollection
	{
		/// <summary>
		/// Keyed by parameter name; Add with an existing name replaces the earlier parameter
		/// instead of adding a second one.
		/// </summary>
		private ManagedDictionary<string, OracleParameter> _Parameter;
		/// <summary>
		/// Erstellt eine OracleParameterCollection-Objekt.
		/// </summary>
		public OracleParameterCollection()
		{
			_Parameter = new ManagedDictionary<string, OracleParameter>();
		}

		/// <summary>
		/// Fügt einen neuen Parameter hinzu. Die Werteübergabe der Parameter erfolgt sequenziell.
		/// Parameter werden immer nach Position befüllt!
		/// </summary>
		/// <param name="name">Name des Parameters</param>
		/// <param name="dbType">Datentyp des Parameters</param>
		/// <param name="direction">Richtung des Parameters</param>
		public void Add(string name, ORADBType dbType, Direction direction)
		{
			// ORADBType and Direction are cast straight to OracleType and ParameterDirection, so
			// their numeric values must match those enums.
			this._Parameter[name] = new OracleParameter(name, (OracleType)dbType);
			this._Parameter[name].Direction = (System.Data.ParameterDirection)direction;
		}
		/// <summary>
		/// Fügt einen neuen Parameter hinzu. Die Werteübergabe der Parameter erfolgt sequenziell.
		/// Parameter werden immer nach Position befüllt!
		/// </summary>
		/// <param name="name">Name des Parameters</param>
		/// <param name="size">Länge des Parameters(benötigt für Char und VarChar Parameter)</param>
		/// <param name="dbType">Datentyp des Parameters</param>
		/// <param name="direction">Richtung des Parameters</param>
		public void Add(string name, int size, ORADBType dbType, Direction direction)
		{
			this._Parameter[name] = new OracleParameter(name, (OracleType)dbType, size);
			this._Parameter[name].Direction = (System.Data.ParameterDirection)direction;
		}
		/// <summary>
		/// Fügt einen neuen Parameter hinzu. Die Werteübergabe erfolgt in der Reihenfolge der Zuordnung!
		/// </summary>
		/// <param name="name">Name des Parameters</param>
		/// <param name="dbType">Datentyp des Parameters</param>
		/// <param name="wert">Wert des Parameters</param>
		/// <param name="direction">Richtung des Parameters</param>
		public void Add(string name, ORADBType dbType, object wert, Direction direction)
		{
			this._Parameter[name] = new OracleParameter(name, (OracleType)dbType);
			this._Parameter[name].Direction = (System.Data.ParameterDirection)direction;
			// Null and the empty string are both sent as DBNull; any other value, including a
			// whitespace-only string, is passed on as given.
			if(wert == null || (wert.GetType() == "".GetType() && wert.ToString().Length == 0))
				this._Parameter[name].Value = System.DBNull.Value;
			else
				this._Parameter[name].Value = wert;
		}
		/// <summary>
		/// Fügt einen neuen Parameter hinzu. Die Werteübergabe erfolgt in der Reihenfolge der Zuordnung!
		/// </summary>
		/// <param name="name">Name des Parameters</param>
		/// <param name="size">Länge des Parameters(benötigt für Char und VarChar Parameter)</param>
		/// <param name="dbType">Datentyp des Parameters</param>
		/// <param name="wert">Wert des Parameters</param>
		/// <param name="direction">Richtung des Parameters</param>
		public void Add(string name, int size, ORADBType dbType, object wert, Direction direction)
		{
			this._Parameter[name] = new OracleParameter(name, (OracleType)dbType, size);
			this._Parameter[name].Direction = (System.Data.ParameterDirection)direction;
			// Same null rule as the overload without size.
			if(wert == null || (wert.GetType() == "".GetType() && wert.ToString().Length == 0))
				this._Parameter[name].Value = System.DBNull.Value;
			else
				this._Parameter[name].Value = wert;
		}
		/// <summary>
		/// Fügt einen neuen Parameter hinzu. Die Werteübergabe erfolgt in der Reihenfolge der Zuordnung!
		/// </summary>
		/// <param name="name">Name des Parameters</param>
		/// <param name="size">Länge des Parameters(benötigt für Char und VarChar Parameter)</param>
		/// <param name="dbType">Datentyp des Parameters</param>
		/// <param name="sourceColumn">Quelle der Spalte die eine Beziehung zu dem Sourcecolumn hat</param>
		public void Add(string name, int size, ORADBType dbType, string sourceColumn)
		{
			// No Direction or Value is set here, so the OracleParameter defaults apply.
			_Parameter[name] = new OracleParameter(name, (OracleType)dbType, size, sourceColumn);
		}
		/// <summary>
		/// Fügt einen neuen Parameter hinzu. Die Werteübergabe erfolgt in der Reihenfolge der Zuordnung!
		/// </summary>
		/// <param name="name">Name des Parameters</param>
		/// <param name="dbType">Datentyp des Parameters</param>
		/// <param name="sourceColumn">Quelle der Spalte die eine Beziehung zu dem Sourcecolumn hat</param>
		public void Add(string name, ORADBType dbType, string sourceColumn)
		{
			_Parameter[name] = new OracleParameter(name, (OracleType)dbType);
			_Parameter[name].SourceColumn = sourceColumn;				
		}
		/// <summary>
		/// Entfernt einen vorhandenen Parameter anhand seines Namens
		/// </summary>
		/// <param name="name">der Name des zu entfernenden Parameters</param>
		public void Remove(string name)
		{
			this._Parameter.Remove(name);
		}
		/// <summary>
		/// Entfernt alle Parameter aus der Sammlung
		/// </summary>
		public void Clear()
		{
			this._Parameter.Clear();
		}
		/// <summary>
		/// Liefert einen Parameter zum angegebenen Namen
		/// </summary>
		public OracleParameter this[string name]
		{
			set{this._Parameter[name] = value;}
			get{return this._Parameter[name];}
		}
		/// <summary>
		/// liefert alle Parameter der Sammlung als Array
		/// </summary>
		internal OracleParameter[] AllParameter
		{
			// The array order is the order in which the ManagedDictionary returns its values, and
			// the commands bind the parameters in that order.
			get{return this._Parameter.ValuesToArray();}
		}
	}
}
