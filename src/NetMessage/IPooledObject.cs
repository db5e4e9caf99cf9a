namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// An object that an ObjectPool can hold
    /// </summary>
    public interface IPooledObject {
        /// <summary>
        /// Whether the object is in its pool
        /// </summary>
        bool isPooled { get; set; }

        /// <summary>
        /// Called when the object is handed out by its pool
        /// </summary>
        void OnPoppedFromPool();

        /// <summary>
        /// Called when the object is given back to its pool
        /// </summary>
        void OnPushedToPool();
    }
}
