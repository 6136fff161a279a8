using System.Data;
using MILATIA.Data.MsOra;
using Xunit;

namespace MILATIA.Tests.Oracle
{
    [Collection("Oracle")]
    public class ORADBTests
    {
        private readonly OracleDatabase _Database;

        public ORADBTests(OracleDatabase database)
        {
            _Database = database;
        }

        private ORADB NewDB()
        {
            return new ORADB(1, _Database.ConnectionString, true);
        }

        [Fact]
        public void GetDataTable_WithSQL()
        {
            ORADB db = NewDB();

            DataTable table = db.GetDataTable_WithSQL("SELECT id, bez FROM pkg_artikel.artikel ORDER BY id", "artikel");

            Assert.Equal("artikel", table.TableName);
            Assert.Equal(3, table.Rows.Count);
            Assert.Equal("Zündkerze", table.Rows[2]["bez"]);
            Assert.False(db.IsConnected);
        }

        [Fact]
        public void ExecuteReader_WithParameters_ClosesAfterTheLastRow()
        {
            ORADB db = NewDB();
            db.AddParameter("p_bez", ORADBType.VarChar, "Ölfilter", Direction.Input);
            db.AddParameter("p_preis", ORADBType.Decimal, 5, Direction.Input);

            db.ExecuteReader(0, "SELECT id, preis, bild FROM pkg_artikel.artikel WHERE bez = :p_bez AND preis > :p_preis");

            Assert.True(db.ReadReader(0));
            Assert.Equal(2, db.GetReaderValue_Byte(0, 0));
            Assert.Equal(9.95m, db.GetReaderValue(0, "PREIS"));
            Assert.False(db.ReadReader(0));
            Assert.False(db.IsConnected);
        }

        [Fact]
        public void ExecuteStoredProc_WithRefCursor()
        {
            ORADB db = NewDB();
            db.AddParameter("p_min", ORADBType.Decimal, 3, Direction.Input);
            // a procedure that fails leaves neither its cursor parameter nor an open connection
            Assert.ThrowsAny<System.Exception>(() => db.GetDataTable_WithProc("WAWI.PKG_ARTIKEL.NICHTDA", "p_cur", "x"));
            Assert.False(db.IsConnected);

            db.ExecuteStoredProc(0, "WAWI.PKG_ARTIKEL.GET_ARTIKEL", "p_cur");

            Assert.Single(db.GetOraParams);
            Assert.True(db.ReadStorecProc(0));
            Assert.Equal("Zündkerze", db.GetStoredProcValue(0, "bez"));
            Assert.Equal("", db.GetStoredProcValue(0, "bild"));   // NULL comes back as ""
            Assert.True(db.IsReaderValue_DBNull(0, "bild"));
            Assert.False(db.ReadStorecProc(0));
            Assert.False(db.IsConnected);
        }

        [Fact]
        public void Transaction_WithManagedConnection_KeepsTheConnectionUntilCommit()
        {
            ORADB db = NewDB();
            ORADB check = NewDB();
            db.OpenDB();
            db.BeginTransaction();
            try
            {
                db.AddParameter("p_id", ORADBType.Int32, 300, Direction.Input);
                db.ExecuteNonQuery("INSERT INTO pkg_artikel.artikel (id, bez) VALUES (:p_id, 'Keilriemen')");
                Assert.True(db.IsConnected);
                db.CommitTransaction();
                Assert.Equal(1L, check.ExecuteScalar("SELECT count(*) FROM pkg_artikel.artikel WHERE id = 300"));
            }
            finally
            {
                check.ExecuteNonQuery("DELETE FROM pkg_artikel.artikel WHERE id = 300");
                db.CloseDB();
            }
        }

        [Fact]
        public void Update_WithSQL_AfterInsert_WithSql_RunsNoUpdateForAddedRows()
        {
            ORADB db = NewDB();
            db.AddParameter("p_id", ORADBType.Int32, "id");
            db.AddParameter("p_bez", ORADBType.VarChar, "bez");
            DataTable table = db.GetDataTable_WithSQL("SELECT id, bez FROM pkg_artikel.artikel WHERE id = 3", "artikel");
            try
            {
                table.Rows.Add(401, "Luftfilter");
                db.Insert_WithSql("INSERT INTO pkg_artikel.artikel (id, bez) VALUES (:p_id, :p_bez)", table);
                table.Rows[0]["bez"] = "Zündkerze";
                table.Rows.Add(402, "Innenraumfilter");

                // the added row finds no insert command instead of running the update statement
                Assert.Throws<System.InvalidOperationException>(() => db.Update_WithSQL("UPDATE pkg_artikel.artikel SET bez = :p_bez WHERE id = :p_id", table));
                Assert.Equal(DataRowState.Added, table.Rows[2].RowState);
            }
            finally
            {
                db.RemoveAllParameters();
                db.ExecuteNonQuery("DELETE FROM pkg_artikel.artikel WHERE id > 400");
            }
        }

        [Fact]
        public void GetReaderValue_Lob()
        {
            ORADB db = NewDB();
            db.AddParameter("p_id", ORADBType.Int32, 1, Direction.Input);

            db.ExecuteReader(0, "SELECT bild FROM pkg_artikel.artikel WHERE id = :p_id");

            Assert.True(db.ReadReader(0));
            Assert.Equal(new byte[] { 1, 2, 3 }, db.GetReaderValue_Lob(0, "BILD"));
            db.CloseReader(0);
            Assert.False(db.IsConnected);
        }
    }
}
