/*
 * Stores key/value pairs in two parallel ArrayLists of equal length, so position i pairs _keys[i]
 * with _values[i], insertion order is kept and lookups are linear searches. Duplicate keys can be
 * added; key lookups find the first. Add, indexed set and remove operations raise AddElement,
 * SetElement and RemoveElement with the affected index, key and value, while Clear raises nothing.
 * HashTableEnumerator walks positions through the integer indexer and therefore yields values
 * rather than keys.
 */
using System;
using System.Collections;

namespace Manager.ViewModel
{

    /// <summary>
    /// Carries the position, key and value affected by a change.
    /// </summary>
    public class HashTableEventArgs : EventArgs
    {
        public int Index { get; private set; }

        public object Key { get; private set; }

        public object Value { get; private set; }

        public HashTableEventArgs(int index, object key, object val)
        {
            Index = index;
            Key = key;
            Value = val;
        }
    }

    internal class HashTable
    {
        private readonly ArrayList _keys;
        private readonly ArrayList _values;

        public event HashTableEventHandler AddElement;
        public event HashTableEventHandler RemoveElement;
        public event HashTableEventHandler SetElement;

        public HashTable()
        {
            _keys = new ArrayList();
            _values = new ArrayList();
        }

        public int Count
        {
            get { return _keys.Count; }
        }

        public object this[int index]
        {
            get
            {
                // An index outside the list reads as null, and setting one does nothing and raises
                // no event.
                if (index > -1 && index < _values.Count)
                    return _values[index];
                return null;
            }
            set
            {
                if (index > -1 && index < _values.Count)
                {
                    _values[index] = value;
                    SetElement?.Invoke(this, new HashTableEventArgs(index, _keys[index], _values[index]));
                }
            }
        }

        public object this[object key]
        {
            get
            {
                // Keys are matched with Equals via IndexOf; a missing key reads as null, the same
                // as a stored null.
                var ix = _keys.IndexOf(key);
                return ix > -1 ? _values[ix] : null;
            }

            set
            {
                try
                {
                    var ix = _keys.IndexOf(key);
                    // A new key is appended through Add, raising AddElement; an existing key has
                    // its value replaced, raising SetElement.
                    if (ix == -1)
                    {
                        Add(key, value);
                    }
                    else
                    {
                        _values[ix] = value;
                        SetElement?.Invoke(this, new HashTableEventArgs(ix, key, value));
                    }
                }
                catch (Exception ex)
                {
                    // If the lookup throws, the pair is appended through Add instead.
                    var msg = ex.Message;
                    Add(key, value);
                }
            }
        }

        public object GetKey(int index)
        {
            if (index > -1 && index < _values.Count)
                return _keys[index];
            return null;
        }

        public object GetKey(object value)
        {
            // Returns the key at the first position holding an equal value, or null if none does.
            return _values.IndexOf(value) > -1 ? _keys[_values.IndexOf(value)] : null;
        }

        public object[] Keys
        {
            get { return _keys.ToArray(); }
        }

        public object[] Values
        {
            get { return _values.ToArray(); }
        }

        public void Add(object key, object value)
        {
            _keys.Add(key);
            // ArrayList.Add returns the new position, which both lists share because keys and
            // values are appended together.
            var ix = _values.Add(value);
            AddElement?.Invoke(this, new HashTableEventArgs(ix, key, value));
        }

        /// <summary>
        /// Appends a key with a null value; AddRange does this once per key, one event each.
        /// </summary>
        public void Add(object key)
        {
            _keys.Add(key);
            var ix = _values.Add(null);
            AddElement?.Invoke(this, new HashTableEventArgs(ix, key, null));
        }

        public void AddRange(object[] range)
        {
            foreach (var key in range)
            {
                Add(key);
            }
        }

        public void Remove(object key)
        {
            var ix = _keys.IndexOf(key);
            object val = null;
            if (ix > -1)
            {
                val = _values[ix];
                _values.RemoveAt(_keys.IndexOf(key));
            }
            _keys.Remove(key);
            // RemoveElement fires even for a missing key, carrying index -1 and a null value.
            RemoveElement?.Invoke(this, new HashTableEventArgs(ix, key, val));
        }

        public void RemoveAt(int index)
        {
            if (index > -1 && index < _values.Count)
            {
                var val = _values[index];
                var key = _keys[index];
                _values.RemoveAt(index);
                _keys.RemoveAt(index);
                RemoveElement?.Invoke(this, new HashTableEventArgs(index, key, val));
            }
        }

        public void Clear()
        {
            // Empties both lists without raising RemoveElement.
            _keys.Clear();
            _values.Clear();
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public IEnumerator GetEnumerator()
        {
            return new HashTableEnumerator(this);
        }

        public void CopyTo(Array a, int index)
        {
            // Copies only the keys.
            _keys.CopyTo(a, index);
        }
    }

    /// <summary>
    /// Starts before the first position; each MoveNext advances one slot until Count is reached.
    /// </summary>
    internal class HashTableEnumerator : IEnumerator
    {
        private int _pos;
        private readonly HashTable _hashtable;

        public HashTableEnumerator(HashTable hashtable)
        {
            _pos = -1;
            _hashtable = hashtable;
        }

        public object Current
        {
            // An integer position selects the integer indexer, so Current is a value, and null
            // before the first MoveNext or past the end.
            get { return _hashtable[_pos]; }
        }

        public void Reset()
        {
            _pos = -1;
        }

        public bool MoveNext()
        {
            _pos++;
            return (_pos < _hashtable.Count);
        }
    }
}
