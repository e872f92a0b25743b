/*
 * Adds queries either to the script's own Queries collection or to a collection the caller passes
 * in, sharing the "Add Query" label and editor builder with the base behavior.
 */
namespace lanriZo.DataHawk.ScriptEditor.ElementEditors
{
	using System;
	using lanriZo.DataHawk.API.Model;
    using lanriZo.DataHawk.API.Script;

	public class AddQueryBehavior : AddChildBehavior<QueryElement>
	{
	    readonly ScriptContext _scriptContext;

		public AddQueryBehavior(ScriptContext scriptContext, QueryEditorBuilder editorBuilder) : base(scriptContext.Script.Queries, editorBuilder, "Add Query") 
        {
            _scriptContext = scriptContext;
		}

        public AddQueryBehavior(ScriptContext scriptContext, QueryElementCollection collection, QueryEditorBuilder editorBuilder) : base(collection, editorBuilder, "Add Query")
        {
            _scriptContext = scriptContext;
        }

		protected override QueryElement CreateElement()
		{
			// Each new query gets its own data set and statement elements on the host; the name
			// comes from the list size, so with two queries present it is Query3.
			return new QueryElement(_scriptContext.Host)
					{
						DataSet = new DataSetElement(_scriptContext.Host), Statement = new StatementElement(_scriptContext.Host), 
                        Name = String.Format("Query{0}", List.Count + 1)
					};
		}
	}
}
