using System.Collections.Generic;
using System.Linq;

namespace QStatProcessor.SafeCollections
{
    /// <summary>A ThreadSafeDictionary whose Keys and Values come in key order.</summary>
    public class ThreadSafeSortedDict<TKey, TValue> : ThreadSafeDictionary<TKey, TValue>
    {
        public override List<TKey> Keys { get { return base.Keys.OrderBy(k => k).ToList(); } }

        public override List<TValue> Values
        {
            get { return base.Keys.OrderBy(k => k).Select(k => { TValue v; TryGetValue(k, out v); return v; }).ToList(); }
        }
    }

    public static class SafeCollectionsExtensions
    {
        /// <summary>Copies the entries into a new dictionary of type T, assigned to target.</summary>
        public static void CopyObject<T>(this ThreadSafeDictionary<string, string> dict, ref T target) where T : IDictionary<string, string>, new()
        {
            T copy = new T();
            foreach (string key in dict.Keys)
            {
                string value;
                if (dict.TryGetValue(key, out value))
                    copy[key] = value;
            }
            target = copy;
        }
    }
}
