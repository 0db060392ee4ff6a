/*
 * Two message payloads: ScrollToName carries a name and a group, ScrollToNew carries nothing.
 */
namespace Manager.ViewModel
{
    class ScrollToName
    {
        public string Name { get; private set; }
        public string Group { get; private set; }
        public ScrollToName(string name, string group)
        {
            Name = name;
            Group = group;
        }
    }

    class ScrollToNew { }
}
