/*
 * Checks StandardThreadedIntegration's work scheduling: immediate and delayed actions and looped
 * callbacks run off the calling thread, a loop's thread ends when the callback returns false, Log
 * goes to CustomLogCallback, and Dispose stops looping threads. The actions record the thread they
 * ran on into locals, and the test thread polls those locals through WaitFor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Pelsara.Connector;
using Xunit;

namespace MahjongTale.Tests.Connector
{
    public class ThreadedIntegrationTests
    {
        /// <summary>
        /// Polls every 5 ms and fails after 10 seconds, as the integration runs its work on its own
        /// threads.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "Timed out.");
                Thread.Sleep(5);
            }
        }

        [Fact]
        public void RunsActionsAndLoopsOnItsThreadsAndLogs()
        {
            using (var integration = new StandardThreadedIntegration())
            {
                Thread immediate = null, delayed = null, looped = null;
                var clock = Stopwatch.StartNew();
                long delayedAfter = 0;
                integration.ExecuteAsync(() => immediate = Thread.CurrentThread);
                integration.ExecuteAsync(() => { delayedAfter = clock.ElapsedMilliseconds; delayed = Thread.CurrentThread; }, TimeSpan.FromMilliseconds(100));
                var calls = 0;
                // The callback returns true for calls 1 and 2 and false for call 3, so the loop
                // must stop after exactly three calls.
                integration.ExecuteLoopedAsync(TimeSpan.FromMilliseconds(1), () => { looped = Thread.CurrentThread; return ++calls < 3; });

                // A looped callback's thread ends once the callback returns false, which is why
                // IsAlive becoming false is part of the wait.
                WaitFor(() => immediate != null && delayed != null && looped != null && !looped.IsAlive);
                Assert.NotSame(Thread.CurrentThread, immediate);
                Assert.NotSame(Thread.CurrentThread, looped);
                // 90 rather than 100 leaves room for timer and stopwatch imprecision around the
                // 100 ms delay.
                Assert.True(delayedAfter >= 90, "Delayed action ran after " + delayedAfter + " ms.");
                Assert.Equal(3, calls);

                var logged = new List<string>();
                // The callback is set after construction and still receives later Log calls.
                integration.CustomLogCallback = logged.Add;
                integration.Log("hello");
                Assert.Equal(new[] { "hello" }, logged);
            }
        }

        [Fact]
        public void DisposeStopsItsThreads()
        {
            var integration = new StandardThreadedIntegration();
            Thread looped = null;
            // This callback always returns true, so only Dispose can end the loop.
            integration.ExecuteLoopedAsync(TimeSpan.FromMilliseconds(1), () => { looped = Thread.CurrentThread; return true; });
            WaitFor(() => looped != null);

            integration.Dispose();
            WaitFor(() => !looped.IsAlive);
        }
    }
}
