using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TorlaNex.Utilities.Tests
{
    /// <summary>
    /// Checks that WeightedRandomization picks keys in proportion to their weights and never picks
    /// a zero weight.
    /// </summary>
    public class WeightedRandomizationTests
    {
        [Fact]
        public void ChoosesByWeight()
        {
            // A fixed seed makes the 4000 picks repeatable.
            WeightedRandomization.random = new Random(1);
            var weights = new Dictionary<string, int> { { "never", 0 }, { "often", 3 }, { "seldom", 1 } };
            var picks = Enumerable.Range(0, 4000).Select(i => WeightedRandomization.Choose(weights)).ToList();

            Assert.DoesNotContain("never", picks);
            // "often" has weight 3 of a total of 4, so about 3000 of 4000 picks are expected, and
            // the test allows 2800 to 3200.
            Assert.InRange(picks.Count(p => p == "often"), 2800, 3200);
            var single = new Dictionary<string, int> { { "none", 0 }, { "only", 5 } };
            Assert.All(Enumerable.Range(0, 50), i => Assert.Equal("only", WeightedRandomization.Choose(single)));
            // An empty dictionary gives null.
            Assert.Null(WeightedRandomization.Choose(new Dictionary<string, int>()));
        }
    }
}
