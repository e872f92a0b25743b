/*
 * Turns a text file into a DataSet. TextDataSource keeps the file name as an XML attribute and
 * hands it to a TextParserService. The service compiles the statement as a regular expression,
 * makes a column of each named group and a row of each line that matches. Parameter references are
 * written into the pattern as text before it is compiled.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.Core.TypeEditors;

namespace lanriZo.DataHawk.AddIns.Data
{
    /// <summary>
    /// Reads a text file: the statement is a regular expression, each matching line becomes a row
    /// and each named group a column.
    /// </summary>
    public class TextParserProvider : IDataProvider
    {
        public object Properties { get; set; }

        public IDataSource CreateDataSource(XmlReader reader)
        {
            var source = new TextDataSource();
            source.ReadXml(reader);
            return source;
        }

        public IDataSource CreateDataSource()
        {
            return new TextDataSource();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The text parser keeps no settings; its data sources name the files.
        }

        public void WriteXml(XmlWriter writer)
        {
            // The text parser keeps no settings; its data sources name the files.
        }
    }

    public class TextDataSource : IDataSource
    {
        public TextDataSource()
        {
            Properties = new TextDataSourceProperties();
        }

        public object Properties { get; set; }

        public bool EditorOnly
        {
            get { return false; }
        }

        /// <summary>
        /// The file name is copied into the service, so changing FileName later leaves existing
        /// services on the old file.
        /// </summary>
        public IDataService CreateDataService()
        {
            return new TextParserService(((TextDataSourceProperties)Properties).FileName);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// A missing FileName attribute sets it to null, and WriteXml then leaves it out.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            ((TextDataSourceProperties)Properties).FileName = reader.GetAttribute("FileName");
        }

        public void WriteXml(XmlWriter writer)
        {
            var fileName = ((TextDataSourceProperties)Properties).FileName;
            if (fileName != null)
                writer.WriteAttributeString("FileName", fileName);
        }
    }

    public class TextDataSourceProperties : System.ICloneable
    {
        [Category("General"), Description("The text file to read.")]
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        public string FileName { get; set; }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class TextParserService : IDataService
    {
        private readonly string _fileName;

        public TextParserService(string fileName)
        {
            _fileName = fileName;
        }

        public bool ParseStatement(string statement)
        {
            // A pattern the Regex constructor rejects gives false. This includes null, which
            // raises ArgumentNullException, a kind of ArgumentException.
            try
            {
                new Regex(statement);
                return true;
            }
            catch (System.ArgumentException)
            {
                return false;
            }
        }

        /// <summary>
        /// A regular expression takes no parameters, so each {@Name} is written in as its value.
        /// </summary>
        public DataSet ExecuteStatement(string statement, IDictionary<string, string> parameters)
        {
            // Example: ^(?<id>{@Id}),(?<name>.*) with Id 42 becomes ^(?<id>42),(?<name>.*). Values
            // go in unescaped, so any regex characters in them take effect.
            return ExecuteStatement(Regex.Replace(statement, ParameterizedElement.ParameterReferencePattern, m => parameters[m.Groups["name"].Value]));
        }

        public DataSet ExecuteStatement(string statement)
        {
            var regex = new Regex(statement);
            var table = new DataTable("Table");
            foreach (var name in regex.GetGroupNames())
            {
                // Groups whose names start with a digit, such as the whole match 0 and unnamed
                // groups, get no column.
                if (!char.IsDigit(name[0]))
                    table.Columns.Add(name);
            }
            // The whole file is read at once; each line is matched separately, and lines that do
            // not match are skipped.
            foreach (var line in File.ReadAllLines(_fileName))
            {
                var match = regex.Match(line);
                if (!match.Success)
                    continue;
                var row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    // A group that did not take part in the match yields an empty string. Example:
                    // the pattern (?<key>\w+)=(?<value>.*) on the line x=1 gives key x and value
                    // 1.
                    row[column] = match.Groups[column.ColumnName].Value;
                }
                table.Rows.Add(row);
            }
            // The result always holds exactly one table named Table, with no rows when nothing
            // matched.
            var result = new DataSet();
            result.Tables.Add(table);
            return result;
        }

        public event StatusChangedEventHandler StatusChanged;
    }
}
