/*
 * Base for grid property objects that carry the script context; Browsable(false) keeps Context
 * itself out of the property grid.
 */
using System.ComponentModel;
using lanriZo.DataHawk.API.Script;

namespace lanriZo.DataHawk.ScriptEditor.Nodes
{
    public class ScriptElementProperties
    {
        public ScriptElementProperties(ScriptContext context)
        {
            Context = context;
        }

        [Browsable(false)] public ScriptContext Context { get; set; }
    }
}
