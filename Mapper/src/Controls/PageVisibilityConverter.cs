using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Mapper.Controls
{
	/// <summary>
	/// Visible quand la page courante de l'assistant est celle donnée en paramètre.
	/// </summary>
	public class PageVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Equals(value as string, parameter as string) ? Visibility.Visible : Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
