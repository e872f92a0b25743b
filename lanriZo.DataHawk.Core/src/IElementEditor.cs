using lanriZo.DataHawk.API.Script;
using System.Collections.Generic;

namespace lanriZo.DataHawk.Core
{
    /// <summary>
    /// Defines the behavior of an object that links script object model with a UI control that allows
    /// a user to edit properties or execute actions on that element
    /// </summary>
    public interface IElementEditor
    {
        IEnumerable<IScriptElementEditor> GetEditors();
        IEnumerable<EditorAction> GetActions();
        
        object GetProperties();

        /// <summary>
        /// Raise after the set of editors changes so callers re-read GetEditors.
        /// </summary>
        event System.EventHandler EditorsChanged;
    }

}
