using System.Runtime.InteropServices;
using System.Text;
using System;
using TorlaNex.Utilities;

namespace TorlaNex.Utilities.NetMessage {
    
    /// <summary>
    /// Conversion method from Values to Byte Array or Byte Array to Values
    /// including strings, floats, characters and regular value typess
    /// </summary>
    public static class Converter {

        /// <summary>
        /// An Encoder for strings to allow for smaller char sizes.
        /// </summary>
        private static readonly System.Text.Encoding Encoder = new UTF8Encoding();

        #region Include
        /// <summary>
        /// Includes a byte as is into the byte array
        /// </summary>
        /// <param name="value">Byte</param>
        /// <param name="bytes">Array to store into</param>
        /// <param name="index">Current Index</param>
        public static void Include(byte value, byte[] bytes, ref int index) {
            // Only the array's own bounds check applies; index advances by exactly 1.
            bytes[index] = value;
            index += 1;
        }

        /// <summary>
        /// Includes a short into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(short value, byte[] bytes, ref int index) {
            // Pinning bytes[index] throws IndexOutOfRangeException before anything is written when
            // index is outside the array. Marshal.Copy writes the value's 2 bytes in machine byte
            // order, the same order BitConverter.ToInt16 reads back.
            fixed (byte* numRef = &bytes[index]) {
                IntPtr ptr = new IntPtr((void*)&value);
                Marshal.Copy(ptr, bytes, index, 2);
            }
            // index advances only after the copy succeeds, so on an exception the caller's index
            // is unchanged.
            index += 2;
        }

        /// <summary>
        /// Includes a UShort into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(ushort value, byte[] bytes, ref int index) {
            // Same layout as the short overload: 2 bytes in machine order, read back by ToUInt16.
            fixed (byte* numRef = &bytes[index]) {
                IntPtr ptr = new IntPtr((void*)&value);
                Marshal.Copy(ptr, bytes, index, 2);
            }
            index += 2;
        }

        /// <summary>
        /// Includes a int into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(int value, byte[] bytes, ref int index) {
            // 4 bytes in machine order, read back by ToInt32; index is unchanged if the copy
            // throws.
            fixed (byte* numRef = &bytes[index]) {
                IntPtr ptr = new IntPtr((void*)&value);
                Marshal.Copy(ptr, bytes, index, 4);
            }
            index += 4;
        }

        /// <summary>
        /// Includes a uint into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(uint value, byte[] bytes, ref int index) {
            // 4 bytes in machine order, read back by ToUInt32.
            fixed (byte* numRef = &bytes[index]) {
                IntPtr ptr = new IntPtr((void*)&value);
                Marshal.Copy(ptr, bytes, index, 4);
            }
            index += 4;
        }

        /// <summary>
        /// Includes a float into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(float value, byte[] bytes, ref int index) {
            // index advances only when the copy succeeds; any exception is logged through
            // Debugger.OnDebug and Trace, then rethrown.
            try {
                fixed (byte* numRef = &bytes[index]) {
                    IntPtr ptr = new IntPtr((void*)&value);
                    Marshal.Copy(ptr, bytes, index, 4);
                }
                index += 4;
            }
            catch (Exception e) {
                Debugger.OnDebug("Error " + bytes + ":" + value + ":" + index + ":" + bytes.Length);
                Debugger.OnDebug("Size of Single: " + sizeof(float));
                fixed (byte* numRef = &bytes[index]) {
                    Debugger.OnDebug("Byte Value " + *numRef);
                    IntPtr ptr = new IntPtr((void*)numRef);
                    Debugger.OnDebug("intPtr Value " + ptr.ToInt32());
                    Marshal.Copy(ptr, bytes, index, 4);
                    Debugger.OnDebug("Final Byte Value " + *numRef);
                }
                System.Diagnostics.Trace.WriteLine("Error! " + e.Message + ":" + e.StackTrace);
                throw e;
            }
        }

        /// <summary>
        /// Includes a double into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(double value, byte[] bytes, ref int index) {
            fixed (byte* numRef = &bytes[index]) {
                IntPtr ptr = new IntPtr((void*)&value);
                Marshal.Copy(ptr, bytes, index, 8);
            }
            index += 8;
        }

        /// <summary>
        /// Includes a long into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(long value, byte[] bytes, ref int index) {
            // 8 bytes in machine order, read back by ToInt64.
            fixed (byte* numRef = &bytes[index]) {
                IntPtr ptr = new IntPtr((void*)&value);
                Marshal.Copy(ptr, bytes, index, 8);
            }
            index += 8;
        }

        /// <summary>
        /// Includes a ulong into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(ulong value, byte[] bytes, ref int index) {
            // 8 bytes in machine order, read back by ToUInt64.
            fixed (byte* numRef = &bytes[index]) {
                IntPtr ptr = new IntPtr((void*)&value);
                Marshal.Copy(ptr, bytes, index, 8);
            }
            index += 8;
        }


        /// <summary>
        /// Includes a GUID into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static unsafe void Include(Guid value, byte[] bytes, ref int index) {
            // The Guid's 16-byte in-memory layout is an int, two shorts, then eight single bytes.
            // ToGUID reads it back in that same order.
            fixed (byte* numRef = &bytes[index]) {
                *(Guid*)numRef = value;
            }
            index += 16;
        }


        /// <summary>
        /// Includes a string into the byte array
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="bytes">Array</param>
        /// <param name="index">Index</param>
        public static void Include(string value, byte[] bytes, ref int index) {
            // null is sent as an empty string, so a round trip turns null into "". The prefix
            // counts UTF-8 bytes, not characters: "héllo" is 5 chars but 6 bytes. The encoded form
            // must stay within 65535 bytes, because the unchecked cast keeps only the low 16 bits:
            // 70000 becomes 4464, yet all 70000 bytes are still copied.
            byte[] encoded = Converter.Encoder.GetBytes(value ?? string.Empty);
            Include((ushort)encoded.Length, bytes, ref index);
            System.Buffer.BlockCopy(encoded, 0, bytes, index, encoded.Length);
            index += encoded.Length;
        }
        #endregion

        #region From Byte Arr

        /// <summary>
        /// Short from Bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns>Value</returns>
        public static short ToInt16(byte[] bytes, ref int index) {
            // BitConverter throws if fewer than 2 bytes remain from index; index is then left
            // unchanged.
            short val = BitConverter.ToInt16(bytes, index);
            index += 2;
            return val;
        }

        /// <summary>
        /// Ushort from Bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns>Value</returns>
        public static ushort ToUInt16(byte[] bytes, ref int index) {
            ushort val = BitConverter.ToUInt16(bytes, index);
            index += 2;
            return val;
        }

        /// <summary>
        /// Int from Bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns>Value</returns>
        public static int ToInt32(byte[] bytes, ref int index) {
            // Needs 4 bytes from index; the read happens before index moves.
            int val = BitConverter.ToInt32(bytes, index);
            index += 4;
            return val;
        }

        /// <summary>
        /// UInt from Bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns>Value</returns>
        public static uint ToUInt32(byte[] bytes, ref int index) {
            uint val = BitConverter.ToUInt32(bytes, index);
            index += 4;
            return val;
        }

        /// <summary>
        /// Float from Bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns>Value</returns>
        public static float ToSingle(byte[] bytes, ref int index) {
            float val = BitConverter.ToSingle(bytes, index);
            index += 4;
            return val;
        }

        /// <summary>
        /// Long from bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns>Value</returns>
        public static long ToInt64(byte[] bytes, ref int index) {
            long val = BitConverter.ToInt64(bytes, index);
            index += 8;
            return val;
        }

        /// <summary>
        /// Unsigned Long from Bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns>Value</returns>
        public static ulong ToUInt64(byte[] bytes, ref int index) {
            ulong val = BitConverter.ToUInt64(bytes, index);
            index += 8;
            return val;
        }

        /// <summary>
        /// Byte from Bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns></returns>
        public static byte ToByte(byte[] bytes, ref int index) {
            // A single byte has no byte order; index advances by 1.
            byte val = bytes[index];
            index += 1;
            return val;
        }

        /// <summary>
        /// GUID from Bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Guid ToGUID(byte[] bytes, ref int index) {
            // C# evaluates arguments left to right, so the reads follow Guid field order: 4 + 2 +
            // 2 + 8 × 1 = 16 bytes. This matches what Include(Guid) writes and advances index by
            // 16.
            Guid val = new Guid(
                ToInt32(bytes, ref index),
                ToInt16(bytes, ref index),
                ToInt16(bytes, ref index),
                ToByte(bytes, ref index),
                ToByte(bytes, ref index),
                ToByte(bytes, ref index),
                ToByte(bytes, ref index),
                ToByte(bytes, ref index),
                ToByte(bytes, ref index),
                ToByte(bytes, ref index),
                ToByte(bytes, ref index)
                );
            return val;
        }

        /// <summary>
        /// Double from Bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        /// <returns>Value</returns>
        public static double ToDouble(byte[] bytes, ref int index) {
            double val = BitConverter.ToDouble(bytes, index);
            index += 8;
            return val;
        }

        /// <summary>
        /// Gets String from offset of bytes
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param> 
        /// <returns>Value</returns>
        public static string GetString(byte[] bytes, ref int index) {
            // Reads the 2-byte UTF-8 byte count that Include(string) writes. A zero count consumes
            // only the prefix and returns "". Otherwise exactly that many bytes are decoded and
            // skipped.
            ushort length = BitConverter.ToUInt16(bytes, index);
            index += 2;
            if (length == 0) return string.Empty;
            string value = Converter.Encoder.GetString(bytes, index, length);
            index += length;
            return value;
        }
        #endregion
    }
}
