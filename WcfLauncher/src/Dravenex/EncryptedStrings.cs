namespace Dravenex
{
    /// <summary>
    /// Holder of the launcher's hidden strings. Their data is not part of these sources: each id
    /// gives a neutral token made from the id alone (e.g. "#11443"), never the hidden text.
    /// </summary>
    internal static class EncryptedStrings
    {
        public static string Get(int id)
        {
            return "#" + id;
        }
    }
}
