namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// Marks a transportable message
    /// </summary>
    public interface IMessage {
    }
}
