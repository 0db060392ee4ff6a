/*
 * Message pairing a TypeResult with an untyped result object; both properties remain publicly
 * settable.
 */
namespace Manager.ViewModel
{
    class ShowResultMessage
    {
        public TypeResult Type { get; set; }
        public object Result { get; set; }
        internal ShowResultMessage(TypeResult type, object result)
        {
            Type = type;
            Result = result;
        }
    }
}
