using System;
using System.Collections.Generic;

namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// Defines the static aspects of a message to manage retrieval and creation from the pool
    /// </summary>
    public static class MessageHandle {
        /// <summary>
        /// Adds a new type for the bytecode handler to listen to/create
        /// </summary>
        /// <param name="type">Type</param>
        /// <param name="handle">Handler</param>
        public static void AddHandle(byte type, IMessageHandle handle){ //This adds a tag for the message/handler that will be globally accessed.
            // The first handle registered for a tag wins; later registrations for the same tag are
            // silently ignored.
            if (!types.ContainsKey(type)) types.Add(type, handle);
        }

        /// <summary>
        /// Create a message from byte code
        /// </summary>
        /// <param name="reference">Byte Code</param>
        public static void Create(ByteArr reference) {
            // Byte 0 is the message type tag; data whose tag has no registered handle is dropped
            // without error.
            byte tag = reference[0];
            if (types.ContainsKey(tag)) types[tag].Create(reference);
        }

        /// <summary>
        /// Create a message pre-set with a type
        /// </summary>
        /// <typeparam name="T">Type of bytecode check</typeparam>
        /// <param name="type">Type header</param>
        /// <returns>New message header</returns>
        public static Message<T> Create<T>(byte type) where T : class,IByteReference,IPooledObject {
            // The caller owns the pooled message and returns it with Dispose. The Type set here
            // overwrites whatever the pooled instance held.
            var message = ObjectPool<Message<T>>.Get(true);
            message.Type = type;
            return message;
        }

        /// <summary>
        /// Static handler of types.
        /// </summary>
        public static Dictionary<byte, IMessageHandle> types = new Dictionary<byte, IMessageHandle>(); //Lookup for the byte code and its processing handle.
    }
}
