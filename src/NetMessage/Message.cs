using System;
using TorlaNex.Utilities.NetMessage.Interpreters;

namespace TorlaNex.Utilities.NetMessage {

    /// <summary>
    /// Defines a transportable message across a network
    /// </summary>
    /// <typeparam name="T">An injected data type value that is being sent along side the base variables</typeparam>
    public class Message<T> : TypeConfiguration, IMessage, IMessageID where T : class, IByteReference, IPooledObject {
        /// <summary>
        /// Guards Dispose so one instance is not returned to the pool twice; OnPoppedFromPool
        /// clears it for the next use.
        /// </summary>
        private bool isDisposed = false; //Using flag

        /// <summary>
        /// Protocol byte
        /// </summary>
        public MessageProtocol Protocol { get; set; }

        /// <summary>
        /// Session ID
        /// </summary>
        public Guid Session {
            get { return Get<NGuid>("Session").value; }
            set { Get<NGuid>("Session").value = value; }
        }

        /// <summary>
        /// Whether this message is being debugged
        /// </summary>
        public Boolean Debug { get; set; }
        
        
        /// <summary>
        /// Contained value
        /// </summary>
        public T Content {
            get { return Get<T>("innerItem"); }
            set {
                // Replacing the content returns the previous item to its pool, so the old T must
                // not be used after assignment. Assigning the same instance keeps it.
                if (Content != null && Content != value) ObjectPool<T>.Return(Content);
                Set("innerItem", value);
            }
        }

        /// <summary>
        /// Ticks value when created
        /// </summary>
        public long Ticks {
            get { return Get<NLong>("Ticks").value; }
            set { Get<NLong>("Ticks").value = value; }
        }
        
        /// <summary>
        /// Byte Type of the message
        /// </summary>
        public byte Type {
            get { return Get<NByte>("Type").value; }
            set { Get<NByte>("Type").value = value; }
        }

        /// <summary>
        /// Constructor to fill the content with a set byte
        /// </summary>
        public Message() {
            // The order of these Adds is the wire order: Type, Session, Ticks, then the content.
            // MessageHandle.Create reads the tag from byte 0, which Type occupies as the first
            // entry.
            Add("Type", new NByte(0));
            Add("Session", new NGuid(Guid.Empty));
            Add("Ticks", new NLong(0));
            // The content slot starts as null and is filled in OnPoppedFromPool. Until then Fill,
            // Empty and byteSize reach a null entry.
            Add("innerItem", null);
        }

        /// <summary>
        /// Custom Pop from pool configuration
        /// </summary>
        public override void OnPoppedFromPool() {
            // New content comes from T's pool, and any previous content goes back to its pool
            // through the setter.
            Content = ObjectPool<T>.Get(true);
            isDisposed = false;
            base.OnPoppedFromPool();
        }

        /// <summary>
        /// CUstom configuration to disassociate from pool
        /// </summary>
        public override void OnPushedToPool() {
            // Goes through the Content setter, so the current content returns to its pool before
            // the slot is cleared.
            Content = null;
            Session = Guid.Empty;
            Debug = false;
            Protocol = MessageProtocol.TCP;
            base.OnPushedToPool();
        }

        /// <summary>
        /// Returns the current item to the pool
        /// </summary>
        public void Dispose() {
            // Later calls do nothing until the message is popped from the pool again.
            if (!isDisposed) {
                isDisposed = true;
                ObjectPool<Message<T>>.Return(this);
            }
        }
    }
}
