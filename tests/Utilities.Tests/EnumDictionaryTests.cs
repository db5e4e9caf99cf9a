using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TorlaNex.Utilities.Tests
{
    /// <summary>
    /// Covers EnumDictionary as a dictionary keyed by enum values, including constructor comparers
    /// that choose which slot a key uses and which stored values count as absent.
    /// </summary>
    public class EnumDictionaryTests
    {
        enum Color { Red, Green, Blue }
        enum Flag { A = 1, B = 2, C = 4 }

        [Fact]
        public void StoresReadsEnumeratesAndRemovesByKey()
        {
            var dictionary = new EnumDictionary<Color, string>();
            dictionary[Color.Red] = "r";
            dictionary.Add(Color.Blue, "b");

            Assert.True(dictionary.TryGetValue(Color.Blue, out var blue));
            Assert.Equal("b", blue);
            Assert.True(dictionary.ContainsKey(Color.Red));
            Assert.False(dictionary.ContainsKey(Color.Green));
            // Enumeration yields only the keys that were set, in enum order, so the unset Green is
            // skipped.
            Assert.Equal(new[] { Color.Red, Color.Blue }, dictionary.Select(pair => pair.Key));
            var copy = new KeyValuePair<Color, string>[2];
            dictionary.CopyTo(copy, 0);
            Assert.Equal("b", copy[1].Value);

            dictionary.Remove(Color.Red);
            Assert.False(dictionary.ContainsKey(Color.Red));
            dictionary.Clear();
            Assert.Empty(dictionary);
        }

        [Fact]
        public void ComparersPickTheSlotAndWhatCountsAsEmpty()
        {
            // The first comparer maps every key to the Blue slot. The second treats any value at
            // or below the empty value as absent, which for int is 0.
            var dictionary = new EnumDictionary<Color, int>((slot, key) => slot == Color.Blue, (value, empty) => value <= empty);
            dictionary[Color.Red] = 5;
            Assert.Equal(5, dictionary[Color.Blue]);
            // Green also resolves to the Blue slot, which holds 5, so it counts as present even
            // though it was never set.
            Assert.True(dictionary.ContainsKey(Color.Green));

            dictionary[Color.Green] = -1;
            // Writing -1 through Green overwrites the shared slot, and since -1 <= 0 counts as
            // empty, Blue now reads as absent.
            Assert.False(dictionary.ContainsKey(Color.Blue));
        }

        [Fact]
        public void KeysThatAreNotIndicesGetTheirOwnSlot()
        {
            var dictionary = new EnumDictionary<Flag, string>();
            // Flag values 1, 2 and 4 are not consecutive indices, yet C = 4 is still stored and is
            // the only key enumerated.
            dictionary[Flag.C] = "c";
            Assert.Equal(new[] { Flag.C }, dictionary.Select(pair => pair.Key));

            var compared = new EnumDictionary<Flag, string>((slot, key) => slot == key);
            compared[Flag.B] = "b";
            Assert.Equal("b", compared[Flag.B]);
            // With slot == key, only an exact match finds a value, so the unset C reads as null.
            Assert.Null(compared[Flag.C]);
        }
    }
}
