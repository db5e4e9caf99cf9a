using System;
using System.Collections.Generic;

namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// Static pool of reusable objects of one type
    /// </summary>
    public static class ObjectPool<T> where T : class, IPooledObject {
        private static Stack<T> items = new Stack<T>();

        /// <summary>
        /// Hands out a pooled item, or a new one when the pool is empty and create is set
        /// </summary>
        /// <param name="create">Create an item when none is pooled</param>
        /// <returns>Item, or null</returns>
        public static T Get(bool create) {
            T item = items.Count > 0 ? items.Pop() : create ? Activator.CreateInstance<T>() : null;
            if (item == null) return null;
            item.isPooled = false;
            item.OnPoppedFromPool();
            return item;
        }

        /// <summary>
        /// Gives an item back to the pool
        /// </summary>
        /// <param name="item">Item</param>
        public static void Return(T item) {
            if (item == null || item.isPooled) return;
            item.OnPushedToPool();
            item.isPooled = true;
            items.Push(item);
        }
    }
}
