/*
 * Models a DropDown element made of an AllowFreeText attribute and a list of Item children, each
 * read into a DropDownItemElement.
 */
using System.Collections.Generic;
using System.Xml;
using lanriZo.Common.Utilities;

using System.ComponentModel;
using System.ComponentModel.Design;

namespace lanriZo.DataHawk.API.Model
{
    public class DropDownInputElement : ScriptElement
    {
        public DropDownInputElement(IDataHawkHost host)
            : base(host, "DropDown")
        {
            this.Items = new List<DropDownItemElement>();
        }

        /// <summary>
        /// Browsable(false) keeps Items and Configuration out of property grids.
        /// </summary>
        [Browsable(false)]
        public List<DropDownItemElement> Items { get; set; }

        public bool AllowFreeText { get; set; }

        [Browsable(false)]
        public ScriptElement Configuration { get; set; }

        protected override void WriteElementContent(XmlWriter writer)
        {
            // The attribute has to be written before any Item element, since XmlWriter accepts
            // attributes only before element content.
            writer.WriteAttributeString("AllowFreeText", this.AllowFreeText.ToString());

            foreach (var item in this.Items)
            {
                item.WriteXml(writer);
            }
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            this.AllowFreeText = reader.GetAttributeValue("AllowFreeText").ToBoolean();
            // Item children append to Items without clearing it, so reading into a populated
            // instance keeps the earlier entries.
            reader.AddElementProcessor("Item", ReadItemElement);
        }

        void ReadItemElement(XmlReader xml)
        {
            var newItem = new DropDownItemElement(Host);

            // The item is already in the list by the time its own content is read.
            this.Items.Add(newItem);

            newItem.ReadXml(xml);

        }
        private void ReadSingleItemElement(XmlReader xml)
        {

        }
        void ReadQueryItemElement(XmlReader xml)
        {
        }


    }
}
