/*
 * Wraps an XmlReader that skips comments, processing instructions and whitespace, and drives
 * reading through a table that maps element names to ElementProcessor callbacks. A caller reads
 * attributes through GetAttributeValue while positioned on the start tag, then registers
 * processors, then calls Read. Read hands each element to the processor registered for its name,
 * as a subtree reader.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

namespace lanriZo.DataHawk.API
{
    public class XmlDataReader
    {
        private readonly XmlReader _xmlReader;
        Dictionary<string, ElementProcessor> dispatchTable = new Dictionary<string, ElementProcessor>();




        public XmlDataReader(string fileName)
        {
            var settings = new XmlReaderSettings { IgnoreComments = true, IgnoreProcessingInstructions = true, IgnoreWhitespace = true };
            _xmlReader = XmlReader.Create(fileName, settings);
            // MoveToContent leaves the reader on the root element, so its attributes can be read
            // before Read.
            _xmlReader.MoveToContent();

        }


        public XmlDataReader(XmlReader reader)
        {
            var settings = new XmlReaderSettings { IgnoreComments = true, IgnoreProcessingInstructions = true, IgnoreWhitespace = true };
            _xmlReader = XmlReader.Create(reader, settings);
            _xmlReader.MoveToContent();
        }




        public XmlReader XmlReader
        {
            [DebuggerStepThrough]
            get { return _xmlReader; }
        }

        [DebuggerStepThrough]
        public void AddElementProcessor(string name, ElementProcessor processor)
        {
            // Dictionary.Add throws ArgumentException if the same name is registered twice.
            this.dispatchTable.Add(name, processor);
        }

        [DebuggerStepThrough]
        public void AddElementProcessor(Model.ScriptElement element)
        {
            this.dispatchTable.Add(element.ElementName, element.ReadXml);
        }

        [DebuggerStepThrough]
        public string GetAttributeValue(string name)
        {
            return XmlReader[name];
        }


        public void Read()
        {
            while (ReadToNextElement())
            {
                XmlReader elementReader = _xmlReader.ReadSubtree();

                // Moves the subtree reader onto the element's start tag, so the processor sees its
                // name and attributes.
                elementReader.Read();

                ElementProcessor processor;

                if (this.dispatchTable.TryGetValue(_xmlReader.Name, out processor))
                    processor(elementReader);

                // Closing the subtree reader leaves the main reader at the end of that element.
                // Its descendants are therefore never revisited by this loop, and elements with no
                // processor are skipped whole.
                elementReader.Close();
            }


        }



        bool ReadToNextElement()
        {
            while (_xmlReader.Read() && _xmlReader.NodeType != XmlNodeType.Element)
            {
            }

            return _xmlReader.NodeType == XmlNodeType.Element;
        }


        public void Close()
        {
            _xmlReader.Close();
        }



    }
}
