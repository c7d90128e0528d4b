/*
 * Unwraps a ClassificationRelationViewModel to its Item for WPF bindings, in both directions.
 * Convert and ConvertBack behave the same: a wrapper yields its Item, and any other value,
 * including null, passes through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Guideline.UIControls.ViewModels;

namespace Guideline.UIControls.Converters
{
    public class ClassificationRelationConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ClassificationRelationViewModel item)
            {
                return item.Item;
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ClassificationRelationViewModel item)
            {
                return item.Item;
            }
            return value;
        }
    }
}
