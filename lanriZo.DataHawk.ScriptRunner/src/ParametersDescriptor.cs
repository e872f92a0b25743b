/*
 * Presents a script's run parameters to a PropertyGrid as the string properties of one object. The
 * constructor wraps each parameter in a ParameterPropertyDescriptor, and both GetProperties
 * overloads return that fixed set, whatever attributes are passed. Each descriptor takes its
 * caption, category, description, visibility and read-only state from its parameter and reads and
 * writes the parameter's Value. For a drop-down parameter, a DropDownValuesConverter offers the
 * display texts, and GetValue and SetValue translate between the stored key and its shown text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using lanriZo.DataHawk.API.ScriptEngine;
using lanriZo.DataHawk.Core.Parameters;

namespace lanriZo.DataHawk.ScriptRunner
{
    /// <summary>
    /// What the runner's property grid shows: one property per parameter, whose value is the
    /// parameter's value.
    /// </summary>
    public class ParametersDescriptor : CustomTypeDescriptor
    {
        private readonly PropertyDescriptorCollection _properties;

        public ParametersDescriptor(List<IPropertyPageParameter> parameters)
        {
            // The set is built once, in the list's order; parameters added to the list afterwards
            // do not appear.
            _properties = new PropertyDescriptorCollection(
                parameters.Select(p => (PropertyDescriptor)new ParameterPropertyDescriptor(p)).ToArray());
        }

        public override PropertyDescriptorCollection GetProperties()
        {
            return _properties;
        }

        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            return _properties;
        }

        public override object GetPropertyOwner(PropertyDescriptor pd)
        {
            // This object is the component the grid passes to GetValue and SetValue, which ignore
            // it and use their own parameter.
            return this;
        }

        private class ParameterPropertyDescriptor : PropertyDescriptor
        {
            private readonly IPropertyPageParameter _parameter;
            private readonly DropDownUserInputParameter _dropDown;
            private readonly TypeConverter _converter;

            public ParameterPropertyDescriptor(IPropertyPageParameter parameter)
                : base(parameter.Name, new Attribute[0])
            {
                _parameter = parameter;
                _dropDown = parameter as DropDownUserInputParameter;
                // Only drop-down parameters get a converter; every other parameter uses the base
                // converter.
                if (_dropDown != null)
                    _converter = new DropDownValuesConverter(_dropDown);
            }

            public override string DisplayName
            {
                get { return _parameter.Caption; }
            }

            public override string Category
            {
                get { return _parameter.Category; }
            }

            public override string Description
            {
                get { return _parameter.Description; }
            }

            public override bool IsBrowsable
            {
                get { return _parameter.Visible; }
            }

            public override bool IsReadOnly
            {
                get { return _parameter.ReadOnly; }
            }

            public override TypeConverter Converter
            {
                get { return _converter ?? base.Converter; }
            }

            public override Type ComponentType
            {
                get { return typeof(ParametersDescriptor); }
            }

            public override Type PropertyType
            {
                // Every value is shown and edited as a string.
                get { return typeof(string); }
            }

            /// <summary>
            /// A drop-down parameter shows the text of its key.
            /// </summary>
            public override object GetValue(object component)
            {
                string text;
                var value = _parameter.Value;
                // With values {"1":"Red","2":"Blue"}, a Value of "2" shows as Blue; a null Value,
                // or a key not in the table, shows as it is.
                if (_dropDown != null && value != null && _dropDown.DropDownValues.TryGetValue(value, out text))
                    return text;
                return value;
            }

            /// <summary>
            /// A drop-down parameter stores the key of the picked text; a text of its own only where
            /// free text is allowed.
            /// </summary>
            public override void SetValue(object component, object value)
            {
                // The cast throws for a value that is not a string; null passes through.
                var text = (string)value;
                if (_dropDown != null)
                {
                    // A reverse lookup by text: with {"1":"Red","2":"Blue"}, "Blue" stores "2"; if
                    // two keys share a text, the first in the dictionary's order wins.
                    var item = _dropDown.DropDownValues.FirstOrDefault(i => i.Value == text);
                    // With no match, FirstOrDefault gives the default pair, whose Key is null.
                    // Unless free text is allowed, that miss throws and nothing is stored.
                    if (item.Key != null)
                        text = item.Key;
                    else if (!_dropDown.AllowFreeText)
                        throw new ArgumentException(string.Format("'{0}' is not one of the values.", text));
                }
                // Free text, and any text for a parameter that is not a drop-down, is stored as
                // typed; "Green" with free text allowed stores "Green".
                _parameter.Value = text;
                // Raises the value-changed handlers registered for this component.
                OnValueChanged(component, EventArgs.Empty);
            }

            public override bool CanResetValue(object component)
            {
                // No reset, so the grid offers no Reset, and with ShouldSerializeValue false it
                // never shows a value in bold as changed.
                return false;
            }

            public override void ResetValue(object component)
            {
            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }
        }

        /// <summary>
        /// Offers the texts of the drop-down values; exclusive unless free text is allowed.
        /// </summary>
        private class DropDownValuesConverter : StringConverter
        {
            private readonly DropDownUserInputParameter _parameter;

            public DropDownValuesConverter(DropDownUserInputParameter parameter)
            {
                _parameter = parameter;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // Exclusive makes the grid a pick list only; with free text allowed, the user may
                // also type a value.
                return !_parameter.AllowFreeText;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // The texts are offered, not the keys, in the dictionary's enumeration order.
                return new StandardValuesCollection(_parameter.DropDownValues.Values.ToArray());
            }
        }
    }
}
