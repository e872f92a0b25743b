/*
 * Removes one fixed element from the list it was given whenever the remove action runs.
 */
using lanriZo.DataHawk.API.Script;
using System.Collections.Generic;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class RemoveElementBehavior<TElement> : IRemoveBehavior
    {
        private readonly IList<TElement> _list;
        private readonly TElement _element;

        public RemoveElementBehavior(IList<TElement> list, TElement element)
        {
            _list = list;
            _element = element;
        }

        public bool Remove()
        {
            // Returns true whether or not the element was found in the list.
            _list.Remove(_element);
            return true;
        }
    }
}
