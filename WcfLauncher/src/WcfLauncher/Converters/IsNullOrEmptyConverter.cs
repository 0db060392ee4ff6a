/*
 * WPF binding converter that yields true for null or an empty string and false for any other
 * value, such as a non-empty string or any non-null object.
 */
namespace WcfLauncher.Converters
{
	using System;
	using System.Globalization;
	using System.Windows.Data;

	public class IsNullOrEmptyConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is string)
				return string.IsNullOrEmpty(value as string);

			return value == null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The binding is one-way only, so converting back throws.
			throw new NotSupportedException();
		}

		public IsNullOrEmptyConverter() {}
    }
}
