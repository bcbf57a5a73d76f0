/*
 * Implements the platform hooks with one new thread per call: ExecuteAsync sleeps for the optional
 * delay and then runs the action once, and ExecuteLoopedAsync calls the coroutine at once and
 * again after each interval until it returns false. Every started thread is added to a shared list
 * under a lock and never removed, and Dispose aborts each thread in that list. Logging goes
 * through a replaceable callback.
 */
using System.Collections.Generic;

namespace Pelsara.Connector
{
    public class StandardThreadedIntegration : IPlatformIntegration, System.IDisposable
    {
        public void ExecuteAsync(System.Action action, System.TimeSpan? delay = null)
        {
            var t = new System.Threading.Thread(_ =>
            {
                if (delay != null)
                {
                    System.Threading.Thread.Sleep(delay.Value);
                }

                action();
            });

            lock (_threads)
            {
                _threads.Add(t);
            }
            t.Start();
        }

        /// <summary>
        /// Locked on every add and during Dispose, so the list is not changed while it is being
        /// walked.
        /// </summary>
        private readonly IList<System.Threading.Thread> _threads = new List<System.Threading.Thread>();

        public void ExecuteLoopedAsync(System.TimeSpan interval, System.Func<bool> coroutine)
        {
            var t = new System.Threading.Thread(_ =>
            {
                while (coroutine())
                {
                    System.Threading.Thread.Sleep(interval);
                }
            });

            lock (_threads)
            {
                _threads.Add(t);
            }
            t.Start();
        }

        /// <summary>
        /// Log invokes this directly, so it must stay non-null; by default it writes to the
        /// console.
        /// </summary>
        public System.Action<string> CustomLogCallback { get; set; } = message => System.Console.WriteLine(message);

        public void Log(string message)
        {
            CustomLogCallback(message);
        }

        public void Dispose()
        {
            lock (_threads)
            {
                foreach (var thread in _threads)
                {
                    thread.Abort();
                }
            }
        }
    }
}
