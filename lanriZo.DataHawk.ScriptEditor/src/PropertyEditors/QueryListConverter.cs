/*
 * Property-grid converters that fill a drop-down from the object being edited. ListConverter casts
 * the grid's edited instance to the provider type T and asks the subclass for the names;
 * QueryListConverter uses an IQueryListProvider, so it works on QueryProperties. Its values are
 * not exclusive, so a name outside the list can still be typed.
 */
using System.Linq;
using lanriZo.DataHawk.API.Model;

namespace lanriZo.DataHawk.ScriptEditor.PropertyEditors
{
    public abstract class ListConverter<T> : System.ComponentModel.StringConverter where T : class
    {
        protected abstract System.Collections.Generic.IEnumerable<string> GetList(T provider);

        protected bool StandardValuesSupported { get; set; }

        protected bool StandardValuesExclusive { get; set; }

        public sealed override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return StandardValuesSupported;
        }

        //Return the Standard Values. 
        public sealed override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            var provider = context.Instance as T;
            // If the edited object is not a T, no standard values are returned, so the grid shows
            // no list.
            return provider == null ? null : new System.ComponentModel.TypeConverter.StandardValuesCollection(GetList(provider).ToArray());
        }

        public sealed override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            return StandardValuesExclusive;
        }
    }

    public class QueryListConverter : ListConverter<IQueryListProvider>
    {
        public QueryListConverter()
        {
            StandardValuesSupported = true;
            StandardValuesExclusive = false;
        }

        protected override System.Collections.Generic.IEnumerable<string> GetList(IQueryListProvider provider)
        {
            return provider.GetQueryList();
        }
    }
}
