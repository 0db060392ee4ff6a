/*
 * Extends Dictionary with a get-or-create lookup that adds a default-constructed TValue for a
 * missing key and then returns the stored value.
 */
using System.Collections.Generic;

namespace KernelModel.KernelObjects
{
    class DictionaryEx<TKey, TValue>
    : Dictionary<TKey, TValue>
        where TValue : new()
    {
        private readonly object _synk = new object();

        public TValue Value(TKey key)
        {
            // Only calls through Value are serialized by _synk; inherited Dictionary members do
            // not take this lock.
            lock (_synk)
            {
                if (!ContainsKey(key))
                {
                    Add(key, new TValue());
                }

                TryGetValue(key, out var value);
                return value;
            }
        }
    }
}
