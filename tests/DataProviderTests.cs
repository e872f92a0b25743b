/*
 * Exercises the SQL provider over a temporary SQLite file, reached through the Mono.Data.Sqlite
 * ADO.NET factory, and the text-parser provider over a temporary text file. Helpers build a
 * database from statements, set the SqlProvider's factory name, and write a data source to XML and
 * read it back. Each test therefore runs statements on a freshly read source, not the one set up
 * in memory. The assertions cover several statements giving several tables, {@Name} parameter
 * references, keeping the provider's factory through XML, and reporting bad statements or
 * patterns.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using lanriZo.DataHawk.AddIns.Data;
using lanriZo.DataHawk.API.Data;
using Xunit;

namespace DataHawk.Tests
{
    public class DataProviderTests
    {
        /// <summary>
        /// Names the file with a new GUID under the temp folder, so tests never share a database.
        /// It runs each statement in the given order and returns the path for a "Data Source="
        /// connection string. With no statements it only opens and closes the connection.
        /// </summary>
        internal static string CreateDatabase(params string[] statements)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
            // GetFactory looks the factory up by its invariant name and throws if Mono.Data.Sqlite
            // is not registered with DbProviderFactories for the test run.
            var factory = System.Data.Common.DbProviderFactories.GetFactory("Mono.Data.Sqlite");
            using (var connection = factory.CreateConnection())
            {
                connection.ConnectionString = "Data Source=" + file;
                connection.Open();
                foreach (var statement in statements)
                {
                    var command = connection.CreateCommand();
                    command.CommandText = statement;
                    command.ExecuteNonQuery();
                }
            }
            return file;
        }

        internal static SqlProvider CreateSqliteProvider()
        {
            // The provider picks its ADO.NET factory by this invariant name. The cast assumes a
            // SqlProvider's Properties object is a SqlProviderProperties.
            var provider = new SqlProvider();
            ((SqlProviderProperties)provider.Properties).Factory = "Mono.Data.Sqlite";
            return provider;
        }

        /// <summary>
        /// Wraps the source's settings in a DataSource element and reads them back positioned on
        /// that element by MoveToContent, so CreateDataSource(reader) gets the shape a saved
        /// configuration has. The source it returns is new, so a test passes only if every setting
        /// it uses is written to XML.
        /// </summary>
        private static IDataSource SaveAndLoad(IDataProvider provider, IDataSource source)
        {
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("DataSource");
                source.WriteXml(writer);
                writer.WriteEndElement();
            }
            var reader = XmlReader.Create(new StringReader(text.ToString()));
            reader.MoveToContent();
            return provider.CreateDataSource(reader);
        }

        [Fact]
        public void SqlDataSourceSavedAndLoadedRunsSelect()
        {
            var file = CreateDatabase("CREATE TABLE colors (k TEXT, v TEXT)",
                                      "INSERT INTO colors VALUES ('R', 'Red')",
                                      "INSERT INTO colors VALUES ('G', 'Green')");
            var provider = CreateSqliteProvider();
            // Only the connection string is set; the saved and loaded copy must carry it.
            var source = provider.CreateDataSource();
            ((SqlDataSourceProperties)source.Properties).ConnectionString = "Data Source=" + file;

            var loaded = SaveAndLoad(provider, source);
            // The two statements are separated by a semicolon and are expected to come back as two
            // tables. ORDER BY k puts 'G' before 'R', so Rows[0] is G/Green and Rows[1] is R.
            var result = loaded.CreateDataService().ExecuteStatement("SELECT k, v FROM colors ORDER BY k; SELECT count(*) AS n FROM colors");

            Assert.Equal(2, result.Tables.Count);
            Assert.Equal(new object[] { "G", "Green" }, result.Tables[0].Rows[0].ItemArray);
            Assert.Equal("R", result.Tables[0].Rows[1]["k"]);
            // Convert.ToInt64 lets the check hold whatever integer type the provider returns for
            // count(*), here 2.
            Assert.Equal(2L, Convert.ToInt64(result.Tables[1].Rows[0]["n"]));

            // A reference with no quotes around it is a parameter as well.
            var key = new System.Collections.Generic.Dictionary<string, string> { { "K", "R" } };
            // The dictionary maps K to "R". The unquoted {@K} still has to match the text key,
            // giving the row R/Red.
            Assert.Equal("Red", loaded.CreateDataService().ExecuteStatement("SELECT v FROM colors WHERE k = {@K}", key).Tables[0].Rows[0]["v"]);
        }

        [Fact]
        public void SqlProviderKeepsItsFactoryAndReportsSqlErrors()
        {
            // Writes a configured provider inside a DataProvider element and reads it into a new
            // SqlProvider, checking that the factory name is kept.
            var text = new StringWriter();
            using (var writer = XmlWriter.Create(text))
            {
                writer.WriteStartElement("DataProvider");
                CreateSqliteProvider().WriteXml(writer);
                writer.WriteEndElement();
            }
            var reader = XmlReader.Create(new StringReader(text.ToString()));
            reader.MoveToContent();
            var provider = new SqlProvider();
            provider.ReadXml(reader);
            Assert.Equal("Mono.Data.Sqlite", provider.Factory);

            // The database is made with no statements, so it has no table named missing and the
            // select has to fail. ThrowsAny accepts any exception type the provider raises.
            var source = provider.CreateDataSource();
            ((SqlDataSourceProperties)source.Properties).ConnectionString = "Data Source=" + CreateDatabase();
            Assert.ThrowsAny<Exception>(() => source.CreateDataService().ExecuteStatement("SELECT * FROM missing"));
        }

        [Fact]
        public void TextParserTurnsMatchingLinesIntoRows()
        {
            var file = Path.GetTempFileName();
            // Of the four lines, "# comment" and "no match here" do not fit the pattern used
            // below, so two rows are expected.
            File.WriteAllLines(file, new[] { "# comment", "alice=30", "bob=41", "no match here" });
            var provider = new TextParserProvider();
            var source = SaveAndLoad(provider, CreateTextSource(provider, file));

            // The test expects the named groups as columns in group order and one row per matching
            // line, with lines that do not match left out.
            var table = source.CreateDataService().ExecuteStatement(@"^(?<name>\w+)=(?<age>\d+)$").Tables[0];

            Assert.Equal(new[] { "name", "age" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("bob", table.Rows[1]["name"]);
            Assert.Equal("41", table.Rows[1]["age"]);
            // An invalid pattern is expected to make ParseStatement return false rather than
            // throw.
            Assert.False(source.CreateDataService().ParseStatement("(unclosed"));

            // A regular expression takes a parameter's value as written.
            var who = new System.Collections.Generic.Dictionary<string, string> { { "Who", "bob" } };
            // With Who = "bob" the pattern becomes ^bob=(?<age>\d+)$, which matches only "bob=41",
            // so age is "41".
            Assert.Equal("41", source.CreateDataService().ExecuteStatement(@"^{@Who}=(?<age>\d+)$", who).Tables[0].Rows[0]["age"]);
        }

        private static IDataSource CreateTextSource(TextParserProvider provider, string file)
        {
            // The cast assumes a TextParserProvider source carries TextDataSourceProperties.
            var source = provider.CreateDataSource();
            ((TextDataSourceProperties)source.Properties).FileName = file;
            return source;
        }
    }
}
