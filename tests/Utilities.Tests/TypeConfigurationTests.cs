using System;
using TorlaNex.Utilities.NetMessage;
using TorlaNex.Utilities.NetMessage.Interpreters;
using Xunit;

namespace TorlaNex.Utilities.Tests
{
    /// <summary>
    /// Checks TypeConfiguration as a set of named IByteReference fields that empty into and fill
    /// back from one buffer. The subclass hooks count fills and change a field just before
    /// emptying. A second test checks the bounds rule each interpreter applies before reading.
    /// </summary>
    public class TypeConfigurationTests
    {
        class Configuration : TypeConfiguration
        {
            public int fills;

            public Configuration()
            {
                Add("byte", new NByte());
                Add("float", new NFloat());
                Add("long", new NLong());
                Add("guid", new NGuid());
            }

            public override void OnFill()
            {
                fills++;
            }

            /// <summary>
            /// Sets the long to -7 just before Empty writes it, so the receiver reads -7 although
            /// the sender never set it.
            /// </summary>
            public override void PreEmpty()
            {
                Get<NLong>("long").value = -7;
            }
        }

        [Fact]
        public void NamedFieldsEmptyAndFillBack()
        {
            var guid = Guid.NewGuid();
            var sent = new Configuration();
            sent.Get<NByte>("byte").value = 200;
            sent.Set("float", new NFloat(2.5f));
            sent.Get<NGuid>("guid").value = guid;
            // 29 bytes is 1 for the byte, 8 for the long and 16 for the Guid, which leaves 4 for
            // the float.
            Assert.Equal(29, sent.byteSize);
            var bytes = new ByteArr(new byte[sent.byteSize]);
            sent.Empty(bytes);

            var received = new Configuration();
            Assert.True(received.Fill(bytes));
            // A successful Fill calls OnFill once.
            Assert.Equal(1, received.fills);
            Assert.Equal(200, received.Get<NByte>("byte").value);
            Assert.Equal(2.5f, received.Get<NFloat>("float").value);
            Assert.Equal(-7, received.Get<NLong>("long").value);
            Assert.Equal(guid, received.Get<NGuid>("guid").value);
            Assert.Null(received.Get<NByte>("missing"));

            // A buffer one byte short makes Fill fail and does not call OnFill again.
            Assert.False(received.Fill(new ByteArr(new byte[sent.byteSize - 1])));
            Assert.Equal(1, received.fills);
        }

        [Fact]
        public void EachInterpreterFailsOnAShortBuffer()
        {
            foreach (IByteReference reference in new IByteReference[] { new NByte(), new NFloat(), new NLong(), new NGuid() })
            {
                int index = 0;
                // A buffer one byte short fails the bounds check before anything is read. For
                // NByte, 0 + 1 - 1 >= 0 holds on an empty array, and index stays 0.
                Assert.False(reference.Fill(new ByteArr(new byte[reference.byteSize - 1]), ref index));
                Assert.True(reference.Fill(new ByteArr(new byte[reference.byteSize]), ref index));
                // The retry starts from index 0 and advances it by exactly byteSize.
                Assert.Equal(reference.byteSize, index);
            }
        }
    }
}
