using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core.Mapper
{
    /// <summary>
    /// Storage of one object: its stored values by name. Nested objects are stored as
    /// IObjectStorage values, collections of them as IObjectStorage sequences.
    /// </summary>
    [Serializable]
    public class DynamicVariantType : Dictionary<string, object>, IObjectStorage
    {
        /// <summary>
        /// Unlike the dictionary's own indexer, a missing name reads as null.
        /// </summary>
        public new object this[string name]
        {
            get { return TryGetValue(name, out var value) ? value : null; }
            set { base[name] = value; }
        }

        public object GetData(string name)
        {
            return this[name];
        }

        public void SetData(string name, object value)
        {
            this[name] = value;
        }

        public override string ToString()
        {
            return "{" + string.Join(", ", this.Select(pair => pair.Key + ": " + Format(pair.Value))) + "}";
        }

        private static string Format(object value)
        {
            if (value == null)
            {
                return "null";
            }
            if (value is string || value is DynamicVariantType)
            {
                return value.ToString();
            }
            if (value is IDictionary dictionary)
            {
                return "{" + string.Join(", ", dictionary.Cast<DictionaryEntry>().Select(entry => entry.Key + ": " + Format(entry.Value))) + "}";
            }
            if (value is IEnumerable enumerable)
            {
                return "[" + string.Join(", ", enumerable.Cast<object>().Select(Format)) + "]";
            }
            return value.ToString();
        }
    }
}
