using System;
using System.Data;
using System.Drawing;
using System.Linq;
using MILATIA.Windows.Templates.Articles;
using MILATIA.Windows.Templates.ErpInfo;
using MILATIA.Windows.Templates.RepairTimes;
using MILATIA.Windows.Templates.Vehicles;
using Xunit;

namespace MILATIA.Tests.Templates
{
    public class TemplateTests
    {
        class TestEinspeiser : Einspeiser { }
        class TestGenArt : GenArt { }
        class TestGenArtEinspKombi : GenArtEinspKombi { }
        class TestArtikel : Artikel { }
        class TestHauptarbeit : Hauptarbeit { }
        class TestArticles : Articles { }
        class TestVehicles : Vehicles { }
        class TestArbeitsWerte : ArbeitsWerte { }
        class TestErpInfos : ErpInfos { }
        class VersionedVehicles : Vehicles { public VersionedVehicles() { _dalSource = "Oracle"; _dalVersion = "2.1"; } }

        static string[] Columns(DataTable dt)
        {
            return dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName + ":" + c.DataType.Name).ToArray();
        }

        [Fact]
        public void RowAndLayoutsOfTemplatesWithBitmapNullableEnumAndListProperties()
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            {
                TestArtikel artikel = new TestArtikel { Einspeiser = new TestEinspeiser { SortNr = 3 }, Bez = "Filter",
                    HasPic = bmp, Source = ESuchQuelle.OENr, WkAnzahl = 2.5 };
                DataTable row = artikel.GetAsDataTable();
                Assert.Equal(1, row.Rows.Count);
                Assert.Equal(typeof(object), row.Columns["HasPic"].DataType);
                Assert.Equal("System.Drawing.Bitmap", row.Rows[0]["HasPic"]);
                Assert.Equal("OENr", row.Rows[0]["Source"]);
                Assert.Equal(2.5, row.Rows[0]["WkAnzahl"]);
                Assert.Equal(DBNull.Value, row.Rows[0]["EkPreis"]);
                Assert.Equal(3, row.Rows[0]["SortNr"]);
                Assert.Equal("Filter", row.Rows[0]["Bez"]);

                string typ = typeof(Artikel).FullName;
                foreach (DataTable layout in new[] { new TestArticles().GetDataTableLayout(typ), new TestVehicles().GetDataTableLayout(typ),
                    new TestArbeitsWerte().GetDataTableLayout(typ), new TestErpInfos().GetDataTableLayout(typ) })
                {
                    Assert.Equal(0, layout.Rows.Count);
                    Assert.Equal(Columns(row), Columns(layout));
                }

                DataTable arbeit = new TestHauptarbeit { Wk = bmp, AwWert = 1.5 }.GetAsDataTable();
                Assert.Equal(typeof(object), arbeit.Columns["Wk"].DataType);
                Assert.Equal(1.5, arbeit.Rows[0]["AwWert"]);
            }
        }

        [Fact]
        public void DerivedGettersReadGenArtAndEinspeiser()
        {
            TestEinspeiser einspeiser = new TestEinspeiser { EinspNr = 12, Alias = "Bosch", SortNr = 4 };
            TestGenArtEinspKombi kombi = new TestGenArtEinspKombi { GenArt = new TestGenArt { GenArtNr = 7, Bez = "Ölfilter" }, Einspeiser = einspeiser };
            Assert.Equal("Bosch", kombi.EinspeiserBez);
            Assert.Equal(12, kombi.EinspeiserNr);
            Assert.Equal("Ölfilter", kombi.GenartBez);
            Assert.Equal(7, kombi.GenartNr);
            Assert.Equal(4, kombi.SortNr);
            Assert.Equal(4, new TestArtikel { Einspeiser = einspeiser }.SortNr);
        }

        [Fact]
        public void DalVersionIsTheVersionNotTheSource()
        {
            Assert.Equal("2.1", new VersionedVehicles().DalVersion);
        }
    }
}
