/*
 * Immutable message carrying a single integer index set at construction.
 */
namespace Manager.ViewModel
{
    class SelectJobItemMessage
    {
        public int Index { get; private set; }
        public SelectJobItemMessage(int index)
        {
            Index = index;
        }
    }
}
