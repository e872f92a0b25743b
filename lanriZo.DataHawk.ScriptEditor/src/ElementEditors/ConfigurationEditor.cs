/*
 * Shows the script configuration in a property grid titled "Configuration", with sub-editors below
 * it from ConfigurationSubEditorProvider. Each change of the auto-run query choice calls
 * RebuildEditor, which creates fresh properties, re-subscribes and rebuilds the sub-editors so
 * that the custom query editor appears or disappears.
 */
using System;
using lanriZo.DataHawk.API.Script;
using lanriZo.DataHawk.Core;

namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
    public class ConfigurationEditor : PropertyGridEditor
    {
        readonly ScriptContext _context;
        readonly API.Model.ScriptConfiguration _config;

        public ConfigurationEditor(ScriptContext context)
            : base(context, "Configuration")
        {
            _context = context;
            _config = context.Script.Configuration;

            RebuildEditor();
        }

        private void AutoRunQueryChanged(object sender, EventArgs e)
        {
            RebuildEditor();
        }

        private void RebuildEditor()
        {
            // A new properties object is made each time, and the handler is attached only to that
            // new object.
            ConfigurationProperties prop = new ConfigurationProperties(_context);

            prop.AutoRunQueryChanged += AutoRunQueryChanged;
            SetProperties(prop);
            ElementEditorsProvider = new ConfigurationSubEditorProvider(_context, _config);
            UpdateEditors();
        }
    }
}
