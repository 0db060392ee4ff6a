using System;
using System.Text;

namespace PluginInterface
{
	public static class ExceptionHelper
	{
		/// <summary>
		/// The type and message of the exception and of each inner one, one a line.
		/// </summary>
		public static string BuildExceptionMessage(this Exception exception)
		{
			StringBuilder text = new StringBuilder();
			for (Exception e = exception; e != null; e = e.InnerException)
			{
				if (text.Length > 0)
					text.AppendLine();
				text.AppendFormat("{0}: {1}", e.GetType().FullName, e.Message);
			}
			return text.ToString();
		}
	}
}
