/*
 * Maps each member of an enum type to a value slot held in parallel arrays. The constructor fixes
 * one slot per member, GetKey turns a key into a slot index, and every read or write goes through
 * that index. A slot counts as present only when its value differs from default(T2) under
 * ValuesEqual. So ContainsKey, Remove(pair), the enumerator and CopyTo treat a default value as
 * absent, while Keys and Count report every member.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TorlaNex.Utilities
{
    [Serializable]
    public partial class EnumDictionary<T1, T2> : IDictionary<T1, T2> where T1 : struct, IComparable, IFormattable, IConvertible
    {
        /// <summary>
        /// Slot i holds member storageKeys[i], its value storageValues[i] and its integer form
        /// keyValues[i].
        /// </summary>
        T1[] storageKeys;
        T2[] storageValues;
        int[] keyValues;

        /// <summary>
        /// When null, keys are matched by integer value and values by
        /// EqualityComparer&lt;T2&gt;.Default.
        /// </summary>
        Func<T1, T1, bool> keyComparer;
        Func<T2, T2, bool> valueComparer;

        public EnumDictionary(Func<T1, T1, bool> keyComparer = null, Func<T2, T2, bool> valueComparer = null)
        {
            var enumValues = new T1[EnumData<T1>.count];
            EnumData<T1>.values.CopyTo(enumValues, 0);
            storageValues = new T2[enumValues.Length];
            storageKeys = new T1[enumValues.Length];
            keyValues = new int[enumValues.Length];

            for (int i = 0; i < enumValues.Length; i++)
            {
                storageKeys[i] = enumValues[i];

                // Convert.ToInt32 goes through IConvertible, so a member whose underlying value
                // lies outside int range throws OverflowException here.
                keyValues[i] = Convert.ToInt32(enumValues[i]);
            }

            this.keyComparer = keyComparer;
            this.valueComparer = valueComparer;
        }


        public ICollection<T2> Values
        {
            get
            {
                return storageValues;
            }
        }

        public ICollection<T1> Keys
        {
            get
            {
                return storageKeys;
            }
        }
        public int Count
        {
            get
            {
                // Counts every member's slot, including those still holding default(T2), so it can
                // exceed the number of pairs the enumerator yields.
                return storageValues.Length;
            }
        }
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public T2 this[T1 key]
        {
            get
            {
                return storageValues[GetKey(key)];
            }
            set
            {
                storageValues[GetKey(key)] = value;
            }
        }

        public void Add(T1 key, T2 value)
        {
            storageValues[GetKey(key)] = value;
        }

        public bool Remove(T1 key)
        {
            // Resets the slot and reports true whether or not a value was there.
            storageValues[GetKey(key)] = default(T2);
            return true;
        }


        public bool TryGetValue(T1 key, out T2 value)
        {
            value = storageValues[GetKey(key)];
            return true;
        }

        public bool ContainsKey(T1 key)
        {
            // A slot holding default(T2) reads as absent; with T2 as int, storing 0 makes this
            // return false.
            return !ValuesEqual(storageValues[GetKey(key)], default(T2));
        }


        public void Add(KeyValuePair<T1, T2> item)
        {
            storageValues[GetKey(item.Key)] = item.Value;
        }

        public void Clear()
        {
            for (int i = 0; i < storageValues.Length; i++)
            {
                storageValues[i] = default(T2);
            }
        }

        public bool Contains(KeyValuePair<T1, T2> item)
        {
            return ValuesEqual(storageValues[GetKey(item.Key)], item.Value);
        }

        public void CopyTo(KeyValuePair<T1, T2>[] array, int arrayIndex)
        {
            foreach (var pair in this)
            {
                array[arrayIndex++] = pair;
            }
        }

        public bool Remove(KeyValuePair<T1, T2> item)
        {
            if (!Contains(item)) return false;
            storageValues[GetKey(item.Key)] = default(T2);
            return true;
        }

        public IEnumerator<KeyValuePair<T1, T2>> GetEnumerator()
        {
            for (int i = 0; i < storageKeys.Length; i++)
            {
                // Skips default-valued slots, and CopyTo relies on this, writing one element per
                // non-default slot starting at arrayIndex.
                if (!ContainsKey(storageKeys[i]))
                {
                    continue;
                }

                yield return new KeyValuePair<T1, T2>(storageKeys[i], storageValues[i]);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Tries a supplied keyComparer against each member in order, and the first match wins;
        /// without one, or with no match, the key's integer value is looked up in keyValues. A key
        /// matching neither gives -1, so the caller's array access throws IndexOutOfRangeException,
        /// and two members sharing one integer value both resolve to the first slot.
        /// </summary>
        int GetKey(T1 key)
        {
            if (keyComparer != null)
            {
                for (int i = 0; i < storageKeys.Length; i++)
                {
                    if (keyComparer(storageKeys[i], key))
                    {
                        return i;
                    }
                }
            }

            return Array.IndexOf(keyValues, Convert.ToInt32(key));
        }

        bool ValuesEqual(T2 value, T2 other)
        {
            return valueComparer != null ? valueComparer(value, other) : EqualityComparer<T2>.Default.Equals(value, other);
        }
    }
}
