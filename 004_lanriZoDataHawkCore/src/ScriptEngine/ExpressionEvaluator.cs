using System.Text.RegularExpressions;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.API.Data;
using lanriZo.DataHawk.API.Core;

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

            public ParameterReplaceHandler(IParameterResolver parameterResolver)
            {
                _parameterResolver = parameterResolver;
            }

            #endregion

            #region Public methods

            public string Replace(string expression)
            {
                return Regex.Replace(expression, "[{]@[a-zA-Z0-9]*[}]", ReplaceParameter);
            }

            #endregion

            #region Private methods

            private string ReplaceParameter(Match m)
            {
                var fullMatch = m.ToString();
                fullMatch = fullMatch.Substring(2, fullMatch.Length - 3);
                return _parameterResolver.Resolve(fullMatch).Value;
            }

            #endregion

            #region Fields

            private IParameterResolver _parameterResolver;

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
                return Regex.Replace(expression, "[{]#[a-zA-Z0-9]*[}]", ReplaceParameter);
            }

            #endregion

            #region Private methods

            private string ReplaceParameter(Match m)
            {
                var fullMatch = m.ToString();
                fullMatch = fullMatch.Substring(2, fullMatch.Length - 3);
                return _viewContextResolver.Resolve(fullMatch, _viewContext).Value;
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
            if (expression == null) return "";
           
            var parameterReplaceHandler = new ParameterReplaceHandler(ParameterResolver);
            expression = parameterReplaceHandler.Replace(expression);

            if (viewContext != null)
            {
                var viewContextReplaceHandler = new ViewContextReplaceHandler(ViewContextResolver, viewContext);
                expression = viewContextReplaceHandler.Replace(expression);
            }
            return expression;
        }

        public string Evaluate(string expression)
        {
            return Evaluate(expression, null);
 
       }

        #endregion
    }
}
