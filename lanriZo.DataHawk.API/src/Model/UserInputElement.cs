/*
 * Models a UserInput element whose InputType attribute decides whether a DropDown child
 * configuration exists. Only DropdownList has a configuration; FreeText and Boolean carry just the
 * attribute.
 */
using System;
using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    public class UserInputElement : ScriptElement
    {
        public enum InputTypeEnum
        {
            FreeText,
            Boolean,
            DropdownList
        }

        /// <summary>
        /// The setter doesn't run here, so a new instance has InputType FreeText, the enum's zero
        /// value, and a null Configuration.
        /// </summary>
        public UserInputElement(IDataHawkHost environment)
            : base(environment, "UserInput")
        {
        }

        public InputTypeEnum InputType
        {
            get { return _inputType; }
            set
            {
                _inputType = value;
                // Each assignment replaces Configuration even when the type is unchanged, so an
                // earlier DropDownInputElement and its items are dropped.
                switch (_inputType)
                {
                    case InputTypeEnum.DropdownList:
                        this.Configuration = new DropDownInputElement(this.Host);
                        break;

                    default:
                        Configuration = null;
                        break;
                }
            }
        }

        public ScriptElement Configuration { get; set; }

        protected override void WriteElementContent(System.Xml.XmlWriter writer)
        {
            writer.WriteAttributeString("InputType", this.InputType.ToString());
            if (this.Configuration != null)
            {
                Configuration.WriteXml(writer);
            }
        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
            string inputTypeValue = reader.GetAttributeValue("InputType");

            // For InputType="DropdownList", the setter creates a DropDownInputElement, which is
            // registered below so a DropDown child is read into it. A missing or unknown value
            // makes Enum.Parse throw.
            this.InputType = (InputTypeEnum)Enum.Parse(typeof(InputTypeEnum), inputTypeValue);

            if (Configuration != null)
            {
                reader.AddElementProcessor(Configuration.ElementName, Configuration.ReadXml);
            }
        }

        private InputTypeEnum _inputType;
    }
}
