namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// A value that can be emptied into and filled from a ByteArr
    /// </summary>
    public interface IByteReference {
        /// <summary>
        /// Size in bytes of the value
        /// </summary>
        int byteSize { get; }

        /// <summary>
        /// Fills the value from the bytes at the current index, false when there is not enough room
        /// </summary>
        /// <param name="reference">Bytes to fill with</param>
        /// <param name="Current">Current Index</param>
        /// <returns>Success Value</returns>
        bool Fill(ByteArr reference, ref int Current);

        /// <summary>
        /// Empties the value into the bytes at the index
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        void Empty(ByteArr bytes, ref int index);
    }
}
