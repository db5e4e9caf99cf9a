using System;

namespace TorlaNex.Utilities.NetMessage {
    
    /// <summary>
    /// Builds Message&lt;T&gt; from incoming bytes and passes it to the callback registered for one
    /// type tag.
    /// </summary>
    public class MessageHandleType<T> : IMessageHandle where T : class,IByteReference,IPooledObject { //HANDLE for incoming data of special types.
        private Action<Message<T>> Callback;


        public MessageHandleType(Action<Message<T>> OnRecieve) {
            Callback = OnRecieve;
        }

        //This request a message from an interated pool.
        // and does the callback.
        public void Create(ByteArr bytes) {
            Message<T> message = GetMessage(bytes);
            if (message != null && Callback != null) Callback(message);
            // The message returns to the pool right after the callback, so the callback must not
            // keep the message or its Content.
            if (message != null) message.Dispose();
        }


        /// <summary>
        /// Gets a message from the pool and fills it from the bytes, or returns null if filling fails.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public Message<T> GetMessage(ByteArr bytes) { //This resets and fills a message from the bytes.
            var message = ObjectPool<Message<T>>.Get(true);
            // A failed fill sends the message straight back to the pool without setting the
            // Dispose flag, and the caller gets null.
            if (message.Fill(bytes)) return message;
            ObjectPool<Message<T>>.Return(message);
            return null;
        }
    }
}
