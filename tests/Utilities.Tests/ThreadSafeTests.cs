using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace TorlaNex.Utilities.Tests
{
    /// <summary>
    /// Runs ThreadSafeDictionary and ThreadSafeQueue calls from four threads at once and checks
    /// that no operation is lost or doubled.
    /// </summary>
    public class ThreadSafeTests
    {
        const int PerThread = 50000;

        /// <summary>
        /// The barrier releases all four threads together so their calls overlap. Thread t handles
        /// t * 50000 through (t + 1) * 50000 - 1, so 0 to 199999 are each passed exactly once.
        /// </summary>
        static void OnFourThreads(Action<int> action)
        {
            var start = new Barrier(4);
            Task.WaitAll(Enumerable.Range(0, 4).Select(t => Task.Factory.StartNew(() =>
            {
                start.SignalAndWait();
                for (int i = t * PerThread; i < (t + 1) * PerThread; i++) action(i);
            }, TaskCreationOptions.LongRunning)).ToArray());
        }

        [Fact]
        public void DictionaryTakesCallsFromSeveralThreads()
        {
            var dictionary = new ThreadSafeDictionary<int, int>();
            OnFourThreads(i => dictionary.Add(i, i * 2));
            Assert.Equal(4 * PerThread, dictionary.CountSafe);

            var found = 0;
            OnFourThreads(i =>
            {
                if (dictionary.ContainsKey(i) && dictionary.TryGetValue(i, out var value) && value == i * 2) Interlocked.Increment(ref found);
                // Only even keys are removed, so 100000 of the 200000 entries remain.
                if (i % 2 == 0) dictionary.Remove(i);
            });
            Assert.Equal(4 * PerThread, found);
            Assert.Equal(2 * PerThread, dictionary.CountSafe);
        }

        [Fact]
        public void QueueTakesCallsFromSeveralThreads()
        {
            var queue = new ThreadSafeQueue<int>();
            OnFourThreads(i => queue.EnqueueSafe(i));
            Assert.Equal(4 * PerThread, queue.CountSafe);

            var taken = new ConcurrentBag<int>();
            // Each of the 200000 calls dequeues one item, draining the queue.
            OnFourThreads(i => taken.Add(queue.DequeueSafe()));
            Assert.Equal(0, queue.CountSafe);
            // The sorted dequeued values equal 0 to 199999, so every enqueued item came out
            // exactly once.
            Assert.Equal(Enumerable.Range(0, 4 * PerThread), taken.OrderBy(i => i));
        }
    }
}
