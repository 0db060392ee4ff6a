/// <summary>
/// Holder of the plug-in's hidden strings (called from the SyvaTor and Dravenex namespaces). Their
/// data is not part of these sources: each id gives a neutral token made from the id alone (e.g.
/// "#11443"), never the hidden text.
/// </summary>
internal static class ResourceStrings
{
    public static string LookupString(int id)
    {
        return "#" + id;
    }
}
