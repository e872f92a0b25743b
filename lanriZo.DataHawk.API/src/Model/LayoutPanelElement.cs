/*
 * Models a layout panel as an empty Panel element. Writing emits only the tags and reading takes
 * no attributes or children, so Name is not carried through XML.
 */
using System.Xml;

namespace lanriZo.DataHawk.API.Model
{
    public class LayoutPanelElement : ScriptElement
    {
        #region Constructor

        public LayoutPanelElement(IDataHawkHost environment)
            : base(environment, "Panel")
        {
        }

        #endregion

        #region Properties

        public string Name { get; set; }

        #endregion

        protected override void WriteElementContent(XmlWriter writer)
        {

        }

        protected override void ReadElementContent(XmlDataReader reader)
        {
        }
    }
}
