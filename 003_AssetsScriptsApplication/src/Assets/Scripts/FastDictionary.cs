/*
 * Keeps a Dictionary for lookups together with two parallel lists that hold the keys and the
 * values in the order they were added, and hands out read-only views of those lists as Keys and
 * Values. Every mutating member changes the dictionary first and then the lists, so keys[i] and
 * values[i] belong to the same entry and both lists hold Count items. Removing an entry or
 * replacing a value searches the key list linearly with the dictionary's comparer to find the
 * index to change. Enumerating the object itself goes through the dictionary, while enumerating
 * Keys or Values walks the lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Assets.Scripts
{
    /// <summary>
    /// <see cref="System.Collections.Generic.Dictionary{TKey,TValue}"/>とほぼ同じように使えるコレクション。
    /// [0]を編集しない想定のforeachやLINQで使うなら これが早い。
    /// </summary>
    public partial class FastDictionary<TKey, TValue> : IDictionary<TKey, TValue>
    {
        /// <summary>
        /// Owns the entries; every constructor creates it as a Dictionary, which IndexOfKey relies
        /// on when it casts it to read the comparer.
        /// </summary>
        private readonly IDictionary<TKey, TValue> internalDictionary;
        /// <summary>
        /// Keys in the order they were added; the index of a key here is the index of its value in
        /// values.
        /// </summary>
        private readonly IList<TKey> keys;
        private readonly ValueCollection values;
        /// <summary>
        /// Read-only wrappers around keys and values, built once per instance, so the objects
        /// returned by Keys and Values stay live and show later changes.
        /// </summary>
        private readonly ExternalKeyCollection externalKeys;
        private readonly ExternalValueCollection externalValues;

        public FastDictionary()
        {
            internalDictionary = new Dictionary<TKey, TValue>();
            keys = new List<TKey>();
            values = new ValueCollection();
            externalKeys = new ExternalKeyCollection(keys);
            externalValues = new ExternalValueCollection(values);
        }

        public FastDictionary(int capacity)
        {
            internalDictionary = new Dictionary<TKey, TValue>(capacity);
            keys = new List<TKey>(capacity);
            values = new ValueCollection(capacity);
            externalKeys = new ExternalKeyCollection(keys);
            externalValues = new ExternalValueCollection(values);
        }

        public FastDictionary(IEqualityComparer<TKey> equalityComparer)
        {
            internalDictionary = new Dictionary<TKey, TValue>(equalityComparer);
            keys = new List<TKey>();
            values = new ValueCollection();
            externalKeys = new ExternalKeyCollection(keys);
            externalValues = new ExternalValueCollection(values);
        }

        public FastDictionary([NotNull] IDictionary<TKey, TValue> dictionary)
        {
            // The copy is built first and the lists are then read from it; a Dictionary's Keys and
            // Values enumerate in the same order, so the two lists line up entry by entry.
            internalDictionary = new Dictionary<TKey, TValue>(dictionary);
            keys = new List<TKey>(internalDictionary.Keys);
            values = new ValueCollection(internalDictionary.Values);
            externalKeys = new ExternalKeyCollection(keys);
            externalValues = new ExternalValueCollection(values);
        }

        public FastDictionary([NotNull] IDictionary<TKey, TValue> dictionary,
            IEqualityComparer<TKey> equalityComparer)
        {
            internalDictionary = new Dictionary<TKey, TValue>(dictionary, equalityComparer);
            keys = new List<TKey>(internalDictionary.Keys);
            values = new ValueCollection(internalDictionary.Values);
            externalKeys = new ExternalKeyCollection(keys);
            externalValues = new ExternalValueCollection(values);
        }

        /// <summary>
        /// Enumerates the inner dictionary, not the insertion-ordered lists, so the pair order here
        /// is the dictionary's own.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
        {
            return internalDictionary.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(KeyValuePair<TKey, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        public void Clear()
        {
            internalDictionary.Clear();
            keys.Clear();
            values.Clear();
        }

        public bool Contains(KeyValuePair<TKey, TValue> item)
        {
            // A pair matches only if the key is present and the stored value also equals the given
            // value.
            return internalDictionary.Contains(item);
        }

        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
        {
            internalDictionary.CopyTo(array, arrayIndex);
        }

        public bool Remove(KeyValuePair<TKey, TValue> item)
        {
            // Through the collection interface the dictionary removes only when both key and value
            // match; only then are the list entries at the key's index removed, so a key stored
            // with a different value stays in all three stores.
            if (internalDictionary.Remove(item))
            {
                var i = IndexOfKey(item.Key);
                keys.RemoveAt(i);
                values.RemoveAt(i);
                return true;
            }
            return false;
        }

        public int Count
        {
            get { return internalDictionary.Count; }
        }

        public bool IsReadOnly
        {
            get { return internalDictionary.IsReadOnly; }
        }

        public void Add(TKey key, TValue value)
        {
            // The dictionary add comes first: a duplicate key throws there, before either list is
            // touched, so the lists never gain an entry the dictionary lacks.
            internalDictionary.Add(key, value);
            keys.Add(key);
            values.Add(value);
        }

        public bool ContainsKey(TKey key)
        {
            return internalDictionary.ContainsKey(key);
        }

        public bool Remove(TKey key)
        {
            if (internalDictionary.Remove(key))
            {
                // The index is looked up after the dictionary removal succeeded, so the key is
                // known to be in the list; RemoveAt shifts later entries down and keeps the order
                // of the rest.
                var i = IndexOfKey(key);
                keys.RemoveAt(i);
                values.RemoveAt(i);
                return true;
            }
            return false;
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return internalDictionary.TryGetValue(key, out value);
        }

        /// <summary>
        /// Linear search with the dictionary's own comparer, so a comparer passed to the
        /// constructor decides matches here too; returns -1 when the key is absent. Example: with
        /// keys [a, b, c], IndexOfKey(c) checks a and b, then returns 2.
        /// </summary>
        private int IndexOfKey(TKey key)
        {
            var comparer = ((Dictionary<TKey, TValue>)internalDictionary).Comparer;
            for (var i = 0; i < keys.Count; i++)
            {
                if (comparer.Equals(keys[i], key)) return i;
            }
            return -1;
        }

        public TValue this[TKey key]
        {
            get { return internalDictionary[key]; }
            set
            {
                if (ContainsKey(key)) //Keyがある場合は値を置き換える。
                {
                    // The value is overwritten at the key's existing index, so the key keeps its
                    // place in the order rather than moving to the end.
                    values[IndexOfKey(key)] = value;
                    internalDictionary[key] = value;
                }
                else //Keyがない場合は追加する。
                {
                    Add(key, value);
                }
            }
        }

        /// <summary>
        /// The interface members return the read-only views, so code holding an IDictionary
        /// reference also gets collections whose mutators throw.
        /// </summary>
        ICollection<TKey> IDictionary<TKey, TValue>.Keys
        {
            get { return Keys; }
        }

        ICollection<TValue> IDictionary<TKey, TValue>.Values
        {
            get { return Values; }
        }

        /// <summary>
        ///例)
        ///storeDict.Keys.AsEnumerable().All(m=>m.Equals(0));TrueならすべてKeyが0である。
        ///のような形式で使われることを期待する。
        /// </summary>
        public IExternalKeyCollection Keys
        {
            get { return externalKeys; }
        }

        /// <summary>
        /// 例)
        /// storeDict.Values.AsEnumerable().All(m=>m.Equals(0));TrueならすべてValueが0である。
        /// </summary>
        public IExternalValueCollection Values
        {
            get { return externalValues; }
        }

        /// <summary>
        /// Read-only views of the keys and values, in insertion order.
        /// </summary>
        public interface IExternalKeyCollection : ICollection<TKey>
        {
        }

        /// <summary>
        /// Unlike the key view, the value view is an IList, so values can be read by position:
        /// Values[i] is the value of the i-th key in the key list.
        /// </summary>
        public interface IExternalValueCollection : IList<TValue>
        {
        }

        /// <summary>
        /// <see cref="externalKeys"/>の書き込み不可のコレクション
        /// </summary>
        private class ExternalKeyCollection : IExternalKeyCollection
        {
            /// <summary>
            /// A reference to the owner's key list, not a copy, so this view follows every change
            /// the owner makes.
            /// </summary>
            private readonly ICollection<TKey> collection;

            public ExternalKeyCollection(ICollection<TKey> collection)
            {
                this.collection = collection;
            }

            public IEnumerator<TKey> GetEnumerator()
            {
                return collection.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }


            /// <summary>
            /// Every mutator of this view throws InvalidOperationException; keys change only
            /// through the owning FastDictionary.
            /// </summary>
            public void Add(TKey item)
            {
                throw new InvalidOperationException();
            }

            public void Clear()
            {
                throw new InvalidOperationException();
            }

            public bool Contains(TKey item)
            {
                // Linear search of the key list with the list's default equality; the dictionary's
                // comparer is not used here.
                return collection.Contains(item);
            }

            public void CopyTo(TKey[] array, int arrayIndex)
            {
                collection.CopyTo(array, arrayIndex);
            }

            public bool Remove(TKey item)
            {
                throw new InvalidOperationException();
            }

            public int Count
            {
                get { return collection.Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }
        }

        /// <summary>
        /// <see cref="System.Collections.Generic.List{T}"/>をラップしたコレクション。
        /// </summary>
        private class ValueCollection : IList<TValue>
        {
            /// <summary>
            /// Backing list for values; FastDictionary changes it only through Add, Clear, RemoveAt
            /// and the indexer, which keeps it aligned with the key list.
            /// </summary>
            private readonly IList<TValue> internalList;

            public ValueCollection()
            {
                internalList = new List<TValue>();
            }

            public ValueCollection([NotNull] IEnumerable<TValue> collection)
            {
                internalList = new List<TValue>(collection);
            }

            public ValueCollection(int capacity)
            {
                internalList = new List<TValue>(capacity);
            }

            public IEnumerator<TValue> GetEnumerator()
            {
                return internalList.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(TValue item)
            {
                internalList.Add(item);
            }

            public void Clear()
            {
                internalList.Clear();
            }

            public bool Contains(TValue item)
            {
                return internalList.Contains(item);
            }

            public void CopyTo(TValue[] array, int arrayIndex)
            {
                internalList.CopyTo(array, arrayIndex);
            }

            public bool Remove(TValue item)
            {
                return internalList.Remove(item);
            }

            public int Count
            {
                get { return internalList.Count; }
            }

            public bool IsReadOnly
            {
                get { return internalList.IsReadOnly; }
            }

            public int IndexOf(TValue item)
            {
                return internalList.IndexOf(item);
            }

            public void Insert(int index, TValue item)
            {
                internalList.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                internalList.RemoveAt(index);
            }

            public TValue this[int index]
            {
                get { return internalList[index]; }
                set { internalList[index] = value; }
            }
        }

        /// <summary>
        /// <see cref="externalValues"/>の書き込みを禁止したコレクション
        /// </summary>
        private class ExternalValueCollection : IExternalValueCollection
        {
            /// <summary>
            /// Wraps the owner's ValueCollection itself, so reads see its current contents.
            /// </summary>
            private readonly ValueCollection collection;

            public ExternalValueCollection(ValueCollection collection)
            {
                this.collection = collection;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }


            public IEnumerator<TValue> GetEnumerator()
            {
                return collection.GetEnumerator();
            }

            public void Add(TValue item)
            {
                throw new InvalidOperationException();
            }

            public void Clear()
            {
                throw new InvalidOperationException();
            }

            public bool Contains(TValue item)
            {
                return collection.Contains(item);
            }

            public void CopyTo(TValue[] array, int arrayIndex)
            {
                collection.CopyTo(array, arrayIndex);
            }

            public bool Remove(TValue item)
            {
                throw new InvalidOperationException();
            }

            public int Count
            {
                get { return collection.Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            public int IndexOf(TValue item)
            {
                // Returns the position of the first equal value, or -1; values can repeat, so
                // other entries may hold the same value.
                return collection.IndexOf(item);
            }

            public void Insert(int index, TValue item)
            {
                // Insert, RemoveAt and the indexer setter throw like Add, so writes by position
                // are blocked as well.
                throw new InvalidOperationException();
            }

            public void RemoveAt(int index)
            {
                throw new InvalidOperationException();
            }

            public TValue this[int index]
            {
                get { return collection[index]; }
                set { throw new InvalidOperationException(); }
            }
        }
    }
}
