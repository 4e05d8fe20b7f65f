/*
 * Models one HTML start or end tag as a name, a kind flag and a string-keyed attribute table, with
 * a small two-field value type for handing out attributes one at a time. Enumerating an element
 * yields a new pair for each attribute, in whatever order the dictionary lists its keys. The
 * indexer reads with null for missing names and writes by adding or replacing, while AddAttribute
 * and the Attributes property reach the same table directly.
 */
using System;
using System.Collections.Generic;

namespace BraveRex.Reporting
{
    public struct Pair<T, K>
    {
        private T first;
        public T First
        {
            get { return first; }
            set { first = value; }
        }
        private K second;
        public K Second
        {
            get { return second; }
            set { second = value; }
        }
        /// <summary>
        /// Chaining to the parameterless constructor assigns the struct's fields first, which C#
        /// requires before the property setters can be called.
        /// </summary>
        public Pair(T first, K second)
            : this()
        {
            First = first;
            Second = second;
        }
    }

    public class HTMLElement
        : System.Collections.Generic.IEnumerable<Pair<string, string>>
    {
        public enum eElementType
        {
            etStart, etEnd,
        }

        private Dictionary<string, string> mAttributes;

        private eElementType mType;
        public eElementType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        private string mName;
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public void AddAttribute(string name, string value)
        {
            // Unlike the indexer setter, Dictionary.Add throws ArgumentException when the name is
            // already present, for example when "class" is added twice.
            mAttributes.Add(name, value);
        }

        /// <summary>
        /// Defaults to a start tag.
        /// </summary>
        public HTMLElement(string name)
            : this(name, true)
        {
        }

        public HTMLElement(string name, bool isStartElement)
        {
            Name = name;
            mAttributes = new Dictionary<string, string>();
            Type = (isStartElement) ? eElementType.etStart : eElementType.etEnd;
        }

        public System.Collections.Generic.IEnumerator<Pair<string, string>> GetEnumerator()
        {
            // Changing the attributes while this loop is running makes the dictionary's enumerator
            // throw InvalidOperationException.
            foreach (string key in mAttributes.Keys)
            {
                yield return new Pair<string, string>(key, mAttributes[key]);
            }
        }

        System.Collections.IEnumerator
            System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public string this[string name]
        {
            get
            {
                // Missing names give null instead of throwing KeyNotFoundException, so an absent
                // attribute looks the same as one stored with a null value.
                if (!mAttributes.ContainsKey(name))
                {
                    return null;
                }
                return mAttributes[name];
            }
            set
            {
                // New names are added and existing ones overwritten, so setting "id" to "a" and
                // then to "b" leaves only "b".
                if (!mAttributes.ContainsKey(name))
                {
                    mAttributes.Add(name, value);
                    return;
                }
                mAttributes[name] = value;
            }
        }

        public bool IsStartElement
        {
            get
            {
                return this.Type == eElementType.etStart;
            }
        }

        public bool IsEndElement
        {
            get
            {
                return this.Type == eElementType.etEnd;
            }
        }

        public bool HasAttributes
        {
            get
            {
                return this.mAttributes.Count > 0;
            }
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so edits made through it show up in
        /// enumeration and in the indexer.
        /// </summary>
        public Dictionary<string, string> Attributes
        {
            get
            {
                return mAttributes;
            }
        }
    }
}
