using System;

namespace TorlaNex.Utilities
{
    /// <summary>
    /// Cached values of an enum type
    /// </summary>
    public static class EnumData<T>
    {
        /// <summary>
        /// The enum's values
        /// </summary>
        public static readonly T[] values = (T[])Enum.GetValues(typeof(T));

        /// <summary>
        /// Number of values
        /// </summary>
        public static readonly int count = values.Length;
    }
}
