/*
 * Walks an XML document and gives each top-level child element that has a registered processor a
 * reader limited to that element's subtree. Callers register processors by element name, call
 * Read, then Close. The reader settings skip comments, processing instructions and whitespace.
 */
using System.Collections.Generic;

using System.Xml;

namespace lanriZo.DataHawk.Core
{
	public class XmlDataReader
	{
		private readonly XmlReader _xmlReader;

		private Dictionary<string, ElementProcessor> dispatchTable = new Dictionary<string, ElementProcessor>();

		public XmlDataReader(string fileName)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreComments = true;
			settings.IgnoreProcessingInstructions = true;
			settings.IgnoreWhitespace = true;

			_xmlReader = XmlReader.Create(fileName, settings);
			_xmlReader.MoveToContent();
		}

		public XmlDataReader(XmlReader reader)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreComments = true;
			settings.IgnoreProcessingInstructions = true;
			settings.IgnoreWhitespace = true;

			_xmlReader = XmlReader.Create(reader, settings);
			_xmlReader.MoveToContent();
		}

		public void AddElementProcessor(string name, ElementProcessor processor)
		{
			// Dictionary.Add throws if the same element name is registered twice.
			dispatchTable.Add(name, processor);
		}
		
		

		public void Read()
		{
			while (ReadToNextElement())
			{
				// Closing the subtree reader moves the outer reader to that element's end, so
				// nested elements are never dispatched on their own, whether or not a processor
				// ran.
				XmlReader subTreeReader = _xmlReader.ReadSubtree();
				subTreeReader.Read();
				ElementProcessor processor;
				if(dispatchTable.TryGetValue(_xmlReader.Name, out processor))
				{
					processor(subTreeReader);
				}
				subTreeReader.Close();
			}
		}

		private bool ReadToNextElement()
		{
			// The constructor left the reader on the root, so the first Read moves past it: the
			// root itself is never dispatched, only its children.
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
