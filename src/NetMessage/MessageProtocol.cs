namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// Protocol a message is sent with
    /// </summary>
    public enum MessageProtocol {
        /// <summary>
        /// Transmission Control Protocol
        /// </summary>
        TCP
    }
}
