/*
 * Wires ADO.NET into the data provider model. SqlProvider holds the factory's invariant name, and
 * each SqlDataSource holds a connection string and combines both into a SqlDataService when asked.
 * The service resolves the factory through DbProviderFactories, opens a connection, rewrites
 * {@Name} references into @Name parameters and fills a DataSet through the factory's data adapter.
 * Provider and source read and write their settings as XML attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.AddIns.Data
{
    /// <summary>
    /// Runs SQL through ADO.NET: the provider names the factory (its invariant name), each data
    /// source its connection string.
    /// </summary>
    public class SqlProvider : IDataProvider
    {
        public SqlProvider()
        {
            Properties = new SqlProviderProperties();
        }

        public object Properties { get; set; }

        /// <summary>
        /// This assumes Properties still holds a SqlProviderProperties; any other object makes the
        /// cast throw.
        /// </summary>
        public string Factory
        {
            get { return ((SqlProviderProperties)Properties).Factory; }
        }

        public IDataSource CreateDataSource(XmlReader reader)
        {
            var source = new SqlDataSource(this);
            source.ReadXml(reader);
            return source;
        }

        public IDataSource CreateDataSource()
        {
            return new SqlDataSource(this);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // A missing Factory attribute keeps the current value, which starts as
            // System.Data.SqlClient.
            var factory = reader.GetAttribute("Factory");
            if (factory != null)
                ((SqlProviderProperties)Properties).Factory = factory;
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Factory", Factory);
        }
    }

    public class SqlProviderProperties : ICloneable
    {
        public SqlProviderProperties()
        {
            Factory = "System.Data.SqlClient";
        }

        [Category("General"), Description("Invariant name of the ADO.NET provider factory, e.g. System.Data.SqlClient or Mono.Data.Sqlite.")]
        public string Factory { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class SqlDataSource : IDataSource
    {
        private readonly SqlProvider _provider;

        public SqlDataSource(SqlProvider provider)
        {
            _provider = provider;
            Properties = new SqlDataSourceProperties();
        }

        public object Properties { get; set; }

        public bool EditorOnly
        {
            get { return false; }
        }

        public IDataService CreateDataService()
        {
            // The factory name is read from the provider at this call, and both strings are copied
            // into the service, so later edits affect only services created afterwards.
            return new SqlDataService(_provider.Factory, ((SqlDataSourceProperties)Properties).ConnectionString);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// A missing ConnectionString attribute sets it to null, and WriteXml then leaves it out.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            ((SqlDataSourceProperties)Properties).ConnectionString = reader.GetAttribute("ConnectionString");
        }

        public void WriteXml(XmlWriter writer)
        {
            var connectionString = ((SqlDataSourceProperties)Properties).ConnectionString;
            if (connectionString != null)
                writer.WriteAttributeString("ConnectionString", connectionString);
        }
    }

    public class SqlDataSourceProperties : ICloneable
    {
        [Category("General"), Description("Connection string of the database.")]
        public string ConnectionString { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>
    /// Executes a statement and returns each of its result sets as a table; each {@Name}, quoted
    /// or not, is passed as the parameter @Name.
    /// </summary>
    public class SqlDataService : IDataService
    {
        private readonly string _factory;
        private readonly string _connectionString;

        public SqlDataService(string factory, string connectionString)
        {
            _factory = factory;
            _connectionString = connectionString;
        }

        public bool ParseStatement(string statement)
        {
            // This only rejects empty or blank text; the SQL itself is not checked here.
            return !string.IsNullOrWhiteSpace(statement);
        }

        public DataSet ExecuteStatement(string statement)
        {
            // References are still rewritten, but no parameters are added.
            return ExecuteStatement(statement, new Dictionary<string, string>());
        }

        public DataSet ExecuteStatement(string statement, IDictionary<string, string> parameters)
        {
            // GetFactory throws if the invariant name is not registered.
            var factory = DbProviderFactories.GetFactory(_factory);
            using (var connection = factory.CreateConnection())
            {
                // The using block closes the connection after Fill or on any exception.
                connection.ConnectionString = _connectionString;
                connection.Open();
                var command = connection.CreateCommand();
                // An optional quote before a reference must be matched by the same quote after it,
                // so the quoting is dropped. WHERE id = '{@Id}' and WHERE id = {@Id} both become
                // WHERE id = @Id.
                command.CommandText = Regex.Replace(statement, "('?)" + ParameterizedElement.ParameterReferencePattern + "\\1", m => "@" + m.Groups["name"].Value);
                // Every entry in parameters becomes a parameter, whether or not the statement
                // refers to it.
                foreach (var value in parameters)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = "@" + value.Key;
                    // A missing value stands for an empty text.
                    parameter.Value = value.Value ?? string.Empty;
                    command.Parameters.Add(parameter);
                }
                var adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                var result = new DataSet();
                // Fill adds one table for each result set the command returns.
                adapter.Fill(result);
                return result;
            }
        }

        public event StatusChangedEventHandler StatusChanged;
    }
}
