/*
 * One-way converter that turns a value into a localized string by building a property name and
 * reading that property by reflection from the application's AppStrings resource.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using Manager.ViewModel;

namespace Manager.Converters
{
    public class EnumToDictionaryLineConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }

            string key;
            if (!string.IsNullOrWhiteSpace(parameter as string))
            {
                // With parameter "Tray" and value Upper, the key is "Tray_UpperText"; without a
                // parameter it is "UpperText".
                key = string.Format("{0}_{1}Text", parameter, value);
            }
            else
            {
                key = string.Format("{0}Text", value);
            }

            var stringResource = (AppStrings)Application.Current.Resources["ApplicationResources"];
            if (stringResource == null)
            {
                return null;
            }

            // A missing resource or property yields null rather than an exception.
            var temp = stringResource.Strings.GetType().GetProperty(key);
            if (temp == null)
            {
                return null;
            }

            return temp.GetValue(stringResource.Strings);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
