using System;
using System.Linq;

 namespace TorlaNex.Utilities
{
    /// <summary>
    /// StringSplitter class allows you to use string.Split like functionality with a preallocated buffer to prevent lots of GC
    /// </summary>
    public class StringSplitter
    {
        /// <summary>
        /// Buffer which holds the results of the split
        /// </summary>
        public string[] buffer;

        /// <summary>
        /// Instantiates a new StringSplitter class
        /// </summary>
        /// <param name="bufferSize">Maximum number of result strings</param>
        public StringSplitter(int bufferSize)
        {
            // A size of 0 is allowed. SafeSplit grows it to 1 on first use through Math.Max(1, …),
            // while Split then throws on its first write.
            buffer = new string[bufferSize];
        }


        #region Buffer Get
        /// <summary>
        /// Gets the string result split from the value
        /// </summary>
        public string[] Results
        {
            get
            {
                // The same array comes back every call. Entries past the count a split returned
                // still hold strings from earlier splits. SafeSplit may replace the array, so a
                // reference taken before it can be outdated.
                return buffer;
            }
        }
        #endregion

        #region Regular
        /// <summary>
        /// Splits by a character
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separator character to split by</param>
        /// <returns>Returns the number of splits</returns>
        public int Split(string value, char separator)
        {
            // The buffer must hold separator count + 1 entries, or IndexOutOfRangeException is
            // thrown. Empty input yields one "" and returns 1. Example: "a,,b" with ',' gives "a",
            // "", "b" and returns 3.
            int bufferIndex = 0;

            int charStart = 0;

            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == separator)
                {
                    buffer[bufferIndex] = value.Substring(charStart, i - charStart);
                    bufferIndex++;

                    charStart = i + 1;
                }
            }

            // The trailing piece is always written, even when empty: "a," gives "a" and "" and
            // returns 2.
            buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
            bufferIndex++;

            return bufferIndex;
        }

        /// <summary>
        /// Splits by a character. While safely resizing internal buffer if need be.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separator character to split by</param>
        /// <returns>Returns the number of splits</returns>
        public int SafeSplit(string value, char separator)
        {
            int bufferIndex = 0;

            int charStart = 0;

            for(int i = 0; i < value.Length; i++)
            {
                if(value[i] == separator)
                {
                    // The check comes before each write, and capacity doubles: 2, 4, 8. A
                    // zero-length buffer becomes 1.
                    if(buffer.Length == bufferIndex)
                    {
                        Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                    }
                    buffer[bufferIndex] = value.Substring(charStart, i - charStart);
                    bufferIndex++;

                    charStart = i + 1;
                }
            }
            // The trailing piece needs its own slot, so capacity is checked once more.
            if(buffer.Length == bufferIndex)
            {
                Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
            }
            buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);

            // The final write does not increment bufferIndex, hence the + 1.
            return bufferIndex + 1;
        }

        /// <summary>
        /// Splits by a sample of characters
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separators to split by</param>
        /// <returns>Returns the number of splits</returns>
        public int Split(string value, string separator)
        {
            // Matches are found left to right without overlap. "a--b" with "--" gives "a", "b".
            // "aaa" with "aa" gives "", "a". A separator longer than the value skips the loop, and
            // the whole value comes back as one piece.
            int bufferIndex = 0;

            int charStart = 0;

            //Reduced form to prevent out of bounds check

            for (int i = 0, len = value.Length - separator.Length; i <= len; i++)
            {

                bool found = true;

                for (int charIndex = 0; charIndex < separator.Length; charIndex++)
                {

                    if (i + charIndex >= value.Length)
                    {

                        break;

                    }


                    if (value[i + charIndex] != separator[charIndex])
                    {

                        found = false;

                        break;

                    }

                }

                if (found)
                {
                    buffer[bufferIndex] = value.Substring(charStart, i - charStart);

                    bufferIndex++;

                    charStart = i + separator.Length;

                    // Jumps to the separator's last character; the loop's i++ then lands on the
                    // first character after the match.
                    i = i + (separator.Length - 1);
                }
            }
            // The remainder after the last match is always written, even when empty: "a--" gives
            // "a", "".
            buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
            return bufferIndex + 1;
        }

        /// <summary>
        /// Splits by a sample of characters. While safely resizing internal buffer if need be.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separators to split by</param>
        /// <returns>Returns the number of splits</returns>
        public int SafeSplit(string value, string separator)
        {
            int bufferIndex = 0;

            int charStart = 0;

            //Reduced form to prevent out of bounds check

            for (int i = 0, len = value.Length - separator.Length; i <= len; i++)
            {

                bool found = true;

                for (int charIndex = 0; charIndex < separator.Length; charIndex++)
                {

                    if (i + charIndex >= value.Length)
                    {

                        break;

                    }


                    if (value[i + charIndex] != separator[charIndex])
                    {

                        found = false;

                        break;

                    }

                }

                if (found)
                {

                    // Space is made only when a match is found, just before the piece is written.
                    if(buffer.Length == bufferIndex)
                    {
                        Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                    }

                    buffer[bufferIndex] = value.Substring(charStart, i - charStart);

                    bufferIndex++;

                    charStart = i + separator.Length;

                    i = i + (separator.Length - 1);
                }
            }
            // The trailing piece needs its own slot even when no separator matched.
            if (buffer.Length == bufferIndex)
            {
                Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
            }
            buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
            return bufferIndex + 1;
        }

        /// <summary>
        /// Splits by a sample of characters
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separators">Separators to split by</param>
        /// <returns>Returns the number of splits</returns>
        public int Split(string value, char[] separators)
        {
            // Any character in separators ends a piece, and neighbouring separators give empty
            // entries. An empty separators array never splits, so the whole value comes back with
            // count 1.
            int bufferIndex = 0;

            int charStart = 0;

            for (int i = 0; i < value.Length; i++)
            {
                bool isSep = false;

                //loop check to see char in paramater
                for (int j = 0; j < separators.Length; j++)
                {
                    if (value[i] == separators[j])
                    {
                        isSep = true;
                        break;
                    }
                }

                if (isSep)
                {
                    buffer[bufferIndex] = value.Substring(charStart, i - charStart);
                    bufferIndex++;

                    charStart = i + 1;
                }

            }

            buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
            bufferIndex++;

            return bufferIndex;
        }

        /// <summary>
        /// Splits by a sample of characters. While safely resizing internal buffer if need be.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separators">Separators to split by</param>
        /// <returns>Returns the number of splits</returns>
        public int SafeSplit(string value, char[] separators)
        {
            int bufferIndex = 0;

            int charStart = 0;

            for (int i = 0; i < value.Length; i++)
            {
                bool isSep = false;

                //loop check to see char in paramater
                for (int j = 0; j < separators.Length; j++)
                {
                    if (value[i] == separators[j])
                    {
                        isSep = true;
                        break;
                    }
                }

                if (isSep)
                {
                    // Capacity is checked before each write, doubling as in the single-char
                    // SafeSplit.
                    if (buffer.Length == bufferIndex)
                    {
                        Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                    }

                    buffer[bufferIndex] = value.Substring(charStart, i - charStart);
                    bufferIndex++;

                    charStart = i + 1;
                }

            }
            if (buffer.Length == bufferIndex)
            {
                Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
            }
            buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
            bufferIndex++;

            return bufferIndex;
        }
        #endregion

        #region Options
        /// <summary>
        /// Splits by a character. While applying the given StringSplitOptions.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separator character to split by</param>
        /// <param name="options">Options to use</param>
        /// <returns>Returns the number of splits</returns>
        public int Split(string value, char separator, StringSplitOptions options)
        {
            // Any option other than None drops zero-length pieces but still moves past the
            // separator. ",a,,b," gives "a", "b" and returns 2, where None gives 5 pieces. Empty
            // input with RemoveEmptyEntries returns 0 and writes nothing.
            int bufferIndex = 0;

            int charStart = 0;

            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == separator)
                {
                    if (options == StringSplitOptions.None || i - charStart > 0)
                    {
                        buffer[bufferIndex] = value.Substring(charStart, i - charStart);
                        bufferIndex++;
                    }

                    charStart = i + 1;
                }
            }
            // The trailing piece is kept only if it is non-empty or options is None.
            if (options == StringSplitOptions.None || (value.Length - charStart) > 0)
            {
                buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
                bufferIndex++;
            }

            return bufferIndex;
        }

        /// <summary>
        /// Splits by a character. While safely resizing internal buffer if need be.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separator character to split by</param>
        /// <param name="options">Options to use</param>
        /// <returns>Returns the number of splits</returns>
        public int SafeSplit(string value, char separator, StringSplitOptions options)
        {
            int bufferIndex = 0;

            int charStart = 0;

            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == separator)
                {
                    if (options == StringSplitOptions.None || i - charStart > 0)
                    {
                        // Growth happens only for pieces that are kept, so dropped empties never
                        // enlarge the buffer.
                        if(buffer.Length == bufferIndex)
                        {
                            Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                        }
                        buffer[bufferIndex] = value.Substring(charStart, i - charStart);
                        bufferIndex++;
                    }

                    charStart = i + 1;
                }
            }
            if (options == StringSplitOptions.None || (value.Length - charStart) > 0)
            {
                if (buffer.Length == bufferIndex)
                {
                    Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                }
                buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
                bufferIndex++;
            }

            return bufferIndex;
        }

        /// <summary>
        /// Splits by a sample of characters. While safely resizing internal buffer if need be.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separators to split by</param>
        /// <param name="options">Options to use</param>
        /// <returns>Returns the number of splits</returns>
        public int Split(string value, string separator, StringSplitOptions options)
        {
            int bufferIndex = 0;

            int charStart = 0;

            //Reduced form to prevent out of bounds check

            for (int i = 0, len = value.Length - separator.Length; i <= len; i++)
            {

                bool found = true;

                for (int charIndex = 0; charIndex < separator.Length; charIndex++)
                {

                    if (i + charIndex >= value.Length)
                    {

                        break;

                    }


                    if (value[i + charIndex] != separator[charIndex])
                    {

                        found = false;

                        break;

                    }

                }

                // charStart and i move past every match, even when the piece before it is dropped
                // as empty.
                if (found)
                {
                    if (options == StringSplitOptions.None || i - charStart > 0)
                    {
                        buffer[bufferIndex] = value.Substring(charStart, i - charStart);

                        bufferIndex++;
                    }

                    charStart = i + separator.Length;

                    i = i + (separator.Length - 1);
                }
            }
            // With "a--" and RemoveEmptyEntries the empty tail is skipped, and the count is 1.
            if (options == StringSplitOptions.None || (value.Length - charStart) > 0)
            {
                buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
                bufferIndex++;
            }

            return bufferIndex;
        }

        /// <summary>
        /// Splits by a sample of characters. While safely resizing internal buffer if need be.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separators to split by</param>
        /// <param name="options">Options to use</param>
        /// <returns>Returns the number of splits</returns>
        public int SafeSplit(string value, string separator, StringSplitOptions options)
        {
            int bufferIndex = 0;

            int charStart = 0;

            //Reduced form to prevent out of bounds check

            for (int i = 0, len = value.Length - separator.Length; i <= len; i++)
            {

                bool found = true;

                for (int charIndex = 0; charIndex < separator.Length; charIndex++)
                {

                    if (i + charIndex >= value.Length)
                    {

                        break;

                    }


                    if (value[i + charIndex] != separator[charIndex])
                    {

                        found = false;

                        break;

                    }

                }

                if (found)
                {
                    if (options == StringSplitOptions.None || i - charStart > 0)
                    {
                        if (buffer.Length == bufferIndex)
                        {
                            Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                        }

                        buffer[bufferIndex] = value.Substring(charStart, i - charStart);

                        bufferIndex++;
                    }

                    charStart = i + separator.Length;

                    i = i + (separator.Length - 1);
                }
            }
            if (options == StringSplitOptions.None || (value.Length - charStart) > 0)
            {
                if (buffer.Length == bufferIndex)
                {
                    Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                }
                buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
                bufferIndex++;
            }
            return bufferIndex;
        }

        /// <summary>
        /// Splits by a character. While applying the given StringSplitOptions.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separators to split by</param>
        /// <param name="options">Options to use</param>
        /// <returns>Returns the number of splits</returns>
        public int Split(string value, char[] separators, StringSplitOptions options)
        {
            int bufferIndex = 0;

            int charStart = 0;

            for (int i = 0; i < value.Length; i++)
            {
                bool isSep = false;

                //loop check to see char in paramater
                for (int j = 0; j < separators.Length; j++)
                {
                    if (value[i] == separators[j])
                    {
                        isSep = true;
                        break;
                    }
                }

                if (isSep)
                {
                    // Adjacent separators from the set produce an empty piece, which is dropped
                    // unless options is None.
                    if (options == StringSplitOptions.None || i - charStart > 0)
                    {
                        buffer[bufferIndex] = value.Substring(charStart, i - charStart);
                        bufferIndex++;
                    }

                    charStart = i + 1;
                }

            }
            if (options == StringSplitOptions.None || (value.Length - charStart) > 0)
            {
                buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
                bufferIndex++;
            }

            return bufferIndex;
        }

        /// <summary>
        /// Splits by a character. While safely resizing internal buffer if need be and applying the given StringSplitOptions.
        /// </summary>
        /// <param name="value">Value to split</param>
        /// <param name="separator">Separators to split by</param>
        /// <param name="options">Options to use</param>
        /// <returns>Returns the number of splits</returns>
        public int SafeSplit(string value, char[] separators, StringSplitOptions options)
        {
            int bufferIndex = 0;

            int charStart = 0;

            for (int i = 0; i < value.Length; i++)
            {
                bool isSep = false;

                //loop check to see char in paramater
                for (int j = 0; j < separators.Length; j++)
                {
                    if (value[i] == separators[j])
                    {
                        isSep = true;
                        break;
                    }
                }

                if (isSep)
                {
                    // The buffer grows only for pieces that are kept.
                    if (options == StringSplitOptions.None || i - charStart > 0)
                    {
                        if (buffer.Length == bufferIndex)
                        {
                            Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                        }
                        buffer[bufferIndex] = value.Substring(charStart, i - charStart);
                        bufferIndex++;
                    }

                    charStart = i + 1;
                }

            }
            if (options == StringSplitOptions.None || (value.Length - charStart) > 0)
            {
                if (buffer.Length == bufferIndex)
                {
                    Array.Resize(ref buffer, Math.Max(1, buffer.Length * 2));
                }
                buffer[bufferIndex] = value.Substring(charStart, value.Length - charStart);
                bufferIndex++;
            }

            return bufferIndex;
        }
        #endregion




    }
}
