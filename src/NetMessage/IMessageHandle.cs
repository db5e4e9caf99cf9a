namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// Handler that turns incoming bytes into a message
    /// </summary>
    public interface IMessageHandle {
        /// <summary>
        /// Creates a message from the bytes
        /// </summary>
        /// <param name="bytes">Byte Code</param>
        void Create(ByteArr bytes);
    }
}
