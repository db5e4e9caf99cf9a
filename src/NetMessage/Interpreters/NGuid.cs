using System;

namespace TorlaNex.Utilities.NetMessage.Interpreters {

    /// <summary>
    /// GUID Converter CLASS
    /// </summary>
    public class NGuid : ByteReference<Guid> {

        /// <summary>
        /// Default constructor
        /// </summary>
        public NGuid() : this(default(Guid)) {
        }

        /// <summary>
        /// Constructor to initialize with a value
        /// </summary>
        /// <param name="val">Value to store</param>
        public NGuid(Guid val) : base(val) {
        }

        /// <summary>
        /// Value of bytes to copy over
        /// </summary>
        public override int byteSize { get { return 16; } }

        /// <summary>
        /// Fill the value based on the provided bytearr
        /// </summary>
        /// <param name="reference">ByteArr</param>
        /// <param name="Current">Current Index</param>
        /// <returns>Success of filling</returns>
        public override bool Fill(ByteArr reference, ref int Current) {
            if (Current+byteSize-1 >= reference.Length) return false;
            FillData(Converter.ToGUID((byte[])reference, ref Current));
            return true;
        }

        /// <summary>
        /// Empties the value into a byte arr
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        public override void Empty(ByteArr bytes, ref int index) {
            Converter.Include(value, (byte[])bytes, ref index);
        }
    }
}
