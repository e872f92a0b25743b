/*
 * Models a drop-down Item whose ItemType picks its child configuration: Single gives a SingleItem
 * element and Query gives a QueryItem element. Every ItemType assignment rebuilds Configuration
 * and discards the previous one.
 */
using System;
using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    public class DropDownItemElement : ScriptElement
    {
        private DropDownItemType _itemType;

        public DropDownItemType ItemType
        {
            get { return _itemType; }
            set
            {
                this._itemType = value;
                OnItemTypeChanged();
            }
        }
        public ScriptElement Configuration { get; set; }

        public DropDownItemElement(IDataHawkHost host)
            : base(host, "Item")
        {
            // Runs the switch for the default ItemType, so construction throws
            // InvalidOperationException unless that default value is Single or Query.
            OnItemTypeChanged();
        }

        void OnItemTypeChanged()
        {
            switch (_itemType)
            {
                case DropDownItemType.Single:
                    this.Configuration = new DropDownSingleItemElement(Host);
                    break;
                case DropDownItemType.Query:
                    this.Configuration = new DropDownItemQueryElement(Host);
                    break;
                default:
                    throw new InvalidOperationException("Invalid item type selected.");

            }
        }
        protected override void WriteElementContent(XmlWriter writer)
        {
            writer.WriteAttributeString("ItemType", this.ItemType.ToString());

            if (Configuration != null)
                this.Configuration.WriteXml(writer);
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            string itemTypeValue = reader.GetAttributeValue("ItemType");

            // Enum.Parse throws on a missing or unknown ItemType attribute. On success the setter
            // builds a fresh Configuration; for example, ItemType="Query" leads to a new
            // DropDownItemQueryElement being registered for a QueryItem child.
            this.ItemType = (DropDownItemType)Enum.Parse(typeof(DropDownItemType), itemTypeValue);

            if (this.Configuration != null)
                reader.AddElementProcessor(Configuration);
        }
    }
}
