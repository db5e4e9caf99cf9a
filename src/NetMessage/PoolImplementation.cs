namespace TorlaNex.Utilities.NetMessage {
    /// <summary>
    /// Pooling object tyoe
    /// </summary>
    public class PoolImplementation : IPooledObject {
        /// <summary>
        /// Lets other objects know objects
        /// </summary>
        public virtual bool isPooled {
            // Nothing in this class sets this flag. Both hooks are empty, so overrides may call
            // base or skip it.
            get;
            set;
        }

        /// <summary>
        /// Lets other objects know that what state object is in.
        /// </summary>
        public virtual void OnPoppedFromPool() {

        }
        /// <summary>
        /// Lets other objects know that what state object is in.
        /// </summary>
        public virtual void OnPushedToPool() {

        }
    }
}
