/*
 * Immutable message carrying one boolean Start flag set at construction.
 */
namespace Manager.ViewModel
{
    class StartTabFlashing
    {
        public bool Start { get; private set; }
        public StartTabFlashing(bool start)
        {
            Start = start;
        }
    }
}
