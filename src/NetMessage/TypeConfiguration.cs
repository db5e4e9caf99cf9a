using System.Collections.Generic;

namespace TorlaNex.Utilities.NetMessage
{
    /// <summary>
    /// Defines a type configuration for binary netwokring the byte array being the main output and input method.
    /// </summary>
    public class TypeConfiguration : PoolImplementation, IByteReference
    {
        /// <summary>
        /// List order is the wire order for Fill and Empty, and Lookup maps each name to its index
        /// in this list.
        /// </summary>
        private List<IByteReference> Collection = new List<IByteReference>();   //Collection of items which will be read and added in order
        private Dictionary<string, int> Lookup = new Dictionary<string, int>(); //Lookup to manage references from collection

        /// <summary>
        /// Definition for how long the reference will be stored in byte code.
        /// </summary>
        public virtual int byteSize {
            // Recomputed on every call by summing entries; a null entry throws
            // NullReferenceException here.
            get {
                int bytes = 0;
                for (int i = 0; i < Collection.Count; i++) bytes += Collection[i].byteSize;
                return bytes;
            }
        }

        /// <summary>
        /// Fills itself from the bytes.
        /// </summary>
        /// <param name="reference">Provided reference log</param>
        /// <param name="Current">Provided index</param>
        /// <returns>Success value</returns>
        public bool Fill(ByteArr reference, ref int Current) {
            // Stops at the first entry that fails. Earlier entries keep their new values, and
            // Current stays where the last successful entry left it. OnFill runs only when every
            // entry filled.
            for (int i = 0; i < Collection.Count; i++) if (!Collection[i].Fill(reference, ref Current)) return false;
            OnFill();
            return true;
        }

        /// <summary>
        /// Defines how to convert itself into bytecode
        /// </summary>
        /// <param name="bytes">Current bytearr buffer</param>
        /// <param name="index">Current index referral</param>
        public void Empty(ByteArr bytes, ref int index) {
            // PreEmpty runs before any entry is written, so overrides can update values just
            // before they are sent.
            PreEmpty();
            for (int i = 0; i < Collection.Count; i++) Collection[i].Empty(bytes, ref index);
        }

        /// <summary>
        /// A void to override which is triggeed after a sucessful filling
        /// </summary>
        public virtual void OnFill() {
        }

        /// <summary>
        /// A void for precprocessing before emptying.
        /// </summary>
        public virtual void PreEmpty() {

        }

        /// <summary>
        /// Fills itself from bytearr
        /// </summary>
        /// <param name="reference">Refernced bytearr</param>
        /// <returns>Success Value</returns>
        public bool Fill(ByteArr reference) {
            // Reads from the start of the buffer.
            int index = 0;
            return Fill(reference, ref index);
        }

        /// <summary>
        /// Fills the provided bytearr from itself
        /// </summary>
        /// <param name="reference"></param>
        public void Empty(ByteArr reference) {
            int index = 0;
            Empty(reference, ref index);
        }



        /// <summary>
        /// Adds a new refernce to be filled from or emptied into for refernceability
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="refer">Referenced</param>
        public void Add(string Name, IByteReference refer) { //lookup with a local variable index maintaining order of managemnt.
            // Lookup.Add throws ArgumentException on a duplicate name before Collection changes,
            // so the two stay in step.
            Lookup.Add(Name, Collection.Count);
            Collection.Add(refer);
        }
        
        /// <summary>
        /// Sets a value in the references
        /// </summary>
        /// <param name="Name">Name</param>
        /// <param name="refer">Refernced</param>
        public void Set(string Name, IByteReference refer) { //lookup with a local variable index maintaining order of managemnt.
            // Replaces in place, so the entry keeps its wire position. An unknown name is ignored.
            if (Lookup.ContainsKey(Name)) Collection[Lookup[Name]] = refer;
        }

        /// <summary>
        /// Gets a value in the references
        /// </summary>
        /// <param name="Name">Name</param>
        /// <returns>Referenced</returns>
        public T Get<T>(string Name) where T : class,IByteReference {
            // Returns null for an unknown name; a stored entry of another type throws
            // InvalidCastException.
            if (Lookup.ContainsKey(Name)) return (T)Collection[Lookup[Name]];
            return null;
        }
    }
}
