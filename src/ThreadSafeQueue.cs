/*
 * Adds enqueue, dequeue and count operations over Queue<T>, each synchronized on this instance so
 * they exclude one another.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TorlaNex.Utilities
{
    public class ThreadSafeQueue<T> : Queue<T>
    {
        public int CountSafe
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// An empty queue makes Dequeue throw InvalidOperationException, and a CountSafe check
        /// beforehand is not atomic with this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public T DequeueSafe()
        {
            return Dequeue();
        }


        [MethodImpl(MethodImplOptions.Synchronized)]
        public void EnqueueSafe(T item)
        {
            Enqueue(item);
        }


        [MethodImpl(MethodImplOptions.Synchronized)]
        public int GetCount()
        {
            return Count;
        }
    }
}
