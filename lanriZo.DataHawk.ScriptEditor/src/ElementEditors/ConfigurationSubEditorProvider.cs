/*
 * Supplies the sub-editors under the configuration editor: a QueryEditor titled "Auto Run Query"
 * only when the auto-run query is custom, meaning present with no Ref, and otherwise an empty
 * array.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class ConfigurationSubEditorProvider : IElementEditorsProvider
    {
        readonly ScriptContext _context;
        readonly ScriptConfiguration _configuration;

        public ConfigurationSubEditorProvider(ScriptContext context, ScriptConfiguration configuration)
        {
            _context = context;
            _configuration = configuration;
        }

        public IScriptElementEditor[] GetEditors()
        {

            List<IScriptElementEditor> list = new List<IScriptElementEditor>();
            // A Ref to a named query has nothing to edit here, and a null element means there is
            // no auto-run.
            if (_configuration.AutoRunQuery != null && _configuration.AutoRunQuery.Ref == null)
            {
                QueryEditor editor = new QueryEditor(_context, _configuration.AutoRunQuery, "Auto Run Query");

                list.Add(editor);
            }
            return list.ToArray();
        }
    }
}
