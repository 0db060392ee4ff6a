/*
 * Holds one object fixed at construction and lets callers test it against, or convert it to, a
 * reference type.
 */
namespace KernelModel.PluginInterface
{
	public class PluginHandle
	{
		private object _handlePlugin;

		public PluginHandle(object obj)
		{
			HandlePlugin = obj;
		}

		public object HandlePlugin
		{
			get
			{
				return _handlePlugin;
			}
			private set
			{
				_handlePlugin = value;
			}
		}

		/// <summary>
		/// Returns null instead of throwing when the wrapped object is null or not a T.
		/// </summary>
		public T Cast<T>() where T : class
		{
			return HandlePlugin as T;
		}

		public bool Is<T>() where T : class
		{
			return HandlePlugin is T;
		}
	}
}
