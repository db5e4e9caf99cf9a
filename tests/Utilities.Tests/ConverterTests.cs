/*
 * Checks that every Converter.Include overload writes a value at the running index and advances
 * it, and that the matching To or Get call reads the same value back from the same position. The
 * reads run in the same order as the writes and share one cursor, so a size mismatch in any one
 * type would shift every value after it.
 */
using System;
using TorlaNex.Utilities.NetMessage;
using Xunit;

namespace TorlaNex.Utilities.Tests
{
    public class ConverterTests
    {
        [Fact]
        public void IncludedValuesReadBackInOrder()
        {
            var guid = Guid.NewGuid();
            var bytes = new byte[80];
            int index = 0;
            Converter.Include((byte)7, bytes, ref index);
            Converter.Include((short)-3, bytes, ref index);
            Converter.Include((ushort)65000, bytes, ref index);
            Converter.Include(-100000, bytes, ref index);
            Converter.Include(4000000000u, bytes, ref index);
            Converter.Include(1.5f, bytes, ref index);
            Converter.Include(2.25d, bytes, ref index);
            Converter.Include(-5000000000L, bytes, ref index);
            Converter.Include(10000000000000000000ul, bytes, ref index);
            // The fixed-size values add up to 1 + 2 + 2 + 4 + 4 + 4 + 8 + 8 + 8 = 41 bytes.
            Assert.Equal(41, index);
            Converter.Include(guid, bytes, ref index);
            Converter.Include("h\u00e9llo", bytes, ref index);
            Converter.Include((string)null, bytes, ref index);
            // The Guid takes 16 bytes, reaching 57, so the two strings together occupy the
            // remaining 10 bytes.
            Assert.Equal(67, index);

            int read = 0;
            Assert.Equal(7, Converter.ToByte(bytes, ref read));
            Assert.Equal(-3, Converter.ToInt16(bytes, ref read));
            Assert.Equal(65000, Converter.ToUInt16(bytes, ref read));
            Assert.Equal(-100000, Converter.ToInt32(bytes, ref read));
            Assert.Equal(4000000000u, Converter.ToUInt32(bytes, ref read));
            Assert.Equal(1.5f, Converter.ToSingle(bytes, ref read));
            Assert.Equal(2.25d, Converter.ToDouble(bytes, ref read));
            Assert.Equal(-5000000000L, Converter.ToInt64(bytes, ref read));
            Assert.Equal(10000000000000000000ul, Converter.ToUInt64(bytes, ref read));
            Assert.Equal(guid, Converter.ToGUID(bytes, ref read));
            Assert.Equal("h\u00e9llo", Converter.GetString(bytes, ref read));
            // A null string written by Include is expected to read back as an empty string, not
            // null.
            Assert.Equal(string.Empty, Converter.GetString(bytes, ref read));
            // The reader ends exactly where the writer ended, so each read consumed just the bytes
            // its Include wrote.
            Assert.Equal(67, read);
        }
    }
}
