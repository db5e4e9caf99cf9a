using System;

namespace TorlaNex.Utilities.NetMessage {


    /// <summary>
    /// Wrapper to Value type to allow for transforming value data into byte arr data to send across a network
    /// 
    /// Param:T - Object Type location will be stored
    /// </summary>
    public class ByteReference<T> : PoolImplementation, IByteReference {
        
        /// <summary>
        /// The current value being held
        /// </summary>
        internal T _v;
        
        /// <summary>
        /// Protected value retreival manager
        /// </summary>
        public T value
        {
            get
            {
                return _v;
            }
            set
            {
                _v = value;
            }
        }

        /// <summary>
        /// Constructor to create a reference with a default value
        /// </summary>
        /// <param name="DefaultValue"></param>
        public ByteReference(T DefaultValue) {
            // byteSize is 0 in this class because the property has no setter or initializer;
            // subclasses override it with their wire size.
            FillData(DefaultValue);
        }

        /// <summary>
        /// Size in Bytes to store the value
        /// </summary>
        public virtual int byteSize { get; }
        
        /// <summary>
        /// Filling method, if there is not enough room retun false
        /// </summary>
        /// <param name="reference">Bytes to fill with</param>
        /// <param name="Current">Current Index</param>
        /// <returns>Success Value</returns>
        public virtual bool Fill(ByteArr reference, ref int Current) {
            // The base Fill reads nothing and leaves Current as is. It resets the held value to
            // default(T) and reports failure, so a TypeConfiguration holding a plain ByteReference
            // stops filling at that entry.
            FillData(default(T));
            return false;
        }

        /// <summary>
        /// Empty the current value into a byte arr
        /// </summary>
        /// <param name="bytes">Bytearr to fill with</param>
        /// <param name="index">Currnet index</param>
        public virtual void Empty(ByteArr bytes, ref int index) {
        }


        /// <summary>
        /// Fills the data as specified
        /// </summary>
        /// <param name="value">Value to hold</param>
        public void FillData(T value) { _v = value; }
    }
}
