/*
 * A ScriptElementCollection named Layout whose Panel children are created as LayoutPanelElement
 * objects sharing the collection's host.
 */
namespace lanriZo.DataHawk.API.Model
{
    public class LayoutPanelElementCollection : ScriptElementCollection<LayoutPanelElement>
    {
        public LayoutPanelElementCollection(IDataHawkHost environment)
            : base(environment, "Layout")
        {
        }

        protected override LayoutPanelElement CreateElement()
        {
            return new LayoutPanelElement(Host);
        }

        protected override string ChildElementName
        {
            get { return "Panel"; }
        }
    }
}
