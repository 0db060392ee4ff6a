using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Mapper.Controls
{
	/// <summary>
	/// Extensions des fenêtres du Mapper.
	/// </summary>
	public static class WindowExtensions
	{
		private const int GWL_STYLE = -16;
		private const int WS_MINIMIZEBOX = 0x20000;

		[DllImport("user32.dll")]
		private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

		[DllImport("user32.dll")]
		private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

		/// <summary>
		/// Retire le bouton de réduction (à appeler une fois le handle créé).
		/// </summary>
		public static void DisableMinimizeButton(this Window window)
		{
			IntPtr handle = new WindowInteropHelper(window).Handle;
			SetWindowLong(handle, GWL_STYLE, GetWindowLong(handle, GWL_STYLE) & ~WS_MINIMIZEBOX);
		}

		/// <summary>
		/// Vrai si aucun élément de l'arbre logique n'a d'erreur de validation.
		/// </summary>
		public static bool IsValid(this DependencyObject instance)
		{
			if (Validation.GetHasError(instance))
				return false;
			return LogicalTreeHelper.GetChildren(instance).OfType<DependencyObject>().All(IsValid);
		}
	}
}
