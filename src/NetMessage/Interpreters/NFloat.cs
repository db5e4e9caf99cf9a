using System;

namespace TorlaNex.Utilities.NetMessage.Interpreters { 
    
    /// <summary>
    /// Float Converter CLASS
    /// </summary>
    public class NFloat : ByteReference<float> {

        /// <summary>
        /// Default constructor as shortcut for new NFloat(0);
        /// </summary>
        public NFloat() : this(0) {            
        }

        /// <summary>
        /// Constructor to initialize with a value
        /// </summary>
        /// <param name="val">Value to store</param>
        public NFloat(float val) : base(val) {
        }

        /// <summary>
        /// Value of bytes to copy over
        /// </summary>
        public override int byteSize { get { return 4; } }


        /// <summary>
        /// Fill the value based on the provided bytearr
        /// </summary>
        /// <param name="reference">ByteArr</param>
        /// <param name="Current">Current Index</param>
        /// <returns>Success of filling</returns>
        public override bool Fill(ByteArr reference, ref int Current) { //This function potentially passes in the index of where it is and modifies it to be where it has peeked next.
            // Needs byteSize (4) bytes from Current. With Length 10, the last accepted Current is
            // 6, since 6 + 4 - 1 = 9 < 10. On failure Current is untouched and the previous value
            // is kept.
            if (Current+byteSize-1 >= reference.Length) return false;
            FillData(Converter.ToSingle((byte[])reference, ref Current));
            return true;
        }

        /// <summary>
        /// Empties a bytearr into a byte arr
        /// </summary>
        /// <param name="bytes">Bytes</param>
        /// <param name="index">Index</param>
        public override void Empty(ByteArr bytes, ref int index) {
            // No length check here; Converter.Include throws when fewer than 4 bytes remain.
            Converter.Include(value, (byte[])bytes, ref index);
        }

        public override string ToString() {
            return value.ToString();
        }
    }
}
