/*
 * Keeps an ordered set of values addressed by string keys, stored as two parallel lists where key
 * i belongs to value i. Every key comparison ignores case under the invariant culture. Add, the
 * string indexer setter and Merge overwrite an existing key's value rather than adding a second
 * entry. Entries can also be reached by position, reordered with Move, and rendered as indented
 * text or XML-like markup. Keys and Objects expose the live lists, so any outside edit must keep
 * both lists the same length and order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace DorvaRia
{
    public class Amas<T>
    {
        /// <summary>
        /// _k and _v always change together at the same index; every add and remove below touches
        /// both lists.
        /// </summary>
        private List<string> _k = new List<string>();
        private List<T> _v = new List<T>();

        public List<string> Keys { get { return _k; } }
        public List<T> Objects { get { return _v; } }
        public int Count { get { return _k.Count; } }
        public bool IsEmpty { get { return _k.Count == 0; } }
        public bool HasValue { get { return _k.Count > 0; } }

        public T this[int index]
        {
            // An index at or beyond Count reads as default(T), and the setter ignores it.
            get { return index < _v.Count ? _v[index] : default(T); }
            set { if (index < _v.Count) _v[index] = value; }
        }

        /// <summary>
        /// Lookup goes through IndexOf, so if case-variant duplicate keys exist (for example after
        /// ChangeKey) the last match wins. The setter appends a new pair when nothing matches.
        /// </summary>
        public T this[string key]
        {
            get
            {
                int i = IndexOf(key);
                return i > -1 ? _v[i] : default(T);
            }
            set
            {
                int i = IndexOf(key);
                if (i > -1)
                    _v[i] = value;
                else
                {
                    _k.Add(key);
                    _v.Add(value);
                }
            }
        }

        // Returns the element corresponding to
        //the searched key and null if not found
        public T Element(string key)
        {
            // Scans from the end, returning the same entry IndexOf would find; default(T) when
            // absent.
            int i = _k.Count;
            while (--i >= 0)
                if (_k[i].Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    return _v[i];
            return default(T);
        }

        // List of Values
        public T[] ToArray()
        {
            return _v.ToArray();
        }

        // Add new element or replace the value of an existing key
        public void Add(string key, T value)
        {
            // Scans from the front and stops at the first case-insensitive match. Add("zone", x)
            // therefore replaces the value stored under "ZONE", while the stored key keeps its
            // original spelling.
            for (int i = 0; i < _k.Count; i++)
                if (_k[i].Equals(key, StringComparison.InvariantCultureIgnoreCase))
                {
                    _v[i] = value;
                    return;
                }
            _k.Add(key);
            _v.Add(value);
        }

        public void Add(T value)
        {
            // The key comes from the value's Name, so values passed to this overload must be
            // NamedObject instances.
            Add((value as NamedObject).Name, value);
        }


        public void Merge(Amas<T> merge)
        {
            // Incoming pairs are taken from last to first, and only the keys present before the
            // merge are searched. New keys are therefore appended in reverse: merging {b, c} into
            // {a} gives a, c, b, while an incoming "A" overwrites a's value.
            List<string> inkey = merge.Keys;
            List<T> invalue = merge.Objects;
            int inCount = inkey.Count;
            int myCount = _k.Count;

            while (--inCount >= 0)
            {
                string vin = inkey[inCount];
                T vi = invalue[inCount];
                int piv = myCount;
                while (--piv >= 0)
                    if (_k[piv].Equals(vin, StringComparison.InvariantCultureIgnoreCase))
                    {
                        _v[piv] = vi;
                        break;
                    }
                if (piv == -1)
                {
                    _k.Add(vin);
                    _v.Add(vi);
                }
            }
        }

        public void Remove(int index)
        {
            // Indexes at or beyond Count are ignored.
            if (_v.Count > index)
            {
                _k.RemoveAt(index);
                _v.RemoveAt(index);
            }
        }

        // Remove the element corresponding to the searched key
        public void Remove(string key)
        {
            // Removes only the last matching entry.
            int i = _k.Count;
            while (--i >= 0)
                if (_k[i].Equals(key, StringComparison.InvariantCultureIgnoreCase))
                {
                    _k.RemoveAt(i);
                    _v.RemoveAt(i);
                    break;
                }
        }

        public void Clear()
        {
            // Both lists are emptied and then replaced. Lists obtained earlier through Keys or
            // Objects stay empty and no longer belong to this instance.
            _k.Clear();
            _v.Clear();

            _k = new List<string>();
            _v = new List<T>();
        }
        
        public bool HasKey(string key)
        {
            // True when any key matches ignoring case; used by Block to test name availability.
            return _k.Any(s => s.Equals(key, StringComparison.InvariantCultureIgnoreCase));
        }

        // Returns the value of the searched key or else the default value provided
        public T Find(string key, T defaut)
        {
            // Same search as Element, but returns the caller's fallback when no key matches.
            int i = _k.Count;
            while (--i >= 0)
                if (_k[i].Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    return _v[i];
            return defaut;
        }

        // Change an existing key
        public void ChangeKey(string oldkey, string newkey)
        {
            // Only the first match is renamed. newkey is stored as given, even if another entry
            // already uses it.
            for (int i = 0; i < _k.Count; i++)
                if (_k[i].Equals(oldkey, StringComparison.InvariantCultureIgnoreCase))
                {
                    _k[i] = newkey;
                    return;
                }
        }

        // Changer la valeur associe à une cle
        public void ChangeValue(string key, T value)
        {
            // Unlike Add, this does nothing when the key is absent.
            for (int i = 0; i < _k.Count; i++)
                if (_k[i].Equals(key, StringComparison.InvariantCultureIgnoreCase))
                {
                    _v[i] = value;
                    return;
                }
        }

        // Returns the index of the last element
        // corresponding to the searched key and
        // -1 if the value does not exist
        public int IndexOf(string key)
        {
            // Counts down from Count. When nothing matches, the loop ends with i at -1, which is
            // the not-found result.
            int i = _k.Count;
            while (--i >= 0)
                if (_k[i].Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    break;
            return i;
        }


        /// <summary>
        /// Matches each value's ToString against value, ignoring case, and returns every matching
        /// key in list order.
        /// </summary>
        public List<string> KeysOf(string value)
        {
            List<string> keys = new List<string>();
            for (int i = 0; i < _v.Count; i++)
                if (_v[i].ToString().Equals(value, StringComparison.InvariantCultureIgnoreCase))
                    keys.Add(_k[i]);
            return keys;
        }

        public List<string> KeysOf(T value)
        {
            List<string> keys = new List<string>();
            for (int i = 0; i < _v.Count; i++)
                if (EqualityComparer<T>.Default.Equals(_v[i], value))
                    keys.Add(_k[i]);
            return keys;
        }

        public override string ToString()
        {
            string str = string.Empty;
            for (int i = 0; i < _k.Count; i++)
                str += _k[i] + "=" + _v[i].ToString().Replace(Environment.NewLine, "__") + Environment.NewLine;
            return str;
        }

        public void Move(string key, int direction)
        {
            int i = _k.Count;
            while (--i >= 0)
                if (_k[i].Equals(key, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Moves the last entry whose key matches.
                    Move(i, direction);
                    break;
                }
        }

        public void Move(int index, int direction)
        {
            // Direction must be -1 or 1. The bounds keep the neighbour in range: with Count 3,
            // direction -1 accepts indexes 1 and 2 and direction 1 accepts 0 and 1, and other
            // indexes are ignored. The pair then swaps key and value with its neighbour.
            if (direction != -1 && direction != 1) return;
            int min = direction == -1 ? 1 : 0;
            int max = _k.Count - (direction == -1 ? 1 : 2);
            if (index < min || index > max) return;

            string k = _k[index];
            T t = _v[index];
            _k[index] = _k[index + direction];
            _v[index] = _v[index + direction];
            _k[index + direction] = k;
            _v[index + direction] = t;
        }

        public string Summary(int indent, string affectation, string delimiteur, bool numéroter, bool encadrer)
        {
            StringBuilder str = new StringBuilder();

            string tab = new string('\t', indent);
            string quote = encadrer ? "\"" : string.Empty;
            for (int i = 0; i < _k.Count; i++)
            {
                str.Append(tab);
                // Each pair becomes tab-indented text: an optional two-wide number, key,
                // assignment token, then the value optionally quoted, followed by delimiteur. With
                // indent 0, "=", ";", numbering and quotes on, the first pair gives [ 0] name =
                // "value";.
                if (numéroter) str.Append("[").Append(i.ToString().PadLeft(2)).Append("] ");
                str.Append(_k[i]).Append(' ').Append(affectation).Append(' ');
                str.Append(quote).Append(_v[i]).Append(quote).Append(delimiteur);
            }

            return str.ToString();
        }

        public string SummaryXml(string balisepaire, string baliseclef, bool attribut1, bool cdata1, string balisevaleur, bool attribut2, bool cdata2)
        {
            // Each pair becomes one balisepaire element. Key and value are written either as
            // attributes (attribut1, attribut2) or as child elements baliseclef and balisevaleur,
            // and CDATA wrapping applies only to the child form. An empty balisevaleur puts the
            // value straight into the pair element: ("Item", "name", true, false, "", false, true)
            // gives <Item name='k'><![CDATA[v]]></Item>.
            string qcdata0 = string.Empty;
            string qcdata1 = string.Empty;
            string cdata0 = string.Empty;
            string vcdata1 = string.Empty;
            if (!attribut1 & cdata1)
            {
                qcdata0 = "<![CDATA[";
                qcdata1 = "]]>";
            }
            if (!attribut2 & cdata2)
            {
                cdata0 = "<![CDATA[";
                vcdata1 = "]]>";
            }
            StringBuilder str = new StringBuilder();
            for (int i = 0; i < _k.Count; i++)
            {
                str.Append('<');
                str.Append(balisepaire);
                if (attribut1) str.Append(' ').Append(baliseclef).Append("='").Append(_k[i]).Append("'");
                if (attribut2) str.Append(' ').Append(balisevaleur).Append("='").Append(_v[i]).Append("'");
                str.Append('>');
                if (!attribut1)
                {
                    str.Append(Environment.NewLine).Append('<').Append(baliseclef).Append('>');
                    str.Append(qcdata0).Append(_k[i]).Append(qcdata1);
                    str.Append("</").Append(baliseclef).Append('>');
                    if (balisevaleur.Length > 0) str.Append(Environment.NewLine);
                }
                if (!attribut2)
                {
                    if (balisevaleur.Length > 0)
                    {
                        if (attribut1) str.Append(Environment.NewLine);
                        str.Append('<').Append(balisevaleur).Append('>');
                        str.Append(cdata0).Append(_v[i]).Append(vcdata1);
                        str.Append("</").Append(balisevaleur).Append('>').Append(Environment.NewLine);
                    }
                    else str.Append(cdata0).Append(_v[i]).Append(vcdata1);
                }

                str.Append("</").Append(balisepaire).Append('>').Append(Environment.NewLine);
            }
            return str.ToString();
        }
    }
}
