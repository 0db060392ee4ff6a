namespace Dravenex
{
    /// <summary>
    /// Holder of the hidden strings that SecureDecrypt (003's file, built here once for 001, 003
    /// and 005) looks up. Their data is not part of these sources: each id gives a neutral token
    /// made from the id alone (e.g. "#19004"), never the hidden text.
    /// </summary>
    public static class ResourceStrings
    {
        public static string LookupString(int id)
        {
            return "#" + id;
        }
    }
}
