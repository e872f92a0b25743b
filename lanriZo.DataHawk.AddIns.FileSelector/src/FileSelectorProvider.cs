/*
 * Lets the user pick a script file in a Windows Forms open or save dialog, then reads or writes
 * the script there as XML. The provider hands out a FileScriptSelector that wraps a new dialog. On
 * OK, SelectScript returns a FileScriptAdapter that keeps only the chosen path. The adapter's
 * LoadScript and SaveScript open that path through XmlSerializedFormat. Its own ReadXml and
 * WriteXml store nothing but the path, as a FileName attribute.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core.ScriptFormats;

namespace lanriZo.DataHawk.AddIns.FileSelector
{
    /// <summary>
    /// Opens and saves scripts as XML files picked in the file dialogs.
    /// </summary>
    public class FileSelectorProvider : IScriptSelectorProvider
    {
        public object Properties { get; set; }

        public string Label
        {
            get { return "File"; }
        }

        public IScriptSelector CreateOpenSelector()
        {
            // Each call builds a new dialog, so a selector never starts with a file name picked
            // through an earlier one.
            return new FileScriptSelector(new OpenFileDialog());
        }

        public IScriptSelector CreateSaveSelector()
        {
            return new FileScriptSelector(new SaveFileDialog());
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The file selector keeps no settings.
        }

        public void WriteXml(XmlWriter writer)
        {
            // The file selector keeps no settings.
        }
    }

    public class FileScriptSelector : IScriptSelector
    {
        private readonly FileDialog _dialog;

        public FileScriptSelector(FileDialog dialog)
        {
            _dialog = dialog;
            // The first filter entry is the default, so .xml files are listed until the user picks
            // the all-files entry.
            _dialog.Filter = "Script files (*.xml)|*.xml|All files (*.*)|*.*";
        }

        /// <summary>
        /// Null when the dialog is cancelled.
        /// </summary>
        public IScriptAdapter SelectScript()
        {
            // Any result but OK, such as Cancel or closing the window, gives null, and callers
            // must check for it.
            if (_dialog.ShowDialog() != DialogResult.OK)
                return null;
            return new FileScriptAdapter(_dialog.FileName);
        }
    }

    /// <summary>
    /// A script in an XML file; the file's path is all it keeps.
    /// </summary>
    public class FileScriptAdapter : IScriptAdapter
    {
        /// <summary>
        /// Leaves FileName null until ReadXml sets it from the FileName attribute.
        /// </summary>
        public FileScriptAdapter()
        {
        }

        public FileScriptAdapter(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public bool SupportsLoad
        {
            get { return true; }
        }

        public bool SupportsSave
        {
            get { return true; }
        }

        public void LoadScript(DataHawkScript script)
        {
            // XmlReader.Create throws if the file can't be opened; the using disposes the reader
            // even when Load throws.
            using (var reader = XmlReader.Create(FileName))
            {
                new XmlSerializedFormat().Load(script, reader);
            }
        }

        public void SaveScript(DataHawkScript script)
        {
            // XmlWriter.Create with a path creates the file or overwrites an existing one; Indent
            // affects only the layout.
            using (var writer = XmlWriter.Create(FileName, new XmlWriterSettings { Indent = true }))
            {
                new XmlSerializedFormat().WriteXml(script, writer);
            }
        }

        public override string ToString()
        {
            return FileName;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // GetAttribute returns null when the attribute is absent, which leaves FileName null.
            FileName = reader.GetAttribute("FileName");
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("FileName", FileName);
        }
    }
}
