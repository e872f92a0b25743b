/*
 * Turns the script's parameter definitions into runtime parameter objects. BuildParameters chooses
 * a type from each definition's source and, for user input, from its input type. Parameters stays
 * null until BuildParameters runs and resolvers read it, so building must come first.
 * DataViewContextProvider must be assigned before building, since table-view parameters capture it
 * when they are created.
 */
using lanriZo.DataHawk.API.Model;
using lanriZo.DataHawk.API.ScriptEngine;
using System;
using System.Collections.Generic;
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.Core.Parameters;
namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class ParameterBuilder : IParameterBuilder
    {
        #region Constructors

        public ParameterBuilder(DataHawkScript script, IScriptEngine engine)
        {
            _script = script;
            _engine = engine;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Replaced, not appended to, by each BuildParameters call.
        /// </summary>
        public List<IScriptParameter> Parameters { get; private set; }

        public IDataViewContextProvider DataViewContextProvider { get; set; }

        #endregion

        #region IParameterBuilder Members

        public void BuildParameters()
        {
            Parameters = new List<IScriptParameter>();
            foreach (var parameter in _script.Parameters)
            {
                // Definitions with any other source get no parameter object, so references to them
                // fail to resolve.
                if (parameter.Source == SourceEnum.UserInput)
                {
                    Parameters.Add(BuildUserInputParameter(parameter));
                }
                else if (parameter.Source == SourceEnum.TableView)
                {
                    Parameters.Add(BuildDataViewParameter(parameter));
                }
            }
        }

        #endregion

        #region Private methods

        public IScriptParameter BuildDataViewParameter(ParameterElement parameterElement)
        {
            // Each builder checks the configuration type first and throws
            // InvalidOperationException on a mismatch, which aborts the whole BuildParameters
            // call.
            var tableViewParam = parameterElement.Configuration as TableViewParameterElement;
            if (tableViewParam == null)
                throw new InvalidOperationException("DataViewParameter configuration is of invalid type.");
            return new DataViewParameter(parameterElement, DataViewContextProvider);


        }
        public IScriptParameter BuildUserInputParameter(ParameterElement parameterElement)
        {
            var userInputParam = parameterElement.Configuration as UserInputElement;
            if (userInputParam == null)
                throw new InvalidOperationException("UserInputParameter configuration is of invalid type.");

            // Drop-down parameters get the engine because they run their item queries while being
            // constructed; an input type outside these three throws.
            switch (userInputParam.InputType)
            {
                case UserInputElement.InputTypeEnum.FreeText:
                    return new FreeTextUserInputParameter(parameterElement);
                case UserInputElement.InputTypeEnum.Boolean:
                    return new BooleanUserInputParameter(parameterElement);
                case UserInputElement.InputTypeEnum.DropdownList:
                    return new DropDownUserInputParameter(parameterElement, _engine);

            }
            throw new InvalidOperationException("Input type is not valid.");
        }

        #endregion

        #region Fields

        private readonly DataHawkScript _script;
        private readonly IScriptEngine _engine;

        #endregion
    }
}
