/*
 * Models a SingleItem element as two attributes, Key and Text, with no child content.
 */
using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    public class DropDownSingleItemElement : ScriptElement
    {
        public string Key { get; set; }
        public string Text { get; set; }
        public const string ElementName = "SingleItem";

        public DropDownSingleItemElement(IDataHawkHost host)
            : base(host, ElementName)
        {
        }

        protected override void WriteElementContent(System.Xml.XmlWriter writer)
        {
            writer.WriteAttributeString("Key", this.Key);
            writer.WriteAttributeString("Text", this.Text);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            // GetAttributeValue returns null for an absent attribute, so a missing Key or Text
            // reads back as null.
            this.Key = reader.GetAttributeValue("Key");
            this.Text = reader.GetAttributeValue("Text");
        }
    }
}
