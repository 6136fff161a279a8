using System;
using System.Collections.Generic;
using System.Data;
using MILATIA.Data;
using MILATIA.Data.OraOra.V2;
using OracleDbType = Oracle.DataAccess.Client.OracleDbType;
using Xunit;

namespace MILATIA.Tests.Oracle
{
    [Collection("Oracle")]
    public class OracleDBTests
    {
        private readonly OracleDatabase _Database;

        public OracleDBTests(OracleDatabase database)
        {
            _Database = database;
        }

        private OracleDB<string> NewDB()
        {
            return new OracleDB<string>(_Database.ConnectionString, EManageConnection.True);
        }

        [Fact]
        public void QueryIntoReaderAndObjects_ReaderClosesItselfAndTheConnectionAtTheEnd()
        {
            OracleDB<string> db = NewDB();
            db.Parameters.Add("p_min", OracleDbType.Decimal, ParameterDirection.Input, 2);
            OracleDataReader reader = db.DataReaders.Execute("artikel", "SELECT id, bez, preis FROM pkg_artikel.artikel WHERE id >= :p_min ORDER BY id");

            List<Tuple<int, string, decimal>> rows = new List<Tuple<int, string, decimal>>();
            while (reader.Read())
                rows.Add(Tuple.Create(reader.GetInt32("id"), reader.GetString("bez"), reader.GetDecimal("preis")));

            Assert.Equal(new[] { Tuple.Create(2, "Ölfilter", 9.95m), Tuple.Create(3, "Zündkerze", 4.50m) }, rows);
            Assert.Equal(0, db.DataReaders.OpenDataReader);
            Assert.False(db.IsConnected);
        }

        [Fact]
        public void ExecuteScalar_WithParameter()
        {
            OracleDB<string> db = NewDB();
            db.Parameters.Add("p_id", OracleDbType.Int32, ParameterDirection.Input, 2);

            Assert.Equal("Ölfilter", db.ExecuteScalar("SELECT bez FROM pkg_artikel.artikel WHERE id = :p_id"));
            Assert.False(db.IsConnected);

            // a whole number handed to a collection is the parameter's value, not its size
            OracleParameterCollection collection = new OracleParameterCollection();
            collection.Add("p_id", OracleDbType.Int32, ParameterDirection.Input, 3);
            db.Parameters.Clear();
            db.Parameters.AddRange(collection);
            Assert.Equal("Zündkerze", db.ExecuteScalar("SELECT bez FROM pkg_artikel.artikel WHERE id = :p_id"));
        }

        [Fact]
        public void ExecuteNonQuery_WithParameters_CountsRowsAndBlobKeepsConnectionOpen()
        {
            OracleDB<int> db = new OracleDB<int>(_Database.ConnectionString, EManageConnection.True);
            try
            {
                Assert.Equal(1, OracleDatabase.Insert(db, 100, "Wischerblatt", 12.00m, new byte[] { 9 }));
                Assert.True(db.IsConnected);   // a BLOB parameter keeps the managed connection open
                db.Close(false);

                db.Parameters.Clear();
                db.Parameters.Add("p_preis", OracleDbType.Decimal, ParameterDirection.Input, 13.50m);
                db.Parameters.Add("p_id", OracleDbType.Int32, ParameterDirection.Input, 100);
                Assert.Equal(1, db.ExecuteNonQuery("UPDATE pkg_artikel.artikel SET preis = :p_preis WHERE id = :p_id"));
                Assert.False(db.IsConnected);
                Assert.Equal(13.50m, db.ExecuteScalar("SELECT preis FROM pkg_artikel.artikel WHERE id = :p_id"));
            }
            finally
            {
                db.Parameters.Clear();
                db.Parameters.Add("p_id", OracleDbType.Int32, ParameterDirection.Input, 100);
                db.ExecuteNonQuery("DELETE FROM pkg_artikel.artikel WHERE id = :p_id");
            }
        }

        [Fact]
        public void ExecuteScalar_FailingStatement_ThrowsAndClosesTheConnection()
        {
            OracleDB<string> db = NewDB();

            Assert.ThrowsAny<Exception>(() => db.ExecuteScalar("SELECT nichtda FROM pkg_artikel.artikel"));
            Assert.False(db.IsConnected);
        }

        [Fact]
        public void ProcedureWithRefCursor_ReadsTheRowsAndDropsTheCursorParameter()
        {
            OracleDB<string> db = NewDB();
            db.Parameters.Add("p_min", OracleDbType.Decimal, ParameterDirection.Input, 2);
            // a procedure that fails leaves no cursor parameter behind for the next call
            Assert.ThrowsAny<Exception>(() => db.DataReaders.ExecuteProcedure("fehlt", "WAWI", "PKG_ARTIKEL", "NICHTDA", "p_cur"));
            Assert.Null(db.Parameters["p_cur"]);
            OracleDataReader reader = db.DataReaders.ExecuteProcedure("artikel", "WAWI", "PKG_ARTIKEL", "GET_ARTIKEL", "p_cur");

            Assert.Null(db.Parameters["p_cur"]);
            Assert.True(reader.Read());
            Assert.Equal("Ölfilter", reader.GetString("bez"));
            Assert.True(reader.Read());
            Assert.Equal(3, reader.GetInt64("id"));
            Assert.False(reader.Read());
            Assert.False(db.IsConnected);
        }

        [Fact]
        public void ProcedureWithOutParameters_GivesOracleValues()
        {
            OracleDB<string> db = NewDB();
            db.Parameters.Add("p_id", OracleDbType.Decimal, ParameterDirection.Input, 1);
            db.Parameters.Add("p_preis", OracleDbType.Decimal, ParameterDirection.Output);
            db.Parameters.Add("p_bez", OracleDbType.Varchar2, 40, ParameterDirection.Output);

            db.ExecuteProcedure("WAWI", "PKG_ARTIKEL", "GET_PREIS");

            Assert.Equal(49.90m, db.Parameters["p_preis"].Decimal);
            Assert.Equal(49, db.Parameters["p_preis"].Int32);
            Assert.Equal("Bremsscheibe", db.Parameters["p_bez"].String);
        }

        [Fact]
        public void Transaction_RollbackDropsAndCommitKeepsTheRow()
        {
            OracleDB<int> db = new OracleDB<int>(_Database.ConnectionString, EManageConnection.False);
            OracleDB<string> check = NewDB();
            check.Parameters.Add("p_id", OracleDbType.Int32, ParameterDirection.Input, 200);
            db.Open();
            try
            {
                db.BeginTransaction();
                OracleDatabase.Insert(db, 200, "Keilriemen", 20.00m, null);
                db.RollbackTransaction();
                Assert.Equal(0L, check.ExecuteScalar("SELECT count(*) FROM pkg_artikel.artikel WHERE id = :p_id"));

                db.BeginTransaction();
                OracleDatabase.Insert(db, 200, "Keilriemen", 20.00m, null);
                Assert.Equal(0L, check.ExecuteScalar("SELECT count(*) FROM pkg_artikel.artikel WHERE id = :p_id"));
                db.CommitTransaction();
                Assert.Equal(1L, check.ExecuteScalar("SELECT count(*) FROM pkg_artikel.artikel WHERE id = :p_id"));
            }
            finally
            {
                check.ExecuteNonQuery("DELETE FROM pkg_artikel.artikel WHERE id = :p_id");
                db.Close(true);
            }
        }
    }
}
