/*
 * Expands an expression text in two passes. First each parameter reference matching the shared
 * reference pattern is resolved by name; without a dictionary the value is written into the text,
 * with one the value is collected for the data service and the reference stays. Then, if a view
 * context is supplied, each {#key} placeholder is replaced by that context's value. An unknown
 * parameter name throws in both modes.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Core;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class ExpressionEvaluator : IExpressionEvaluator
    {
        public ExpressionEvaluator(IParameterResolver parameterResolver,IViewContextResolver viewContextResolver)
        {
            ParameterResolver = parameterResolver;
            ViewContextResolver = viewContextResolver;
        }
        public IParameterResolver ParameterResolver { get; set; }
        public IViewContextResolver ViewContextResolver { get; set; }
        #region Private Classes

        private class ParameterReplaceHandler
        {
            #region Constructors

            public ParameterReplaceHandler(IParameterResolver parameterResolver, IDictionary<string, string> values)
            {
                _parameterResolver = parameterResolver;
                _values = values;
            }

            #endregion

            #region Public methods

            public string Replace(string expression)
            {
                // The match handler runs once per reference, in text order.
                return Regex.Replace(expression, ParameterizedElement.ParameterReferencePattern, ReplaceParameter);
            }

            #endregion

            #region Private methods

            private string ReplaceParameter(Match m)
            {
                var name = m.Groups["name"].Value;
                var parameter = _parameterResolver.Resolve(name);
                if (parameter == null)
                    throw new InvalidOperationException(string.Format("Parameter '{0}' could not be resolved.", name));
                if (_values == null)
                    return parameter.Value;
                // The reference stays; the data service takes the value as a parameter.
                _values[name] = parameter.Value;
                return m.ToString();
            }

            #endregion

            #region Fields

            private IParameterResolver _parameterResolver;
            private readonly IDictionary<string, string> _values;

            #endregion
        }


        private class ViewContextReplaceHandler
        {
            #region Constructors

            public ViewContextReplaceHandler(IViewContextResolver viewContextResolver, IViewContext viewContext)
            {
                _viewContextResolver = viewContextResolver;
                _viewContext = viewContext;

            }

            #endregion

            #region Public methods

            public string Replace(string expression)
            {
                // Keys are letters and digits only; {#} with nothing inside also matches and looks
                // up an empty key.
                return Regex.Replace(expression, "[{]#[a-zA-Z0-9]*[}]", ReplaceParameter);
            }

            #endregion

            #region Private methods

            private string ReplaceParameter(Match m)
            {
                // Strips the leading {# and the trailing }; for {#CustomerId}, length 13,
                // Substring(2, 10) gives CustomerId.
                var key = m.Value.Substring(2, m.Length - 3);
                return _viewContextResolver.Resolve(key, _viewContext).Value;
            }

            #endregion

            #region Fields

            private readonly IViewContextResolver _viewContextResolver;
            private readonly IViewContext _viewContext;

            #endregion
        }

        #endregion
        #region IExpressionEvaluator Members

        public string Evaluate(string expression, IViewContext viewContext)
        {
            // Inline mode: parameter values are written straight into the returned text.
            return Evaluate(expression, viewContext, null);
        }

        public string Evaluate(string expression, IViewContext viewContext, IDictionary<string, string> parameters)
        {
            // A null expression evaluates to an empty string rather than null.
            if (expression == null) return "";
           
            var parameterReplaceHandler = new ParameterReplaceHandler(ParameterResolver, parameters);
            expression = parameterReplaceHandler.Replace(expression);

            // Runs after the parameter pass, so in inline mode a parameter value that itself
            // contains {#key} text is expanded here as well.
            if (viewContext != null)
            {
                var viewContextReplaceHandler = new ViewContextReplaceHandler(ViewContextResolver, viewContext);
                expression = viewContextReplaceHandler.Replace(expression);
            }
            return expression;
        }

        /// <summary>
        /// Passes no view context, so only parameter references are handled and {#key} placeholders
        /// are left as written.
        /// </summary>
        public string Evaluate(string expression)
        {
            return Evaluate(expression, null);
 
       }

        #endregion
    }
}
