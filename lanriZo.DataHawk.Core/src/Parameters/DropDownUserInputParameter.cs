/*
 * Builds the choice list for a drop-down input parameter from its configuration. Fixed items and
 * query items are merged into one key-to-text dictionary in configuration order. Query items are
 * executed through the script engine inside the constructor, so creating the parameter runs those
 * queries.
 */
using System.Collections.Generic;
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;

namespace lanriZo.DataHawk.Core.Parameters
{
    public class DropDownUserInputParameter : UserInputParameter
    {
        private IScriptEngine _engine;
        public bool AllowFreeText { get; set; }

        public DropDownUserInputParameter(ParameterElement parameter, IScriptEngine engine)
            : base(parameter)
        {
            _engine = engine;
            var userInput = parameter.Configuration as UserInputElement;
            var ddl = userInput.Configuration as DropDownInputElement;

            // When the input configuration is not a drop-down element, DropDownValues stays null
            // and AllowFreeText stays false.
            if (ddl != null)
            {
                AllowFreeText = ddl.AllowFreeText;
                DropDownValues = new Dictionary<string, string>();
                foreach (var item in ddl.Items)
                {
                    if (item.ItemType == DropDownItemType.Single)
                    {
                        var single = item.Configuration as DropDownSingleItemElement;
                        if (!string.IsNullOrEmpty(single.Key))
                        {
                            string text = single.Text;
                            if (string.IsNullOrEmpty(text))
                                text = single.Key;
                            // Dictionary.Add throws on a duplicate key, so a fixed item that
                            // repeats a key already present fails; a key US with empty text is
                            // stored as US to US.
                            DropDownValues.Add(single.Key, text);
                        }
                    }
                    if (item.ItemType == DropDownItemType.Query)
                    {
                        var query = item.Configuration as DropDownItemQueryElement;
                        if (!string.IsNullOrEmpty(query.KeyColumnName))
                        {
                            var manager = _engine.GetQueryManager(query.Query);
                            manager.Execute();
                            var dataset = manager.DataSet;
                            var textCol = query.TextColumnName;
                            if (string.IsNullOrEmpty(textCol))
                                textCol = query.KeyColumnName;
                            foreach (System.Data.DataRow row in dataset.Tables[0].Rows)
                            {
                                // Indexer assignment lets later rows and items overwrite earlier
                                // entries with the same key; only the first table of the query
                                // result is read.
                                DropDownValues[row[query.KeyColumnName].ToString()] = row[textCol].ToString();
                            }
                        }
                    }
                }
            }
        }

        public Dictionary<string, string> DropDownValues { get; protected set; }
    }
}
