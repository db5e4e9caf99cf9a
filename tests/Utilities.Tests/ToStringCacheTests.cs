using Xunit;

namespace TorlaNex.Utilities.Tests
{
    /// <summary>
    /// Checks that cached ToString results give the expected text and that repeat calls return the
    /// very same string or array instance.
    /// </summary>
    public class ToStringCacheTests
    {
        [Fact]
        public void GivesTheStringsAndTheSameOnesAgain()
        {
            var text = 42.ToStringCached();
            Assert.Equal("42", text);
            Assert.Same(text, 42.ToStringCached());

            var values = new object[] { 1, "x" };
            var strings = values.ToCachedStrings();
            Assert.Equal(new[] { "1", "x" }, strings);
            Assert.Same(strings, values.ToCachedStrings());
        }
    }
}
