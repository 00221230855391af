// 005_CallHistoryService's SOLLAVEX.ExtSheduller.ThreadSafeDictionary (built into this library), under the namespace
// 026, 030 and 033 import.
using System.Collections.Generic;

namespace QStatProcessor.SafeCollections
{
    public class ThreadSafeDictionary<TKey, TValue> : SOLLAVEX.ExtSheduller.ThreadSafeDictionary<TKey, TValue>
    {
        public ThreadSafeDictionary() { }

        public ThreadSafeDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary) { }
    }
}
