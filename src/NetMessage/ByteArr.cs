namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// Byte buffer that references are filled from and emptied into
    /// </summary>
    public class ByteArr {
        private byte[] bytes;

        /// <summary>
        /// Wraps the given array
        /// </summary>
        /// <param name="bytes">Array to wrap</param>
        public ByteArr(byte[] bytes) {
            this.bytes = bytes;
        }

        /// <summary>
        /// Byte at the index
        /// </summary>
        public byte this[int index] { get { return bytes[index]; } }

        /// <summary>
        /// Number of bytes
        /// </summary>
        public int Length { get { return bytes.Length; } }

        /// <summary>
        /// The wrapped array
        /// </summary>
        public static explicit operator byte[](ByteArr reference) {
            return reference.bytes;
        }
    }
}
