using System;
using System.Data;
using MILATIA.Data;
using MILATIA.Data.OraOra.V2;
using Oracle.DataAccess.Client;
using Xunit;

namespace MILATIA.Tests.Oracle
{
    /// <summary>
    /// The test database named by the setting MILATIA_ORACLE_TEST (a PostgreSQL connection string, see
    /// README): a table and the functions that stand for the package PKG_ARTIKEL, made here and dropped
    /// at the end.
    /// </summary>
    public class OracleDatabase : IDisposable
    {
        public readonly string ConnectionString = Environment.GetEnvironmentVariable("MILATIA_ORACLE_TEST")
            ?? throw new InvalidOperationException("MILATIA_ORACLE_TEST is not set (see README)");

        public OracleDatabase()
        {
            OracleDB<int> db = new OracleDB<int>(ConnectionString, EManageConnection.True);
            db.ExecuteNonQuery(
                "DROP SCHEMA IF EXISTS pkg_artikel CASCADE; CREATE SCHEMA pkg_artikel;" +
                "CREATE TABLE pkg_artikel.artikel (id numeric PRIMARY KEY, bez varchar(40), preis numeric(10,2), bild bytea);" +
                "CREATE FUNCTION pkg_artikel.get_artikel(p_min numeric) RETURNS SETOF pkg_artikel.artikel" +
                " AS 'SELECT * FROM pkg_artikel.artikel WHERE id >= p_min ORDER BY id' LANGUAGE sql;" +
                "CREATE FUNCTION pkg_artikel.get_preis(p_id numeric, OUT p_preis numeric, OUT p_bez varchar)" +
                " AS 'SELECT preis, bez FROM pkg_artikel.artikel WHERE id = p_id' LANGUAGE sql;");
            Insert(db, 1, "Bremsscheibe", 49.90m, new byte[] { 1, 2, 3 });
            Insert(db, 2, "Ölfilter", 9.95m, new byte[] { 4 });
            Insert(db, 3, "Zündkerze", 4.50m, null);
            db.Close(true);
        }

        internal static object Insert(OracleDB<int> db, int id, string bez, decimal preis, byte[] bild)
        {
            db.Parameters.Clear();
            db.Parameters.Add("p_id", OracleDbType.Int32, ParameterDirection.Input, id);
            db.Parameters.Add("p_bez", OracleDbType.Varchar2, ParameterDirection.Input, bez);
            db.Parameters.Add("p_preis", OracleDbType.Decimal, ParameterDirection.Input, preis);
            db.Parameters.Add("p_bild", OracleDbType.Blob, ParameterDirection.Input, bild);
            return db.ExecuteNonQuery("INSERT INTO pkg_artikel.artikel VALUES (:p_id, :p_bez, :p_preis, :p_bild)");
        }

        public void Dispose()
        {
            new OracleDB<int>(ConnectionString, EManageConnection.True).ExecuteNonQuery("DROP SCHEMA pkg_artikel CASCADE");
        }
    }

    [CollectionDefinition("Oracle")]
    public class OracleCollection : ICollectionFixture<OracleDatabase>
    {
    }
}
