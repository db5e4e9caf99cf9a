using System;
using System.Linq;
using Xunit;

namespace TorlaNex.Utilities.Tests
{
    /// <summary>
    /// Compares StringSplitter against string.Split for char, string and char-array separators,
    /// with and without options.
    /// </summary>
    public class StringSplitterTests
    {
        /// <summary>
        /// Only the first count entries of Results are compared, so slots past the returned count
        /// are ignored.
        /// </summary>
        static void Check(string[] expected, int bufferSize, Func<StringSplitter, int> split)
        {
            var splitter = new StringSplitter(bufferSize);
            int count = split(splitter);
            Assert.Equal(expected, splitter.Results.Take(count));
        }

        [Theory]
        [InlineData("a<b,,c")]
        [InlineData(",a,,")]
        [InlineData("")]
        public void SplitAndSafeSplitMatchStringSplit(string value)
        {
            // Replacing each comma with "<>" lets the string-separator overloads expect the same
            // pieces as the comma split.
            var text = value.Replace(",", "<>");
            // Including '<' means "a<b,,c" splits at more places than the comma alone.
            var chars = new[] { ',', '<' };
            Check(value.Split(','), 8, s => s.Split(value, ','));
            // A starting buffer of 1 is smaller than, for example, the four pieces of ",a,,", yet
            // SafeSplit must still match string.Split.
            Check(value.Split(','), 1, s => s.SafeSplit(value, ','));
            Check(text.Split("<>"), 8, s => s.Split(text, "<>"));
            Check(text.Split("<>"), 1, s => s.SafeSplit(text, "<>"));
            Check(value.Split(chars), 8, s => s.Split(value, chars));
            Check(value.Split(chars), 1, s => s.SafeSplit(value, chars));
            // With RemoveEmptyEntries, ",a,," yields only "a" and the empty input yields nothing.
            foreach (var options in new[] { StringSplitOptions.None, StringSplitOptions.RemoveEmptyEntries })
            {
                Check(value.Split(',', options), 8, s => s.Split(value, ',', options));
                Check(value.Split(',', options), 1, s => s.SafeSplit(value, ',', options));
                Check(text.Split("<>", options), 8, s => s.Split(text, "<>", options));
                Check(text.Split("<>", options), 1, s => s.SafeSplit(text, "<>", options));
                Check(value.Split(chars, options), 8, s => s.Split(value, chars, options));
                Check(value.Split(chars, options), 1, s => s.SafeSplit(value, chars, options));
            }
        }
    }
}
