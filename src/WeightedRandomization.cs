using System;
using System.Collections.Generic;
using System.Linq;

namespace TorlaNex.Utilities {

    /// <summary>
    /// Weighted randomization algorithms
    /// </summary>
    public static class WeightedRandomization 
    {
        /// <summary>
        /// Random instane to prevent lots of random allocations
        /// </summary>
        public static Random random;
        
        /// <summary>
        /// Static initializations such as random
        /// </summary>
        static WeightedRandomization()
        {
            random = new Random();
        }

        /// <summary>
        /// Given a Dictionary of weights specified in the weight int, returns a Key value with probability
        /// corresponding to the weights are specified.
        /// 
        /// Param - Type of the key used in dictionary of weights
        /// </summary>
        /// <param name="listOfWeights">Dictionary of weights</param>
        /// <returns>Key with probability specified by weights</returns>
        public static T Choose<T>(Dictionary<T, int> listOfWeights)
        {
            if(listOfWeights.Count == 0)
            {
                return default(T);
            }

            // Random.Next(max) returns a value in [0, max), and each key wins with probability
            // weight / total. Example: A = 1 and B = 3 give a total of 4; a draw of 0 picks A and
            // draws 1 to 3 pick B. A key with weight 0 is never picked.
            var maxWeight = listOfWeights.Sum(c => c.Value);
            var randomValue = random.Next(maxWeight);

            var sum = 0;
            foreach (var kvp in listOfWeights)
            {
                // The loop returns once randomValue < sum + weight, stepping at most weight times.
                for (int i = sum; i < kvp.Value + sum; ++i)
                {
                    if (i >= randomValue)
                    {
                        return kvp.Key;
                    }
                }
                sum += kvp.Value;
            }

            // Reached when the weights sum to 0, e.g. all zero, because Next(0) returns 0 and no
            // inner loop runs. The first key in dictionary order is returned.
            return listOfWeights.First().Key;
        }

    }

}
