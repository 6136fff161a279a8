using System.Data;
using MILATIA.Globalization;
using Xunit;

namespace MILATIA.Tests.Core
{
    public class LanguageDataSetLoaderTests
    {
        internal static DataSet CreateLanguageDataSet()
        {
            DataSet ds = new DataSet();
            DataTable sprachen = ds.Tables.Add("sprachen");
            foreach (string column in new[] { "sprnr", "bez", "isocode", "wincodepage", "substspr", "image" })
                sprachen.Columns.Add(column, typeof(object));
            sprachen.Rows.Add(4, "Englisch", "en", 1252, null, null);
            sprachen.Rows.Add(1, "Deutsch", "de", 1252, 4, null);
            DataTable texte = ds.Tables.Add("texte");
            texte.Columns.Add("sprnr", typeof(short));
            texte.Columns.Add("beznr", typeof(int));
            texte.Columns.Add("bez", typeof(string));
            texte.Rows.Add((short)4, 10, "Cancel");
            texte.Rows.Add((short)4, 11, "Update");
            texte.Rows.Add((short)1, 10, "Abbrechen");
            return ds;
        }

        [Fact]
        public void TextsComeFromTheDataSetWithFallbackAndMissingKey()
        {
            LanguageDataSetLoader loader = new LanguageDataSetLoader();
            loader.LoadFromDataSet(null, CreateLanguageDataSet(), false);

            Assert.Equal(4, loader.Language.SprachNr);
            Assert.Equal("Cancel", loader.GetText(10));
            Assert.Equal("", loader.GetText(0));

            loader.Language = loader.GetLanguageBySprNr(1);
            Assert.Equal("Abbrechen", loader.GetText(10));
            Assert.Equal("Update", loader.GetText(11));   // from fallback language 4
            Assert.Equal("L4T99", loader.GetText(99));    // missing everywhere: the key of the last language
        }
    }
}
