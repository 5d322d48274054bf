/*
 * Numeric form field built on ValueModel. It holds optional minimum and maximum bounds and a
 * nullable numeric value, and installs CheckValue as the Check delegate. SetValue is the path that
 * writes both the displayed Text and Value, and only for in-range numbers. CheckValue validates
 * the current Text and Value against mandatory status and the bounds, setting IsValid. It returns
 * true exactly when it has shown a message.
 */
using System;
using ZalroVan.Auxiliary;
using ZalroVan.UI.Controls;

namespace ZalroVan.UI.Models
{
    public class NumericValueModel : ValueModel
    {
        private double? _maxValue;
        private double? _minValue;
        private double? _value;

        public NumericValueModel(bool isMandatory, string name, double? minValue = null, double? maxValue = null, string value = null) : base(name, isMandatory, value)
        {
            MaxValue = maxValue;
            MinValue = minValue;
            // The bounds are assigned before Check is installed, so validation always sees them.
            Check = CheckValue;
        }

        private double? MaxValue
        {
            get { return _maxValue; }
            set
            {
                // The change notification is raised only when the stored value actually differs.
                if (!_maxValue.HasValue && value.HasValue || !_maxValue.Equals(value))
                {
                    _maxValue = value;
                    RaisePropertyChanged("MaxValue");
                }
            }
        }

        private double? MinValue
        {
            get { return _minValue; }
            set
            {
                if (!_maxValue.HasValue && value.HasValue || !_minValue.Equals(value))
                {
                    _minValue = value;
                    RaisePropertyChanged("MinValue");
                }
            }
        }

        public double? Value
        {
            get { return _value; }
            set
            {
                if (!_value.HasValue && value.HasValue || !_value.Equals(value))
                {
                    _value = value;
                    RaisePropertyChanged("Value");
                }
            }
        }

        public void SetValue(double? value)
        {
            // Null clears only Text; Value keeps its last number.
            if (value == null)
            {
                Text = string.Empty;
                return;
            }
            // Out-of-range values are dropped silently, leaving both Text and Value unchanged.
            if (MinValue != null && value < MinValue)
            {
                return;
            }
            if (MaxValue != null && value > MaxValue)
            {
                return;
            }
            // Value is updated only together with a Text change. If Text already reads "5",
            // calling SetValue(5) changes nothing.
            if (Text == null || !Text.Equals(value.ToString()))
            {
                Text = value.ToString();
                Value = value;
            }
        }

        /// <summary>
        /// A "cancel" tag skips validation entirely and leaves IsValid untouched. A missing
        /// mandatory value sets IsValid to false without a message, so it returns false.
        /// </summary>
        private bool CheckValue(object tag = null)
        {
            if (tag != null && tag is string && ((string)tag).Equals("cancel"))
            {
                return false;
            }
            IsValid = true;
            if (IsMandatory && string.IsNullOrEmpty(Text))
            {
                IsValid = false;
                return false;
            }
            if (string.IsNullOrEmpty(Text))
            {
                return false;
            }
            // The field has Text but no numeric Value, which is reported as a wrong value.
            if (!Value.HasValue)
            {
                IsValid = false;
                ShowMessage(Name + " has wrong value");
                return true;
            }
            // The bounds are checked again here because Value can also be set directly through its
            // setter.
            if (MinValue.HasValue && Value < MinValue && Value.HasValue && MinValue.HasValue)
            {
                IsValid = false;
                ShowMessage(Name + " cannot be less than " + MinValue.ToString());
                return true;
            }
            if (MaxValue.HasValue && Value > MaxValue && Value.HasValue && MaxValue.HasValue)
            {
                IsValid = false;
                ShowMessage(Name + " cannot be more than " + MaxValue.ToString());
                return true;
            }
            return false;
        }
    }
}
