/*
 * Extends Dictionary so that Add, Remove, ContainsKey, TryGetValue and GetCount each run under a
 * lock on this instance through MethodImplOptions.Synchronized, which makes those calls exclusive
 * with one another.
 */
using System.Collections.Generic;

 namespace TorlaNex.Utilities
{
    public class ThreadSafeDictionary<T, T2> : Dictionary<T, T2>
    {
        public int CountSafe
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// These members hide the base ones with new rather than override them, so calls through a
        /// Dictionary&lt;T, T2&gt; or interface reference, and the indexer or enumeration, take no
        /// lock.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void Add(T key, T2 value)
        {
            base.Add(key, value);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new void Remove(T key)
        {
            // Discards the base result, so callers cannot tell whether the key existed.
            base.Remove(key);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new bool ContainsKey(T key)
        {
           return base.ContainsKey(key);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public new bool TryGetValue(T key, out T2 value)
        {
            return base.TryGetValue(key, out value);
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public int GetCount()
        {
            return this.Count;
        }
    }
}
