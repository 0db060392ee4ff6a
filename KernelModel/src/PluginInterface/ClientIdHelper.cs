namespace KernelModel.Utils
{
	/// <summary>
	/// A client id as the print plug-in lists it in its ClientIds: the id closed by U+0002, the
	/// separator SaveClientIdsFile splits that list on.
	/// </summary>
	public static class ClientIdHelper
	{
		public static string ToCid(this string clientId)
		{
			return clientId + "\u0002";
		}
	}
}
