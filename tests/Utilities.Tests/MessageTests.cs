using System;
using TorlaNex.Utilities.NetMessage;
using TorlaNex.Utilities.NetMessage.Interpreters;
using Xunit;

namespace TorlaNex.Utilities.Tests
{
    /// <summary>
    /// Exercises message round trips through MessageHandle: serialize with Empty, then dispatch the
    /// bytes by type to a registered callback. The tests also check pooled reuse of messages and
    /// their content. Handlers are registered through a static call, so a registration outlives its
    /// test, and each test uses its own type numbers 10 to 15.
    /// </summary>
    public class MessageTests
    {
        /// <summary>
        /// Sizing the buffer to byteSize leaves no spare bytes, which the truncation test relies on
        /// when it drops the last byte.
        /// </summary>
        static ByteArr Bytes(Message<NFloat> message)
        {
            var bytes = new ByteArr(new byte[message.byteSize]);
            message.Empty(bytes);
            return bytes;
        }

        [Fact]
        public void MessageReachesTheCallbackOfItsType()
        {
            float value = 0;
            Guid session = Guid.Empty;
            long ticks = 0;
            MessageHandle.AddHandle(10, new MessageHandleType<NFloat>(m => { value = m.Content.value; session = m.Session; ticks = m.Ticks; }));
            var message = MessageHandle.Create<NFloat>(10);
            message.Content.value = 4.5f;
            message.Session = Guid.NewGuid();
            message.Ticks = 1234;

            // Content, Session and Ticks all travel in the bytes, since the callback sees the
            // values set on the sender.
            MessageHandle.Create(Bytes(message));
            Assert.Equal(4.5f, value);
            Assert.Equal(message.Session, session);
            Assert.Equal(1234, ticks);
        }

        [Fact]
        public void UnregisteredOrTruncatedBytesReachNoCallback()
        {
            int calls = 0;
            MessageHandle.AddHandle(11, new MessageHandleType<NFloat>(m => calls++));
            var message = MessageHandle.Create<NFloat>(12);
            // Type 12 has no handler, so its bytes reach no callback.
            MessageHandle.Create(Bytes(message));
            Assert.Equal(0, calls);

            message.Type = 11;
            var bytes = (byte[])Bytes(message);
            // Dropping the final byte makes the message one byte short, and no callback runs. The
            // full buffer then reaches the type 11 handler exactly once.
            MessageHandle.Create(new ByteArr(bytes[..^1]));
            Assert.Equal(0, calls);
            MessageHandle.Create(new ByteArr(bytes));
            Assert.Equal(1, calls);
        }

        [Fact]
        public void DisposedMessageIsHandedOutAgain()
        {
            var message = MessageHandle.Create<NFloat>(13);
            var content = message.Content;
            message.Session = Guid.NewGuid();
            message.Dispose();

            var again = MessageHandle.Create<NFloat>(14);
            // After Dispose, Create hands back the same message object with the same content.
            // Session is reset to empty and Type is set to the new number.
            Assert.Same(message, again);
            Assert.Same(content, again.Content);
            Assert.Equal(Guid.Empty, again.Session);
            Assert.Equal(14, again.Type);

            again.Dispose();
            var taken = ObjectPool<NFloat>.Get(false);
            MessageHandle.Create<NFloat>(15);
            // Even with the pooled NFloat taken out by hand, Create still succeeds and leaves the
            // NFloat pool empty.
            Assert.Null(ObjectPool<NFloat>.Get(false));
        }

        [Fact]
        public void PoolTakesAnItemBackOnceEachTimeItIsHandedOut()
        {
            var item = new NByte();
            ObjectPool<NByte>.Return(item);
            // The second Return is ignored because isPooled is already set, so the pool holds the
            // item only once.
            ObjectPool<NByte>.Return(item);
            Assert.Same(item, ObjectPool<NByte>.Get(false));
            Assert.Null(ObjectPool<NByte>.Get(false));
            // Get cleared isPooled, so the item can be returned and handed out again.
            ObjectPool<NByte>.Return(item);
            Assert.Same(item, ObjectPool<NByte>.Get(false));
        }
    }
}
