/*
 * Keeps database parameters for one command by name. Each Add overload builds a provider parameter
 * from the library's own ORADBType and Direction values and stores it under its name, so a later
 * Add with the same name replaces the earlier entry. The Obsolete attribute is set to error, so
 * any code that references this class fails to compile.
 */
using System;
using MILATIA.Collections;
using Oracle.DataAccess.Client;
using System.Data;

namespace MILATIA.Data.OraOra
{
  /// <summary>
  /// Parameter-Collection
  /// </summary>
    [Obsolete("Bitte MILATIA.Data.OraOra.V2.OracleParameterCollection benutzen", true)]
  public class OracleParameterCollection
  	{
    /// <summary>
    /// enthaelt alle Datenbankparameter
    /// </summary>
    private ManagedDictionary<string,OracleParameter> _Parameter;
    /// <summary>
    /// Konstruktor
    /// </summary>
    public OracleParameterCollection()
      {
      // Every Add, Remove, Clear and indexer call goes through this one dictionary, keyed by
      // parameter name.
      _Parameter = new ManagedDictionary<string,OracleParameter>();
      }
    /// <summary>
    /// Parameter hinzufuegen
    /// </summary>
    public void Add(string name, ORADBType dbType, Direction direction)
    	{
      // The casts map by underlying number, so each ORADBType member must carry the same numeric
      // value as the OracleDbType it stands for, and each Direction member the same value as its
      // ParameterDirection.
      _Parameter[name] = new OracleParameter(name,(OracleDbType)dbType);
      _Parameter[name].Direction = (ParameterDirection)direction;
    	}
    /// <summary>
    /// Parameter hinzufuegen
    /// </summary>
    public void Add(string name, int size, ORADBType dbType, Direction direction)
    	{
      _Parameter[name] = new OracleParameter(name,(OracleDbType)dbType,size);
      _Parameter[name].Direction = (ParameterDirection)direction;
    	}
    /// <summary>
    /// Parameter hinzufuegen
    /// </summary>
    public void Add(string name, ORADBType dbType, object wert, Direction direction)
    	{
      _Parameter[name] = new OracleParameter(name,(OracleDbType)dbType);
      _Parameter[name].Direction = (ParameterDirection)direction;
      // Because && binds tighter than ||, null or a string of length zero becomes DBNull.Value. A
      // string of spaces such as " " is not empty here and is stored as given, as are 0 and false.
      if (wert == null || wert.GetType() == typeof(string) && wert.ToString().Length == 0)
        _Parameter[name].Value = DBNull.Value;
      else
        _Parameter[name].Value = wert;
    	}
    /// <summary>
    /// Parameter hinzufuegen
    /// </summary>
    public void Add(string name, int size, ORADBType dbType, object wert, Direction direction)
      {
      _Parameter[name] = new OracleParameter(name,(OracleDbType)dbType,size);
      _Parameter[name].Direction = (ParameterDirection)direction;
      if (wert == null || wert.GetType() == typeof(string) && wert.ToString().Length == 0)
        _Parameter[name].Value = DBNull.Value;
      else
        _Parameter[name].Value = wert;
      }
    /// <summary>
    /// Parameter hinzufuegen
    /// </summary>
    public void Add(string name, int size, ORADBType dbType, string sourceColumn)
    	{
      // This overload passes the size and source column to the provider constructor but sets no
      // direction, so Direction stays at the provider default.
      _Parameter[name] = new OracleParameter(name,(OracleDbType)dbType,size,sourceColumn);
    	}
    /// <summary>
    /// Parameter hinzufuegen
    /// </summary>
    public void Add(string name, ORADBType dbType, string sourceColumn)
    	{
      _Parameter[name] = new OracleParameter(name,(OracleDbType)dbType);
      _Parameter[name].SourceColumn = sourceColumn;
    	}
    /// <summary>
    /// Parameter entfernen
    /// </summary>
    public void Remove(string name)
    	{
    	_Parameter.Remove(name);
    	}
    /// <summary>
    /// alle Parameter entfernen
    /// </summary>
    public void Clear()
    	{
    	_Parameter.Clear();
    	}
    /// <summary>
    /// Zugriff auf einen Parameter ueber seinen Namen
    /// </summary>
    public OracleParameter this[string name]
    	{
      // The setter can store a parameter under a key that differs from its ParameterName.
      set {_Parameter[name] = value;}
      get {return _Parameter[name];}
    	}
    /// <summary>
    /// gibt alle Parameter als Array zurueck
    /// </summary>
    internal OracleParameter[] AllParameter
    	{
      get
        {
        return _Parameter.ValuesToArray();
        }
    	}
  	}
}
