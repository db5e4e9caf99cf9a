namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// Marks a message that carries its type and session
    /// </summary>
    public interface IMessageID {
    }
}
