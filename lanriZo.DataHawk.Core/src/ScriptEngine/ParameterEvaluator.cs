/*
 * Turns a parameter reference of the form @Name into the parameter it names. The leading @ is
 * stripped and the rest resolved by name, so @Region looks up Region. Null input or text without
 * the @ prefix returns null, and a missing resolver throws only for prefixed input.
 */
using lanriZo.DataHawk.API.ScriptEngine;
using System;

namespace lanriZo.DataHawk.Core.ScriptEngine
{
    public class ParameterEvaluator : IParameterEvaluator
    {
        public ParameterEvaluator(IParameterResolver parameterResolver,IViewContextResolver viewContextResolver)
        {
            ParameterResolver = parameterResolver;
            ViewContextResolver = viewContextResolver;
        }
        public IParameterResolver ParameterResolver { get; set; }

        public IViewContextResolver ViewContextResolver {get;set;}
        #region IParameterEvaluator Members

        public IScriptParameter Evaluate(string parameterReference)
        {
            if(parameterReference==null)
                return null;

            if (parameterReference.StartsWith("@"))
            {
                if (ParameterResolver == null)
                    throw new System.NullReferenceException("ParameterResolver is not set.");

                var name = parameterReference.Substring(1);
                return ParameterResolver.Resolve(name);
                
            }
           
            return null;
        }
        #endregion
    }
}
